using System.Collections;
using System.Collections.Generic;
using Games.Role;
using UnityEngine;

/// <summary>
/// The role's level, attributes and equipment advance level, from the role level and equipment
/// advance tables and the saved state.
/// </summary>
public class LTRoleAttrMgr : Singleton<LTRoleAttrMgr>
{
    private Hashtable mLevels = sdConfDataMgr.LoadTable("rolelevel");
    private Hashtable mAdvances = sdConfDataMgr.LoadTable("equipadvance");

    private int Row(Hashtable table, int id, string column)
    {
        return int.Parse((string)((Hashtable)table[id.ToString()])[column]);
    }

    /// <summary>
    /// The level that the saved exp reaches, and the exp left over in it; each row's Exp is what its
    /// level needs, 0 at the top.
    /// </summary>
    private int LevelOfExp(out int rest)
    {
        int level = 1;
        rest = PlayerPrefs.GetInt("RoleExp");
        while (Row(mLevels, level, "Exp") > 0 && rest >= Row(mLevels, level, "Exp"))
        {
            rest -= Row(mLevels, level, "Exp");
            level++;
        }
        return level;
    }

    public int GetRoleLevel()
    {
        int rest;
        return LevelOfExp(out rest);
    }

    public int GetRoleCurLevelExp()
    {
        int rest;
        return Row(mLevels, LevelOfExp(out rest), "Exp") == 0 ? 0 : rest;
    }

    /// <summary>
    /// The exp the current level needs, 0 at the top level.
    /// </summary>
    public int GetRoleCurLevelMaxExp()
    {
        return Row(mLevels, GetRoleLevel(), "Exp");
    }

    /// <summary>
    /// The level's value, plus what each advance passed gave, plus the weapon's attack for attack.
    /// </summary>
    public int GetRoleAttr(string name)
    {
        int value = Row(mLevels, GetRoleLevel(), name);
        for (int adv = 0; adv < CurAdvLevel; adv++)
        {
            value += Row(mAdvances, adv, name);
        }
        if (name == PropertyIndex.AtkDmgMin.ToString() || name == PropertyIndex.AtkDmgMax.ToString())
        {
            WeaponTemplateManager weapons = Singleton<WeaponTemplateManager>.Instance;
            value += WeaponSharedLvEquipManager.getCurWeaponFullAtk(weapons.GetWeaponItemTempIdByIndex(weapons.CurWeaponIndex));
        }
        return value;
    }

    public int CurAdvLevel
    {
        get { return PlayerPrefs.GetInt("CurAdvLevel"); }
        set { PlayerPrefs.SetInt("CurAdvLevel", value); }
    }

    public int CurAdvLevelMax
    {
        get { return mAdvances.Count; }
    }

    /// <summary>
    /// The five equipment items of the current advance level, the last level's at the top.
    /// </summary>
    public int[] GetRoleCurEquipItemIDs()
    {
        string[] ids = ((string)((Hashtable)mAdvances[Mathf.Min(CurAdvLevel, CurAdvLevelMax - 1).ToString()])["Items"]).Split(',');
        return System.Array.ConvertAll(ids, int.Parse);
    }

    public bool IsCanMergeItem(List<ItemTransferData> items)
    {
        foreach (ItemTransferData item in items)
        {
            if (Singleton<sdGameItemMgr>.Instance.GetItemCount(item.ItemtTID) < item.ItemCount)
            {
                return false;
            }
        }
        return true;
    }

    public void ShowRoleAttrMsg()
    {
        Singleton<sdUICharacter>.Instance.ShowMsgLine("攻击 " + GetRoleAttr("AtkDmgMin") + "~" + GetRoleAttr("AtkDmgMax")
            + " 防御 " + GetRoleAttr("Def") + " 生命 " + GetRoleAttr("MaxHP") + " 暴击 " + GetRoleAttr("Cri"));
    }

    /// <summary>
    /// What the item's formula makes of it, 0 when it has none.
    /// </summary>
    public int GetMergeProductItemId(int tid)
    {
        Hashtable formula = sdConfDataMgr.Instance().GetFormula(tid.ToString());
        return formula == null ? 0 : int.Parse((string)formula["P1.ItemID"]);
    }
}
