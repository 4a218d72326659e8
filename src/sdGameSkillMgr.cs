using System.Collections;
using UnityEngine;

/// <summary>
/// The weapon skills: their table, the order a weapon shows them in, and the saved skill levels.
/// </summary>
public class sdGameSkillMgr : Singleton<sdGameSkillMgr>
{
    private Hashtable mSkills = sdConfDataMgr.LoadTable("skill");

    /// <summary>
    /// The skills of a weapon in the order the UI shows them, null for a weapon without skills.
    /// </summary>
    public int[] getSkillUIOrder_WithWeaponItemTID(int weaponTid)
    {
        Hashtable item = sdConfDataMgr.Instance().GetItemById(weaponTid.ToString());
        if (item == null || !item.ContainsKey("Skills"))
        {
            return null;
        }
        return System.Array.ConvertAll(((string)item["Skills"]).Split(','), int.Parse);
    }

    public Hashtable GetSkillInfo(int skillId)
    {
        return mSkills[skillId.ToString()] as Hashtable;
    }

    public int GetSkillLevel(int skillId)
    {
        return PlayerPrefs.GetInt("skill_" + skillId, 1);
    }

    public void SetSkillLevel(int skillId, int level)
    {
        PlayerPrefs.SetInt("skill_" + skillId, level);
    }
}
