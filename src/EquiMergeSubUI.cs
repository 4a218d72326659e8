using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The role panel's item list: what an item is, how many the player has, and for a weapon
/// (class 0) the materials of its next level.
/// </summary>
public class EquiMergeSubUI : MonoBehaviour
{
    public Text mItemName;
    public Text mItemDes;
    private int mItemId;
    private int mClassId;
    private EquipAdvanced mType;

    public void ShowMergeUI()
    {
        gameObject.SetActive(true);
    }

    public void HideMergeUI()
    {
        gameObject.SetActive(false);
    }

    public void RefreshShowItem(int itemId, int classId, EquipAdvanced type = EquipAdvanced.Normal)
    {
        mItemId = itemId;
        mClassId = classId;
        mType = type;
        RefreshPreInfo();
    }

    public void RefreshPreInfo()
    {
        mItemName.text = sdConfDataMgr.Instance().GetItemById(mItemId.ToString())["ShowName"].ToString();
        if (mClassId == 0)
        {
            List<string> needs = new List<string>();
            foreach (ItemTransferData item in WeaponSharedLvEquipManager.getEquipItemByWeapon(mItemId).NeedItemData)
            {
                needs.Add(sdConfDataMgr.Instance().GetItemById(item.ItemtTID.ToString())["ShowName"] + " "
                    + Singleton<sdGameItemMgr>.Instance.GetItemCount(item.ItemtTID) + "/" + item.ItemCount);
            }
            mItemDes.text = "升级需要 " + string.Join("，", needs);
        }
        else
        {
            mItemDes.text = (mType == EquipAdvanced.Advance_1 ? "进阶所需" : "已放入") + "，拥有 " + Singleton<sdGameItemMgr>.Instance.GetItemCount(mItemId);
        }
    }

    /// <summary>
    /// Items come from the levels: to the level map, which leads back to the role panel.
    /// </summary>
    public void OnGoGetItemBtn()
    {
        HideMergeUI();
        Singleton<sdUICharacter>.Instance.ShowLTLevelMapUI();
        Singleton<sdUICharacter>.Instance.HideLTRoleAttrUI();
    }
}
