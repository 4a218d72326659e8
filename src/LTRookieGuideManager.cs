using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum LTGuideType
{
    Force,
    Weak
}

public class RookieGuideData
{
    public int groupIndex;
    public int groupSunIndex;
    public LTGuideType guideType;
}

/// <summary>
/// The rookie guides: their table, the one shown now, and which ones the player has done (saved).
/// A shown guide is done at the player's next click.
/// </summary>
public class LTRookieGuideManager : Singleton<LTRookieGuideManager>
{
    public Dictionary<int, RookieGuideData> mGuideTemplataInfo = new Dictionary<int, RookieGuideData>();
    private int mCurGuideId;

    public LTRookieGuideManager()
    {
        foreach (Hashtable row in sdConfDataMgr.LoadTable("rookieguide").Values)
        {
            mGuideTemplataInfo[int.Parse((string)row["ID"])] = new RookieGuideData
            {
                groupIndex = int.Parse((string)row["Group"]),
                groupSunIndex = int.Parse((string)row["Sub"]),
                guideType = (LTGuideType)System.Enum.Parse(typeof(LTGuideType), (string)row["Type"])
            };
        }
    }

    public bool IsCanShowGuideUI(int guideId)
    {
        return mGuideTemplataInfo.ContainsKey(guideId) && PlayerPrefs.GetInt("guide_" + guideId) == 0;
    }

    public void ManualTriggerGuide(int guideId)
    {
        RookieGuideData data = mGuideTemplataInfo[guideId];
        ShowGuide(guideId, data.groupIndex, data.groupSunIndex, data.guideType, "");
    }

    /// <summary>
    /// Shows the trigger's guide when it shows itself and the player has not done it.
    /// </summary>
    public void ShowGuideByManualControl(LTGuideTrigger trigger)
    {
        LTRookieGuideInfo info = trigger.mGuideInfo;
        if (info.IsAutoShow && IsCanShowGuideUI(info.mGuideId))
        {
            ShowGuide(info.mGuideId, info.GetGuideGroup(), info.GetGuideSubIndex(), info.GetGuideType(), trigger.name);
        }
    }

    private void ShowGuide(int guideId, int group, int subIndex, LTGuideType type, string target)
    {
        mCurGuideId = guideId;
        Debug.Log("[Guide] " + guideId + " group " + group + "-" + subIndex + " " + type + " " + target);
    }

    /// <summary>
    /// A click: the guide shown, if any, is done.
    /// </summary>
    public void CheckFingerGuide()
    {
        if (mCurGuideId != 0)
        {
            PlayerPrefs.SetInt("guide_" + mCurGuideId, 1);
            mCurGuideId = 0;
        }
    }
}
