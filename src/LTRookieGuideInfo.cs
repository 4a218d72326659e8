/*
 * Holds one guide step's inspector settings and resolves its group position, sub-index and type at
 * runtime. Each getter first looks up mGuideId in the manager's template table and uses that
 * entry's value, falling back to the serialized field only when the id is absent or maps to null.
 */
using UnityEngine;

[System.Serializable]
public class LTRookieGuideInfo {
    [HowinInspectorLabel("新手引导ID", toolTip = "配置表 RookieGuideInfo")]
    public int mGuideId = 0;

    [HideInInspector]
    public UnityEngine.UI.Button mClickBtn;

    [HowinInspectorHide]
    public LTGuideType mType = LTGuideType.Force;

    /// <summary>
    /// A value of -1 here is what GetGuideGroup returns when the template table has no entry for
    /// mGuideId.
    /// </summary>
    [HowinInspectorHide]
    public int mGuideGroupId = -1;

    [HowinInspectorHide]
    public int mGuideGroupSubIndx = -1;

    [HowinInspectorLabel("自动显示")]
    public bool IsAutoShow = true;

    /// <summary>
    /// 获取新手引导组所在的位置 
    ///     先从新手引导模板表里面取，不存在则从已经缓存的引导信息里面取
    /// </summary>
    public int GetGuideGroup()
    {
        // Keys mapped to null pass this check but still fall through to mGuideGroupId below.
        if (Singleton<LTRookieGuideManager>.Instance.mGuideTemplataInfo.ContainsKey(mGuideId))
        {
            RookieGuideData data = Singleton<LTRookieGuideManager>.Instance.mGuideTemplataInfo[mGuideId];
            if (data != null)
            {
                return data.groupIndex;
            }
        }

        return mGuideGroupId;
    }

    /// <summary>
    /// 获取新手引导组所在的位置 
    ///     先从新手引导模板表里面取，不存在则从已经缓存的引导信息里面取
    /// </summary>
    public int GetGuideSubIndex()
    {
        if (Singleton<LTRookieGuideManager>.Instance.mGuideTemplataInfo.ContainsKey(mGuideId))
        {
            RookieGuideData data = Singleton<LTRookieGuideManager>.Instance.mGuideTemplataInfo[mGuideId];

            if (data != null)
            {
                // The template value wins even if mGuideGroupSubIndx was set.
                return data.groupSunIndex;
            }                
        }

        return mGuideGroupSubIndx;
    }

    public LTGuideType GetGuideType()
    {
        if (Singleton<LTRookieGuideManager>.Instance.mGuideTemplataInfo.ContainsKey(mGuideId))
        {
            RookieGuideData data = Singleton<LTRookieGuideManager>.Instance.mGuideTemplataInfo[mGuideId];
            if (data != null)
            {
                // The template type overrides mType, so the inspector default Force applies only
                // without a template entry.
                return data.guideType;
            }
        }

        return mType;
    }
}
