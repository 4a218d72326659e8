using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The item messages of the offline game, applied to the player's state at once.
/// </summary>
public static class sdItemMsg
{
    public static void msg_SCID_ROLE_BAG_SINGLE_ENTER_NTF_Offline(int bagType, int tid, int count)
    {
        sdGameItemMgr bag = Singleton<sdGameItemMgr>.Instance;
        bag.SetItemCount(tid, bag.GetItemCount(tid) + count);
        Debug.Log("[Bag] " + tid + " +" + count);
    }

    public static void msg_SCID_ROLE_DRESS_SUITENTER_NTF_Offline(int suitId)
    {
        LTRoleSuitManager.Instance.AddSuit(suitId);
    }

    /// <summary>
    /// Puts the item on (n 1) or takes it off; a weapon becomes the role's current weapon.
    /// </summary>
    public static void notifyEquipItem(string uid, int n)
    {
        int tid = (int)ulong.Parse(uid);
        int weaponIndex = Singleton<WeaponTemplateManager>.Instance.GetWeaponIndexByTid(tid);
        if (weaponIndex >= 0)
        {
            Singleton<WeaponTemplateManager>.Instance.CurWeaponIndex = weaponIndex;
        }
        else
        {
            Singleton<sdGameItemMgr>.Instance.SetEquipped(tid, n == 1);
        }
    }

    /// <summary>
    /// Turns one item of the bag into its product.
    /// </summary>
    public static void MergeEquipMent(int fromTid, int toTid)
    {
        sdGameItemMgr bag = Singleton<sdGameItemMgr>.Instance;
        bag.SetItemCount(fromTid, Mathf.Max(0, bag.GetItemCount(fromTid) - 1));
        msg_SCID_ROLE_BAG_SINGLE_ENTER_NTF_Offline(0, toTid, 1);
    }

    public static void ConsumeItems(List<ItemTransferData> items)
    {
        sdGameItemMgr bag = Singleton<sdGameItemMgr>.Instance;
        foreach (ItemTransferData item in items)
        {
            bag.SetItemCount(item.ItemtTID, Mathf.Max(0, bag.GetItemCount(item.ItemtTID) - item.ItemCount));
        }
    }
}
