using UnityEngine;

/// <summary>
/// Marks the combat value text whose number the role panel animates.
/// </summary>
public class NumberChageAniCpnt : MonoBehaviour
{
}
