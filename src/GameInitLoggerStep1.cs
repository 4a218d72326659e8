/*
 * Reports initialization step 1 to the step logger when this component awakes.
 */
using UnityEngine;

public class GameInitLoggerStep1 : MonoBehaviour
{
    public void Awake()
    {
        LStepLoggerManager.Instance.SendStep(1);
    }
}
