using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemTransferData
{
    public int ItemtTID;
    public int ItemCount;
}

/// <summary>
/// What the next shared weapon level needs.
/// </summary>
public class SharedLvEquipItem
{
    public List<ItemTransferData> NeedItemData = new List<ItemTransferData>();
}

/// <summary>
/// The weapon level that all weapons share, from the weapon level table: each row the materials
/// its level needs and the attack it adds.
/// </summary>
public static class WeaponSharedLvEquipManager
{
    private static Hashtable mLevels = sdConfDataMgr.LoadTable("weaponlevel");

    private static Hashtable Row(int level)
    {
        return mLevels[level.ToString()] as Hashtable;
    }

    public static int curUpgradeLv
    {
        get { return PlayerPrefs.GetInt("WeaponSharedLv"); }
    }

    public static bool isMaxLv()
    {
        return Row(curUpgradeLv + 1) == null;
    }

    /// <summary>
    /// The materials of the next level, none at the top.
    /// </summary>
    public static SharedLvEquipItem getEquipItemByWeapon(int weaponTid)
    {
        SharedLvEquipItem item = new SharedLvEquipItem();
        Hashtable row = Row(curUpgradeLv + 1);
        for (int i = 1; row != null && row.ContainsKey("Mat" + i); i++)
        {
            item.NeedItemData.Add(new ItemTransferData { ItemtTID = int.Parse((string)row["Mat" + i]), ItemCount = int.Parse((string)row["Num" + i]) });
        }
        return item;
    }

    /// <summary>
    /// The weapon's own attack plus what every shared level reached adds.
    /// </summary>
    public static int getCurWeaponFullAtk(int weaponTid)
    {
        int atk = int.Parse((string)sdConfDataMgr.Instance().GetItemById(weaponTid.ToString())["AtkDmgMax"]);
        for (int level = 1; level <= curUpgradeLv; level++)
        {
            atk += int.Parse((string)Row(level)["Atk"]);
        }
        return atk;
    }

    public static int getNextLvAddAtk(int weaponTid)
    {
        return isMaxLv() ? 0 : int.Parse((string)Row(curUpgradeLv + 1)["Atk"]);
    }

    public static void UpgradeSharedLv()
    {
        PlayerPrefs.SetInt("WeaponSharedLv", curUpgradeLv + 1);
    }
}
