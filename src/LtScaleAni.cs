using DG.Tweening;
using UnityEngine;

/// <summary>
/// Pops a widget: from startScale back to its normal size.
/// </summary>
public class LtScaleAni : MonoBehaviour
{
    public float startScale = 1.5f;
    public float duration = 0.3f;

    public void DoAni()
    {
        transform.localScale = Vector3.one * startScale;
        transform.DOScale(1f, duration);
    }
}
