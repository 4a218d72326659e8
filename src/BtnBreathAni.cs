using DG.Tweening;
using UnityEngine;

/// <summary>
/// A button that breathes, growing and shrinking, to draw the player's eye.
/// </summary>
public class BtnBreathAni : MonoBehaviour
{
    public float scale = 1.1f;
    public float duration = 0.6f;
    private Tweener mAni;

    public void DoAni()
    {
        StopAni();
        mAni = transform.DOScale(scale, duration).SetLoops(-1, LoopType.Yoyo);
    }

    public void StopAni()
    {
        if (mAni != null)
        {
            mAni.Kill();
            mAni = null;
        }
        transform.localScale = Vector3.one;
    }
}
