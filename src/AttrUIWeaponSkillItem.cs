using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public enum SkillBtnType
{
    None,
    ShortWeapon,
    LongWeapon,
    PetSkill
}

/// <summary>
/// A weapon skill in the role panel's skill block: icon, name and level.
/// </summary>
public class AttrUIWeaponSkillItem : MonoBehaviour
{
    public Image skillIcon;
    public Text skillName;
    public Text skillLevel;
    /// <summary>
    /// The suit whose weapon has the skill.
    /// </summary>
    public int mSuitFromSkill;
    private int mSkillId;
    private SkillBtnType mType;

    public bool isMax
    {
        get { return Singleton<sdGameSkillMgr>.Instance.GetSkillLevel(mSkillId) >= int.Parse((string)Singleton<sdGameSkillMgr>.Instance.GetSkillInfo(mSkillId)["MaxLevel"]); }
    }

    public void RefreshInfo(int skillId, SkillBtnType type, int suitIndex)
    {
        mSkillId = skillId;
        mType = type;
        mSuitFromSkill = suitIndex;
        Hashtable info = Singleton<sdGameSkillMgr>.Instance.GetSkillInfo(skillId);
        skillIcon.SetSpriteByName((string)info["icon"]);
        skillName.text = (string)info["Name"];
        skillLevel.text = "Lv." + Singleton<sdGameSkillMgr>.Instance.GetSkillLevel(skillId);
    }

    /// <summary>
    /// Raises the skill one level without cost, up to its max, and lets the panel update its
    /// one-key button.
    /// </summary>
    public void ForceSkillUpgrade()
    {
        if (!isMax)
        {
            Singleton<sdGameSkillMgr>.Instance.SetSkillLevel(mSkillId, Singleton<sdGameSkillMgr>.Instance.GetSkillLevel(mSkillId) + 1);
        }
        RefreshInfo(mSkillId, mType, mSuitFromSkill);
        if (RPGPanelBase<LTRoleAttrUI>.instance != null)
        {
            RPGPanelBase<LTRoleAttrUI>.instance.RefreshSkillOnekeyBtn();
        }
    }
}
