using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The level map's tiles, the combat power hint before a level, and which tile last played its
/// unlock animation.
/// </summary>
public class NewLevelManger : Singleton<NewLevelManger>
{
    private List<LTLevelItem> mLevelItems = new List<LTLevelItem>();
    private Hashtable mLevels = sdConfDataMgr.LoadTable("level");

    /// <summary>
    /// Set while the quick start button plays a level, which lets a tile be used during its unlock
    /// animation.
    /// </summary>
    public bool IsQuickStartBtn;

    public void InitLevelItem(LTLevelItem item)
    {
        if (!mLevelItems.Contains(item))
        {
            mLevelItems.Add(item);
        }
    }

    public void DeleteLevelItem(LTLevelItem item)
    {
        mLevelItems.Remove(item);
    }

    /// <summary>
    /// Below the level's recommended power, asks the player whether to improve first; OK runs
    /// confirm, Cancel runs cancel. False when the power is enough and nothing was asked.
    /// </summary>
    public bool ShowImproveCombatUI(int levelId, Action confirm, Action cancel)
    {
        Hashtable level = mLevels[levelId.ToString()] as Hashtable;
        int power = sdConfDataMgr.Instance().NewPlayerScore();
        if (level == null || power >= int.Parse((string)level["Power"]))
        {
            return false;
        }
        Singleton<sdUICharacter>.Instance.ShowOkCanelMsg("推荐战力" + level["Power"] + "，当前战力" + power + "，先去提升战力吗？", confirm, cancel, "去提升", "继续");
        return true;
    }

    /// <summary>
    /// The player chose to improve: the weapon block of the role panel, which returns to the map.
    /// </summary>
    public void ConfirmCallback()
    {
        Singleton<sdUICharacter>.Instance.ShowLTRoleAttrUI(RoleAttrBlock.Weapon, BackUI.levelMapUI);
    }

    /// <summary>
    /// Whether the tile is the newest unlocked one and has not played its unlock animation.
    /// </summary>
    public bool IsShowUnlockAni(LTLevelItem item)
    {
        LevelItem newest = sdLevelInfo.levelInfos.LastOrDefault(l => l.valid);
        return newest != null && newest.levelID == item.GetLevelID() && PlayerPrefs.GetInt("UnlockAniIndex") < item.m_LeveIndex;
    }

    public void SetShowUnlockAni(int levelIndex)
    {
        PlayerPrefs.SetInt("UnlockAniIndex", levelIndex);
    }
}
