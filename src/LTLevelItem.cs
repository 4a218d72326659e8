/*
 * Drives one level button on a level map. Awake registers the item with NewLevelManger. OnEnable
 * finds the item's record in sdLevelInfo.levelInfos by GetLevelID, then shows the locked or
 * unlocked look and the star sprites, and one frame later calls DoUnlockAni. OnClick refuses
 * locked levels. Otherwise it lets the manager show a combat prompt, or opens the level target UI
 * with the highlight shown. isLockBtn blocks clicks, unless the manager is in quick start, until
 * OnUnlockAniEnd clears it and starts the boss icon bobbing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public partial class LTLevelItem : MonoBehaviour
{
    /// <summary>
    /// A value of -1 marks a special entry that Awake keeps visible only while the FirstBoxReward
    /// PlayerPref is still 0.
    /// </summary>
    public int m_BattleID = -1;
    public int m_LeveIndex;
    /// <summary>
    /// Forced to 1 in Awake; it becomes the last digit of the level ID.
    /// </summary>
    private int m_Difficulty;/// <summary>
    /// 锁住
    /// </summary>
    public GameObject LockGO;
    /// <summary>
    /// 解锁
    /// </summary>
    public GameObject UnLockGO;
    /// <summary>
    /// boss图标
    /// </summary>
    public Image bossIcon;
    /// <summary>
    /// 星星列表
    /// </summary>
    public Image[] stars;
    private Button m_Button;
    private bool m_IsButtonValid;
    /// <summary>
    /// While true, OnClick returns early unless NewLevelManger.IsQuickStartBtn is set;
    /// OnUnlockAniEnd sets it back to false.
    /// </summary>
    private bool isLockBtn;
    //选中高亮对象
    public GameObject highLightGO;
    private Sequence mSeq;

    private float shakeTime=1.0f;       //抖动时间
    private float showTime = 1.0f;

    private Vector3 prePos;
   
    private Tween bossAni;
    private Tweener bossIconAni;

    public void Awake()
    {
        m_Difficulty = 1;

        m_Button = GetComponent<Button>();
        if (m_Button)
        {
            m_Button.onClick.AddListener(OnClick);
        }

        if (m_BattleID == -1)
        {
            if (PlayerPrefs.GetInt("FirstBoxReward", 0) == 0)
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        // Registration here is paired with DeleteLevelItem in OnDestroy.
        Singleton<NewLevelManger>.Instance.InitLevelItem(this);
    }

    public void OnEnable()
    {
        RefreshLeveItem();
    }

    public void OnDestroy()
    {
        if (m_Button)
        {
            m_Button.onClick.RemoveListener(OnClick);
        }

        if (Singleton<NewLevelManger>.Instance != null)
        {
            Singleton<NewLevelManger>.Instance.DeleteLevelItem(this);
        }
    }

    /// <summary>
    /// 刷新关卡版本
    /// </summary>
    public void RefreshLeveItem()
    {
        LevelItem[] tLevelItemInfo = sdLevelInfo.levelInfos;
        if (tLevelItemInfo == null)
        {
            return;
        }

        int tLevelID = GetLevelID();
        // Linear search that stops at the first matching levelID; if nothing matches, the lock
        // objects and stars keep their previous state.
        for (int i = 0; i < tLevelItemInfo.Length; i++)
        {
            LevelItem tRefreshItem = tLevelItemInfo[i];
            if (tRefreshItem.levelID == tLevelID)
            {
                LockGO.SetActive(!tRefreshItem.valid);
                UnLockGO.SetActive(tRefreshItem.valid);

                int tStarNum = tRefreshItem.crystal;
                m_IsButtonValid = tRefreshItem.valid;
                // Stars are only restyled for unlocked levels. With 3 stars and crystal 2, stars 0
                // and 1 get levelmap_huangse and star 2 gets levelmap_huise; a crystal count of 0
                // or less makes every star levelmap_huise.
                if (tRefreshItem.valid)
                {
                    for (int j = 0; j < stars.Length; j++)
                    {
                        if (tStarNum <= 0)
                        {
                            stars[j].SetSpriteByName("PanelAtlas/LeveMapAtlas", "levelmap_huise");
                        }
                        else if (j < tStarNum)
                        {
                            stars[j].SetSpriteByName("PanelAtlas/LeveMapAtlas", "levelmap_huangse");
                        }
                        else
                        {
                            stars[j].SetSpriteByName("PanelAtlas/LeveMapAtlas", "levelmap_huise");
                        }
                    }
                }
                break;
            }
        }

        //增加高亮查询
        if (UnLockGO.gameObject.activeInHierarchy)
        {
            highLightGO = UnLockGO.transform.FindChild("LevelBG").gameObject;
            highLightGO.SetActive(false);            
        }
        
        StartCoroutine(ShowUnlockAni());
    }

    /// <summary>
    /// 开启战斗场景
    /// </summary>
    public void OnClick()
    {
        // Any index above 30 is rejected before the lock and validity checks run.
        if (m_LeveIndex > 30)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine("此关卡还未解锁。", MSGCOLOR.Yellow);
            return;
        }

        if (!Singleton<NewLevelManger>.Instance.IsQuickStartBtn)
        {
            if (isLockBtn)
                return;
        }

        if(!m_IsButtonValid)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine("此关卡还未解锁。",MSGCOLOR.Yellow);
            return;
        }

        #region 限时活动提示
        // If the manager returns true, nothing more happens here and the passed callbacks carry
        // on. The second callback does the same as the else branch.
        if (Singleton<NewLevelManger>.Instance.ShowImproveCombatUI(GetLevelID(),() => { Singleton<NewLevelManger>.Instance.ConfirmCallback();},
            ()=> { highLightGO.SetActive(true); Singleton<sdUICharacter>.Instance.ShowLTLevelTargetUI(GetLevelID(), m_LeveIndex, highLightGO); }))
        {

        }
        else
        {
            highLightGO.SetActive(true);
            Singleton<sdUICharacter>.Instance.ShowLTLevelTargetUI(GetLevelID(), m_LeveIndex, highLightGO);

        }
        #endregion

    }

    /// <summary>
    /// 获取关卡ID
    /// </summary>
    public int GetLevelID()
    {
        // Example: battle 2, index 12 gives 12 % 6 = 0, which becomes 6, so the result is 2000 +
        // 60 + 1 = 2061. Index 7 gives 2011.
        int tLevelID = m_LeveIndex % 6;
        if (tLevelID == 0)
        {
            tLevelID = 6;
        }
        return m_BattleID * 1000 + tLevelID * 10 + m_Difficulty;
    }

    private IEnumerator ShowUnlockAni()
    {
        yield return null;

        DoUnlockAni();
    }

    [ContextMenu("PlayAni")]
    private void PlayAni()
    {
        // Inspector context-menu entry: after the helper's 1.0 wait, it shows the boss icon at
        // zero scale.
        CoroutineHelper.StartYieldWaitFramesCallback(1.0f, ShowBossIconFromZero);
    }

    private void ShowBossIconFromZero()
    {
        if (bossIcon != null)
        {
            bossIcon.gameObject.SetActive(true);
            bossIcon.transform.localScale = Vector3.zero;
        }
    }

    private void OnUnlockAniEnd()
    {
        // Records this index with the manager and re-enables clicks. The boss icon then moves from
        // its local origin 20 units up and back in an endless yoyo. Auto-kill is off, so
        // bossIconAni keeps a usable tween.
        Singleton<NewLevelManger>.Instance.SetShowUnlockAni(m_LeveIndex);
        isLockBtn = false;
        if (bossIcon != null)
        {
            bossIcon.transform.localPosition = Vector3.zero;
           bossIconAni= bossIcon.transform.DOLocalMoveY(20f, 1).SetLoops(-1, LoopType.Yoyo).SetAutoKill(false);
        }
    }
}
