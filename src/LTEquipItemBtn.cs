using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Whether a slot's item is still wanted for the next advance (Advance_1) or in place (Normal).
/// </summary>
public enum EquipAdvanced
{
    Normal,
    Advance_1
}

public enum EquipBtnState
{
    /// <summary>The item is missing.</summary>
    Invalid,
    /// <summary>The item is in the bag, not yet put in.</summary>
    Valid,
    /// <summary>The item is put in.</summary>
    Active
}

/// <summary>
/// One of the five equipment slots of the role panel: the item the current advance level wants
/// there, and whether the player has it and has put it in.
/// </summary>
public class LTEquipItemBtn : MonoBehaviour
{
    public int mEquiIndex;
    public int mItemId;
    public EquipAdvanced mEA;
    public EquipBtnState mBtnState;
    public Text mItemName;
    public Text mState;
    private Action<string> mOnShowInfo;
    private Vector3 mStartPos;

    public void Awake()
    {
        mStartPos = transform.localPosition;
        GetComponent<Button>().onClick.AddListener(OnBtnClick);
    }

    public void RefreshItem(int itemId, int num, Action<string> onShowInfo)
    {
        mItemId = itemId;
        mOnShowInfo = onShowInfo;
        sdGameItemMgr bag = Singleton<sdGameItemMgr>.Instance;
        if (IsLastItem() || bag.IsEquipped(itemId))
        {
            mBtnState = EquipBtnState.Active;
        }
        else
        {
            mBtnState = bag.GetItemCount(itemId) > 0 ? EquipBtnState.Valid : EquipBtnState.Invalid;
        }
        mEA = mBtnState == EquipBtnState.Active ? EquipAdvanced.Normal : EquipAdvanced.Advance_1;
        mItemName.text = sdConfDataMgr.Instance().GetItemById(itemId.ToString())["ShowName"].ToString();
        mState.text = mBtnState == EquipBtnState.Active ? "已放入" : mBtnState == EquipBtnState.Valid ? "可放入" : "缺少";
        ResetLocalPos();
    }

    /// <summary>
    /// Whether the role has reached the top advance level.
    /// </summary>
    public bool IsLastItem()
    {
        return LTRoleAttrMgr.Instance.CurAdvLevel >= LTRoleAttrMgr.Instance.CurAdvLevelMax;
    }

    /// <summary>
    /// Puts in an item from the bag; otherwise shows where the item comes from.
    /// </summary>
    public void OnBtnClick()
    {
        if (mBtnState == EquipBtnState.Valid)
        {
            sdItemMsg.notifyEquipItem(mItemId.ToString(), 1);
            RefreshItem(mItemId, 0, mOnShowInfo);
        }
        else if (mOnShowInfo != null)
        {
            mOnShowInfo(mItemId.ToString());
        }
    }

    /// <summary>
    /// Flies the slot into the target and shrinks it.
    /// </summary>
    public Tween DoBtnAni(Transform target)
    {
        return DOTween.Sequence().Append(transform.DOMove(target.position, 0.3f)).Join(transform.DOScale(0.2f, 0.3f));
    }

    public void ResetLocalPos()
    {
        transform.localPosition = mStartPos;
        transform.localScale = Vector3.one;
    }

    /// <summary>
    /// The advance used the item put in: it leaves the bag and the slot.
    /// </summary>
    public void DoMergeEquip()
    {
        if (mBtnState == EquipBtnState.Active)
        {
            Singleton<sdGameItemMgr>.Instance.SetEquipped(mItemId, false);
            sdItemMsg.ConsumeItems(new List<ItemTransferData> { new ItemTransferData { ItemtTID = mItemId, ItemCount = 1 } });
        }
        ResetLocalPos();
    }

    /// <summary>
    /// Paid for: the item is given, if missing, and put in.
    /// </summary>
    public void DomergeEquipFree()
    {
        if (mBtnState == EquipBtnState.Invalid)
        {
            sdItemMsg.msg_SCID_ROLE_BAG_SINGLE_ENTER_NTF_Offline(0, mItemId, 1);
        }
        sdItemMsg.notifyEquipItem(mItemId.ToString(), 1);
        RefreshItem(mItemId, 0, mOnShowInfo);
    }
}
