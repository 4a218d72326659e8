using DG.Tweening;
using UnityEngine;

public partial class LTLevelItem
{
    /// <summary>
    /// Only on the newest unlocked tile, once: the lock shakes for shakeTime, then the unlocked state
    /// shows and the boss icon grows in over showTime. The button stays locked until OnUnlockAniEnd
    /// records the animation as shown.
    /// </summary>
    private void DoUnlockAni()
    {
        if (!m_IsButtonValid || !Singleton<NewLevelManger>.Instance.IsShowUnlockAni(this))
        {
            return;
        }
        isLockBtn = true;
        LockGO.SetActive(true);
        UnLockGO.SetActive(false);
        prePos = LockGO.transform.localPosition;
        if (mSeq != null)
        {
            mSeq.Kill();
        }
        mSeq = DOTween.Sequence();
        mSeq.Append(LockGO.transform.DOLocalMove(prePos + Vector3.right * 6f, shakeTime / 8).SetLoops(8, LoopType.Yoyo));
        mSeq.OnComplete(() =>
        {
            LockGO.SetActive(false);
            UnLockGO.SetActive(true);
            ShowBossIconFromZero();
            if (bossIcon != null)
            {
                bossAni = bossIcon.transform.DOScale(1f, showTime).OnComplete(OnUnlockAniEnd);
            }
            else
            {
                OnUnlockAniEnd();
            }
        });
        mSeq.Play();
    }
}
