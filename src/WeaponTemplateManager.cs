using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The weapons: each suit's chain of weapons, from its first through the awaken formulas, and the
/// one the role holds.
/// </summary>
public class WeaponTemplateManager : Singleton<WeaponTemplateManager>
{
    /// <summary>
    /// The suit index of the weapon the role holds.
    /// </summary>
    public int CurWeaponIndex
    {
        get { return PlayerPrefs.GetInt("CurWeaponIndex"); }
        set { PlayerPrefs.SetInt("CurWeaponIndex", value); }
    }

    public List<int> GetWeaponChain(int firstTid)
    {
        List<int> chain = new List<int>();
        for (int tid = firstTid; tid > 0; tid = LTRoleAttrMgr.Instance.GetMergeProductItemId(tid))
        {
            chain.Add(tid);
        }
        return chain;
    }

    /// <summary>
    /// The weapon of the suit's chain that the player has, else the chain's first; -1 for a suit
    /// without weapons.
    /// </summary>
    public int GetWeaponItemTempIdByIndex(int index)
    {
        SuitSimpleData suit = LTRoleSuitManager.Instance.GetSuitData(index);
        if (suit == null || suit.relevantWeaponID == -1)
        {
            return -1;
        }
        List<int> chain = GetWeaponChain(suit.relevantWeaponID);
        int owned = chain.FindLast(IsGetWeaponByTid);
        return owned != 0 ? owned : chain[0];
    }

    /// <summary>
    /// The index of the suit whose chain holds the weapon, -1 when it is no weapon.
    /// </summary>
    public int GetWeaponIndexByTid(int tid)
    {
        for (int index = 0; LTRoleSuitManager.Instance.GetSuitData(index) is SuitSimpleData suit; index++)
        {
            if (suit.relevantWeaponID != -1 && GetWeaponChain(suit.relevantWeaponID).Contains(tid))
            {
                return index;
            }
        }
        return -1;
    }

    public bool IsGetWeaponByTid(int tid)
    {
        return Singleton<sdGameItemMgr>.Instance.GetItemCount(tid) > 0;
    }
}
