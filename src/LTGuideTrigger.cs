using UnityEngine;

/// <summary>
/// Puts a rookie guide on a widget; a panel shows it through LTRookieGuideManager.
/// </summary>
public class LTGuideTrigger : MonoBehaviour
{
    public LTRookieGuideInfo mGuideInfo = new LTRookieGuideInfo();
}
