/*
 * Fills one pet skill slot from a skill ID and the pet's star level. It shows either an empty "not
 * configured" slot or the icon from that skill's m_MonsterSkillInfo row, dimmed and marked locked
 * below the required star level. A missing row falls back to the empty look.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LTPetSkillIcon : MonoBehaviour {

    /// <summary>
    /// A skill counts as unlocked when the star level passed in is at or above this value.
    /// </summary>
    public int starLevelUnlock=0;//解锁需要宠物星级

    public int m_iSkillID;//技能ID

    public GameObject bg;

    public GameObject bglay;//背景

    public GameObject icon;
    public GameObject skillLevel;//技能等级


    // Use this for initialization
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    //测试点击事件
    void OnClick()
    {   
       
    }

    public void ReflashPetSkillIconUI(int iSkillID, int pStarLevel = 1, int pSkillLevel = 1)
	{
        int iLevel = pSkillLevel;//技能等级暂时与宠物等级无关
        bool isUnlock = pStarLevel >= starLevelUnlock;
	    // The early empty-slot path needs both a non-positive ID and star level 1. A non-positive
	    // ID at a higher star level still goes on to the table lookup.
	    if (iSkillID <= 0 && pStarLevel == 1)
	    {
	        m_iSkillID = 0;

	        if (bg)
	        {
	            bg.SetActive(true);
	        }
	        if (bglay)
	        {
	            bglay.SetActive(true);
	        }

            if (icon)
            {
                icon.SetActive(false);
            }

            if (skillLevel)
            {
                skillLevel.SetActive(true);
                Text skillLv = skillLevel.GetComponent<Text>();
                skillLv.text = "技能未配";
            }

            return;
	    }

	    // The bglay overlay is shown only while the skill is locked.
	    if (bglay)
	    {
	        bglay.SetActive(!isUnlock);
	    }

	    m_iSkillID = iSkillID;

	    // A null row sends the slot to the same empty look as the early return.
	    Hashtable monSkillRow = sdConfDataMgr.Instance().m_MonsterSkillInfo[m_iSkillID] as Hashtable;

        if (monSkillRow != null)
	    {
            if (icon)
            {
                icon.GetComponent<Image>().SetSpriteByName(monSkillRow["icon"].ToString());

                icon.SetActive(true);
                //显示技能图标亮度
                if (isUnlock)
                {
                    icon.GetComponent<Image>().color = Color.white;
                }
                else
                {
                    // Locked skills are tinted grey at 114/255 on each channel instead of white.
                    icon.GetComponent<Image>().color = new Color(114f/255f, 114f/255f, 114f/255f);
                }
            }
	        if (bg)
	        {
	            bg.SetActive(true);
	        }
            if (skillLevel)
            {
                skillLevel.SetActive(true);
                Text skillLv = skillLevel.GetComponent<Text>();
                if (isUnlock)
                {
                    // Example: skill level 3 shows "lv.3".
                    skillLv.text = "lv." + iLevel;
                }
                else
                {
                    skillLv.text = "未解锁";
                }
            }
	    }
	    else
	    {
            if (icon)
            {
                icon.SetActive(false);
            }
            if (bg)
            {
                bg.SetActive(true);
            }
            if (bglay)
            {
                bglay.SetActive(true);
            }

            if (skillLevel)
            {
                skillLevel.SetActive(true);
                Text skillLv = skillLevel.GetComponent<Text>();
                skillLv.text = "技能未配";
            }
	    }
        }
}
