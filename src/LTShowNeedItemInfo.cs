using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A material the weapon's next level needs: its name, and how many the player has of how many.
/// </summary>
public class LTShowNeedItemInfo : MonoBehaviour
{
    public Text mItemName;
    public Text mCount;
    public bool IsCanMerge;
    private Vector3 mStartPos;

    public void Awake()
    {
        mStartPos = transform.localPosition;
    }

    /// <summary>
    /// Shows the material; num is the count the player has, or -1 for the bag's count.
    /// </summary>
    public void RefreshNeedItem(int tid, int num, int needCount)
    {
        int have = num < 0 ? Singleton<sdGameItemMgr>.Instance.GetItemCount(tid) : num;
        IsCanMerge = have >= needCount;
        mItemName.text = sdConfDataMgr.Instance().GetItemById(tid.ToString())["ShowName"].ToString();
        mCount.text = have + "/" + needCount;
        transform.localPosition = mStartPos;
    }

    /// <summary>
    /// Flies the material to a world position.
    /// </summary>
    public Tween DoMoveAni(Vector3 pos)
    {
        return transform.DOMove(pos, 0.5f);
    }
}
