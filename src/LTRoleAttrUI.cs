/*
 * Drives the role attribute panel, which has three blocks: equipment advancement, the weapon's
 * shared upgrade level and awakening, and the weapon skills. Refresh picks the block, runs that
 * block's Init method once to cache data and once with display on, and the block buttons re-run it
 * when the player switches. Each button click is routed by GameObject name in OnButtonClicked.
 * Paid actions go through LPayLogicExten and only change state in the callback that gets
 * ACCEPT_OK. Update animates the combat value and swaps the current and next weapon previews.
 * Multi-step animations are wrapped in ShowMask/HideMask pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Engine.Utility;
using Games.Role;
using GameUtils;
using UnityEngine;
using UnityEngine.UI;

public class LTRoleAttrUI : RPGPanelBase<LTRoleAttrUI>
{
    #region  blocks

    /// <summary>
    /// The three block roots. The block click handlers keep exactly one of them active, and mBlock
    /// records which one is showing.
    /// </summary>
    GameObject skillBlock;

    GameObject equipBlock;

    GameObject weaponBlock;
    #endregion

    #region Weapon
    /// <summary>
    /// Weapon buttons listed for the Inspector; nothing in this class reads them.
    /// </summary>
    public List<AttrUIWeaponBtn> weaponBtns = new List<AttrUIWeaponBtn>();
    /// <summary>
    /// Filled in InitSkillData from the active children when it first finds the list empty. Index
    /// order matches the skill id order returned by getSkillUIOrder_WithWeaponItemTID.
    /// </summary>
    public List<AttrUIWeaponSkillItem> weaponSkillItem = new List<AttrUIWeaponSkillItem>();
    //武器属性UI
    public NumberChageAniCpnt numberChange;
    /// <summary>
    /// Hidden again by DelayCloseOnekeyEffect after a chosen delay.
    /// </summary>
    public GameObject weaponMaxLevelBtnClickEffect;

    public GameObject weaponGuangquanEffect;
    /// <summary>
    /// Seconds that callers can pass to DelayCloseOnekeyEffect.
    /// </summary>
    public float weaponMaxLevelBtnClickEffectDuration = 2.5f;
    GameObject weaponSkillInfos;
    CanvasGroup skillInfosCanvasGroup;
    Transform weaponSkillOnekey;
    public GameObject upgradeEffectBinqiu;
    public GameObject upgradeEffectExplode;
    public AnimationCurve upgradeEffectCur;
    Transform skillWeaponModelParent;
    #endregion

    #region Equip

    /// <summary> 装备格子 </summary>
    GameObject Item_Helmet;
    GameObject Item_Clothing;
    GameObject Item_Ring;
    GameObject Item_Cloak;
    GameObject Item_Shoes;
    /// <summary>清单界面 </summary>
    EquiMergeSubUI mUIInstance;
    RawImage mImage;
    Text mCombatValue;
    public Material mGrayShader;

    /// <summary> 装备进阶显示 </summary>
    public Image EquiAvdvancedStateImg;
    /// <summary> 进阶确定消耗钻石里的特效 </summary>
    public GameObject EquipAdvancedEffect;
    /// <summary> 装备进阶模型特效 </summary>
    public GameObject equipAdvModleEffect;
    /// <summary> 按钮呼吸动画 </summary>
    BtnBreathAni equipAdvancedBtnUIE;

    /// <summary> 一键装备进阶 </summary>
    GameObject equipAdvBtns;
    GameObject equipOnekeyAdvBtn;
    /// <summary> 可进阶时，装备格子列表，一个一个的取 </summary>
    public Dictionary<int, LTEquipItemBtn> equipItemList = new Dictionary<int, LTEquipItemBtn>();

    EffectItemControl effectItemControl = new EffectItemControl();
    /// <summary>
    /// Stays -1 until InitEquipData first copies LTRoleAttrMgr.CurAdvLevel. Later it is also
    /// refreshed after each successful advance.
    /// </summary>
    int curRoleAdvLevel = -1;
    string equipAdvSound = "UI_sound/molong_show1";

    LoadModelCpnt ModelCpnt;

    #endregion

    #region Weapon
    Transform weaponAwakeEffectParent;
    GameObject needitemParent;
    /// <summary>
    /// Number of steps the combat value animation takes from old to new value.
    /// InitCombatValueChangeAni divides the difference by this.
    /// </summary>
    int FrameCount = 60;

    /// <summary>
    /// -1 means no weapon has been resolved yet, and UpgradeWeapon does nothing while it holds that
    /// value. InitWeaponData sets it, and awakening replaces it with the merged product's template
    /// id.
    /// </summary>
    public int curWeaponTID = -1;
    Transform mWeaponModelParent;
    /// <summary> 已满级 </summary>
    GameObject mweapomMaxLevelHint;
    /// <summary>
    /// RectTransform of the single max-level hint. SetMaxLevelPos moves this one object to the
    /// equip, weapon or skill anchor below, so only one block can show it at a time.
    /// </summary>
    RectTransform maxLevelTrans;
    RectTransform equipMaxPos;
    RectTransform weaponMaxPos;
    RectTransform skillMaxPos;

    Transform weaponGroup;
    Transform weaponGroupNext;
    Transform weaponModelNextParent;
    Text weaponNameNext;
    Text WeaponAtkNext;
    GameObject WeaponMaxHide;
    Animation weaponAnim;
    GameObject weaponUpgradeBtn;
    GameObject weaponOnekeyUpgradeBtn;
    GameObject weaponUpgradeBtns;
    Text weaponMaxDes;

    GameObject onekeyUpgrdeEffect;

    #endregion

    #region 获取武器属性当前需提升
    /// <summary>所需的材料列表 </summary>
    Image needItemFirstLine;
    Image needItemSecondLine;
    Text weaponName;
    Text ItemAttrTxt_1;
    Text ItemAttrTxt_2;
    Text WeaponAtkText;
    GameObject MaxLvTip;
    PayBtnCmpt AwakeButton;
    PayBtnCmpt OnekeyAwakeButton;
    /// <summary>装备觉醒购买UI</summary>
    public List<LTShowNeedItemInfo> mShowNeedItemInfos = new List<LTShowNeedItemInfo>();

    /// <summary> 角色等级 </summary>
    Text roleLevel;
    /// <summary> 角色等级经验 </summary>
    Image roleLevelExpProgress;
    Text roleLevelExp;

    // <summary> 角色攻击力 </summary>
    Text roleAttack;
    /// <summary> 防御力 </summary>
    Text roleDefence;
    /// <summary> 血量 </summary>
    Text roleHp;
    /// <summary> 暴击 </summary>
    Text roleCrit;
    Image roleAdvLevelIcon;
    Text roleAdvDes;
    Text roleExcitationDes;

    /// <summary> 角色属性子界面 </summary>
    GameObject roleAttruiSubUIGo;
    #endregion

    /// <summary> 返回上一级界面 </summary>
    BackUI mBackUI = BackUI.selectroleUI;

    /// <summary>
    /// Block currently shown. UpdateWeaponNext runs only while it is Weapon, and
    /// RefreshInfoAfterSweep uses it to decide which block to rebuild.
    /// </summary>
    RoleAttrBlock mBlock;

    /// <summary>
    /// Sequence of the slot-merge animation in OnEquipAdvancedAni. A new click kills it first, so
    /// two advance animations never run together.
    /// </summary>
    Sequence equipBtnSeq;

    /// <summary>
    /// 战斗力数字动画前后变化的值
    /// </summary>
    int preCombatValue;
    /// <summary>
    /// preCombatValue is captured before a weapon upgrade and nowCombatValue after it. The pair
    /// seeds InitCombatValueChangeAni.
    /// </summary>
    int nowCombatValue;
    /// <summary>
    /// Time since the combat animation started. Steps wait until it passes 0.1 s, and it is reset
    /// only when the animation finishes.
    /// </summary>
    float time = 0f;

    /// <summary>
    /// Float copies of the animated value and its target. They are floats so that fractional
    /// per-step increments accumulate; the text shows the truncated int.
    /// </summary>
    float dataFrom;
    float dataTo;

    /// <summary>
    /// Per-step increment of the combat value animation. Zero means no animation is running.
    /// </summary>
    float delt;

    /// <summary>
    /// Material list for the current weapon's next shared level. SetWeaponNoMaxInfo fills it, and
    /// it stays null until a non-max weapon is shown, which keeps OnWeaponUpgradeBtnClick from
    /// acting before that.
    /// </summary>
    List<ItemTransferData> weaponUpgradeData = null;

    /// <summary>
    /// weaponSuitId holds the weapon index from WeaponTemplateManager. weaponSuitIndex is the suit
    /// index passed in, and NoWeaponBuyRole checks it before any weapon purchase or upgrade.
    /// </summary>
    int weaponSuitId;
    int weaponSuitIndex;
    /// <summary>
    /// Kept between calls. If a suit has no related weapon (-1), InitSkillData reuses the previous
    /// ids.
    /// </summary>
    int[] mSkillIds;
    bool isPlayingAni;

    /// <summary>
    /// Caches every panel child by name and hides the effect objects and the role attribute
    /// sub-panel. base.Awake runs first, because getPanelObject is only used after it.
    /// </summary>
    public void Awake()
    {
        base.Awake();
        weaponSkillInfos = getPanelObject("SkillInfo").gameObject;
        skillInfosCanvasGroup = weaponSkillInfos.GetComponent<CanvasGroup>();
        weaponSkillOnekey = getPanelObject("OneKeyBtn").transform;
        numberChange = getPanelObject<NumberChageAniCpnt>("CombatValue");
        skillWeaponModelParent = getPanelObject("skill_weaponModel");
        skillBlock = getPanelObject("SkillBlock").gameObject;
        equipBlock = getPanelObject("EquipBlock").gameObject;
        weaponBlock = getPanelObject("WeaponBlock").gameObject;
        weaponAwakeEffectParent = getPanelObject("weaponAwakeEffectParent");
        #region 角色装备有关
        Item_Helmet  = getPanelObject("Item_Helmet").gameObject;
        Item_Clothing = getPanelObject("Item_Clothing").gameObject;
        Item_Ring = getPanelObject("Item_Ring").gameObject;
        Item_Cloak = getPanelObject("Item_Cloak").gameObject;
        Item_Shoes = getPanelObject("Item_Shoes").gameObject;
        mImage = getPanelObject<RawImage>("ShowRoleModel");
        mCombatValue = getPanelObject<Text>("CombatValue");
        mUIInstance = getPanelObject<EquiMergeSubUI>("EquipMergeSubUI");

        EquiAvdvancedStateImg = getPanelObject<Image>("EquipLevelIcon");
        EquipAdvancedEffect = getPanelObject("AdvancedEffect").gameObject;
        EquipAdvancedEffect.SetActive(false);

        equipAdvModleEffect = getPanelObject("EquipAdvModelEffet").gameObject;
        equipAdvModleEffect.SetActive(false);
        equipAdvancedBtnUIE = getPanelObject<BtnBreathAni>("Equip_Advanced");

        equipAdvBtns = getPanelObject("EquipAdvBtns").gameObject;
        #endregion
        #region 获取武器属性当前需提升
        needitemParent = getPanelObject("needItems").gameObject;

        mWeaponModelParent = getPanelObject("WeaponModel").transform;
        mweapomMaxLevelHint = getPanelObject("weaponMaxLeveHit").gameObject;
        maxLevelTrans = mweapomMaxLevelHint.GetComponent<RectTransform>();
        equipMaxPos = getPanelObject("equipMaxPos").GetComponent<RectTransform>();
        weaponMaxPos = getPanelObject("weaponMaxPos").GetComponent<RectTransform>();
        skillMaxPos = getPanelObject("skillMaxPos").GetComponent<RectTransform>();
        ItemAttrTxt_1 = getPanelObject<Text>("ItemAttrTxt_1");
        ItemAttrTxt_2 = getPanelObject<Text>("ItemAttrTxt_2");
        WeaponAtkText = getPanelObject<Text>("WeaponAtkText");
        MaxLvTip = getPanelObject("MaxLvTip").gameObject;
        AwakeButton = getPanelObject<PayBtnCmpt>("AwakeButton");
        OnekeyAwakeButton = getPanelObject<PayBtnCmpt>("OnekeyAwakeButton");
        weaponGroup = getPanelObject("WeaponGroupCurr");
        weaponGroupNext = getPanelObject("WeaponGroupNext");
        weaponModelNextParent = getPanelObject("WeaponModelNext");
        weaponNameNext = getPanelObject<Text>("WeaponNameNext");
        WeaponAtkNext = getPanelObject<Text>("WeaponAtkNext");
        WeaponMaxHide = getPanelObject("WeaponMaxHide").gameObject;
        weaponAnim = weaponGroup.GetComponent<Animation>();

        // The true argument includes inactive children, so material slots hidden by an earlier
        // max-level state are still collected.
        LTShowNeedItemInfo[] arrInfos = needitemParent.transform.GetComponentsInChildren<LTShowNeedItemInfo>(true);
        mShowNeedItemInfos = new List<LTShowNeedItemInfo>(arrInfos);

        weaponUpgradeBtn = getPanelObject("weaponUpgradeBtn").gameObject;
        weaponOnekeyUpgradeBtn = getPanelObject("onekeyWeaponUpgradeBtn").gameObject;
        weaponUpgradeBtns = getPanelObject("weaponUPgradeBtns").gameObject;
        weaponMaxDes = getPanelObject<Text>("WeaponDes");

        upgradeEffectBinqiu = getPanelObject("upgradeEffect_binqiu").gameObject;
        upgradeEffectBinqiu.SetActive(false);
        upgradeEffectExplode = getPanelObject("upgradeEffect_Fx_glow_click").gameObject;
        upgradeEffectExplode.SetActive(false);
        // The curve comes from the panel's UIPanelData, not from the Inspector field, so any value
        // set in the Inspector is overwritten here.
        upgradeEffectCur = GetComponent<UIPanelData>().getValue<UnityEngine.AnimationCurve>("skillUpgrdebinqiuAni");

        onekeyUpgrdeEffect = getPanelObject("Zhuanpan").gameObject;
        onekeyUpgrdeEffect.SetActive(false);
        equipOnekeyAdvBtn = getPanelObject("EquipOnekeyAdv").gameObject;
        #endregion
        weaponName = getPanelObject<Text>("WeaponName");
        mGrayShader = Resources.Load("uishader/DefaultGray") as Material;

        roleLevel = getPanelObject<Text>("RoleLevel");
        roleLevelExpProgress = getPanelObject<Image>("RoleLevelForeground");
        roleLevelExp = getPanelObject<Text>("LevelExpText");
        roleAttack = getPanelObject<Text>("roleAttackValue");
        roleAttruiSubUIGo = getPanelObject("RoleAttrSubUI").gameObject;
        roleAttruiSubUIGo.SetActive(false);
        roleDefence = getPanelObject<Text>("roleDefenceValue");
        roleHp = getPanelObject<Text>("roleHpValue");
        roleCrit = getPanelObject<Text>("rolebaojiValue");
        roleAdvLevelIcon = getPanelObject<Image>("AdvLevelIcon");
        roleAdvDes = getPanelObject<Text>("roleAdvDes");
        roleExcitationDes = getPanelObject<Text>("ExcitationDes");
        ModelCpnt = getPanelObject<LoadModelCpnt>("RoleModelParent");

        needItemFirstLine = getPanelObject<Image>("firstLine");
        needItemSecondLine = getPanelObject<Image>("secondLine");
    }
    /// <summary>
    /// Recomputes the main character's properties once, so the stats read by the panel are current.
    /// It does nothing when no main character exists.
    /// </summary>
    public void Start()
    {
        if (sdGameLevel.instance.mainChar != null)
        {
            sdGameLevel.instance.mainChar.RefreshProp();
        }
    }
    public override void OnEnable()
    {
        base.OnEnable();
    }
    ///刷新本界面及相关子界面，依据对应界面绑定的信息
    // 属性界面子界面
    public void RefreshRoleAttrSubUI()
    {
        roleLevel.text = LTRoleAttrMgr.Instance.GetRoleLevel().ToString();
        // A max of 0 is treated as max level: the bar is filled and the text reads 满级. Otherwise,
        // for example, 30 of 120 exp gives a fill of 0.25 and "30 / 120".
        int maxExp = LTRoleAttrMgr.Instance.GetRoleCurLevelMaxExp();
        int curExp = LTRoleAttrMgr.Instance.GetRoleCurLevelExp();
        if (maxExp != 0)
        {
            roleLevelExpProgress.fillAmount = (float)curExp / maxExp;
            roleLevelExp.text = curExp + " / " + maxExp;
        }
        else
        {
            roleLevelExpProgress.fillAmount = 1;
            roleLevelExp.text = "满级";
        }
        // Attack is shown as a "min ~ max" range; the other stats are single values.
        roleAttack.text = LTRoleAttrMgr.Instance.GetRoleAttr(PropertyIndex.AtkDmgMin.ToString()) + " ~ " + LTRoleAttrMgr.Instance.GetRoleAttr(PropertyIndex.AtkDmgMax.ToString());
        roleDefence.text = LTRoleAttrMgr.Instance.GetRoleAttr(PropertyIndex.Def.ToString()).ToString();
        roleHp.text = LTRoleAttrMgr.Instance.GetRoleAttr(PropertyIndex.MaxHP.ToString()).ToString();
        roleCrit.text = LTRoleAttrMgr.Instance.GetRoleAttr(PropertyIndex.Cri.ToString()).ToString();

    }
    /// <summary>
    /// Entry point for opening the panel. It stores where the back button returns to, closes any
    /// open material list, and then builds the requested block. AdditionField is passed through as
    /// a suit index.
    /// </summary>
    public void Refresh(RoleAttrBlock block = RoleAttrBlock.Equip, BackUI pBackUI = BackUI.selectroleUI, int AdditionField = -1)
    {

        mBackUI = pBackUI;
        mUIInstance.HideMergeUI();
        DelayRefresh(block, AdditionField);
    }

    /// <summary>
    /// Turns all three blocks on before choosing one. GetComponentsInChildren in InitSkillData,
    /// called without includeInactive, only finds skill items on active objects. Each case caches
    /// data with the false call, then the block click handler builds the view and hides the other
    /// two blocks.
    /// </summary>
    void DelayRefresh(RoleAttrBlock block = RoleAttrBlock.Equip, int AdditionField = -1)
    {
        HowinLog.Log("属性界面", "block:" + block, "AdditionField:" + AdditionField);
        mCombatValue.text = sdConfDataMgr.Instance().NewPlayerScore().ToString();
        skillBlock.gameObject.SetActive(true);
        weaponBlock.gameObject.SetActive(true);
        equipBlock.gameObject.SetActive(true);
        mBlock = block;
        switch (block)
        {
            case RoleAttrBlock.Equip:

                InitEquipData(false,AdditionField);
                OnEquipBlockBtnClick(AdditionField);
                break;
            case RoleAttrBlock.Skill:
                
                InitSkillData(false,AdditionField);
                OnSkillBlockBtnClick(AdditionField);
                break;
            case RoleAttrBlock.Weapon:
                
                InitWeaponData(false);
                OnWeaponBlockBtnClick(AdditionField);
                break;
        }
    }
    /// <summary>
    /// Coroutine that waits two frames before calling DelayRefresh, for callers that need the
    /// layout settled first. It has no suit argument, so the default -1 is used.
    /// </summary>
    public IEnumerator DelayRefreshUI(RoleAttrBlock block = RoleAttrBlock.Equip)
    {
        yield return null;
        yield return null;
        DelayRefresh(block);
    }
    public override void OnDisable()
    {
        base.OnDisable();
    }
    #region 装备进阶列表
    /// <summary>
    /// 还要加上判断主角是不是穿上判断
    /// </summary>
    /// <param name="isRefreshItem"></param>
    public void InitEquipData(bool isRefreshItem = false, int suitIndex = -1)
    {
        // The dictionary is keyed by each slot's mEquiIndex minus 1. All loops below read keys 0
        // to Count-1, so the five slots must have distinct mEquiIndex values from 1 to 5. A
        // duplicate would make Add throw.
        curRoleAdvLevel = LTRoleAttrMgr.Instance.CurAdvLevel;

        // The five slots are registered only once, when the dictionary is empty, and later calls
        // reuse them.
        if (equipItemList != null && equipItemList.Count == 0)
        {
            equipItemList.Add(Item_Helmet.GetComponent<LTEquipItemBtn>().mEquiIndex - 1, Item_Helmet.GetComponent<LTEquipItemBtn>());
            equipItemList.Add(Item_Clothing.GetComponent<LTEquipItemBtn>().mEquiIndex - 1, Item_Clothing.GetComponent<LTEquipItemBtn>());
            equipItemList.Add(Item_Cloak.GetComponent<LTEquipItemBtn>().mEquiIndex - 1, Item_Cloak.GetComponent<LTEquipItemBtn>());
            equipItemList.Add(Item_Shoes.GetComponent<LTEquipItemBtn>().mEquiIndex - 1, Item_Shoes.GetComponent<LTEquipItemBtn>());
            equipItemList.Add(Item_Ring.GetComponent<LTEquipItemBtn>().mEquiIndex - 1, Item_Ring.GetComponent<LTEquipItemBtn>());
        }

        // 按照装备格子进行刷新显示
        if (isRefreshItem)
        {
            // Equipped item ids are matched to slots by position, so the array may not be longer
            // than the number of slots.
            int[] currEquipIds = LTRoleAttrMgr.Instance.GetRoleCurEquipItemIDs();
            for (int i = 0; i < currEquipIds.Length; i++)
            {
				equipItemList[i].RefreshItem(currEquipIds[i], 0, ShowEquiItemMergeInfo);
            }


            // When all slots allow an advance, the advance button breathes and the one-key button
            // is hidden. Otherwise the one-key button is offered instead.
            if (IsCanAdvencedEquip() == true)
            {
                equipOnekeyAdvBtn.SetActive(false);
                equipAdvancedBtnUIE.DoAni();
            }
            else
            {
                equipOnekeyAdvBtn.SetActive(true);
                equipAdvancedBtnUIE.StopAni();
            }

            string advIconName = "";
            // Levels above 5 reuse the level 5 icon. For example, level 3 gives "Equip_adv_Lv.3"
            // and level 7 gives "Equip_adv_Lv.5".
            if (curRoleAdvLevel >= 5)
                advIconName = "Equip_adv_Lv.5";
            else
                advIconName = "Equip_adv_Lv." + curRoleAdvLevel;

            UIManagerExten.SetSpriteByName(roleAdvLevelIcon,"PanelAtlas/RoleAttrAtlas", advIconName);
            roleAdvLevelIcon.SetNativeSize();

            UIManagerExten.SetSpriteByName(EquiAvdvancedStateImg, "PanelAtlas/RoleAttrAtlas", advIconName);
            EquiAvdvancedStateImg.SetNativeSize();

            mUIInstance.HideMergeUI();

            float beatPercent = 0.0f;
            // At the last advance the text says 99%. Otherwise the percentage grows in step with
            // the level: with a max of 5 and level 2, it is 100 / 5 * 2 = 40, shown as "40%".
            if (IsLastEquipItem() == true)
                beatPercent = 99.0f;
            else
                beatPercent = ((100.0f / LTRoleAttrMgr.Instance.CurAdvLevelMax) * LTRoleAttrMgr.Instance.CurAdvLevel);

            roleExcitationDes.text = string.Format("能力值击败{0}%的小伙伴", (int)beatPercent);

            int suitId = LTRoleSuitManager.Instance.CurRoleSuitID;

            string suitName = LTRoleSuitManager.Instance.getSuitNameBySuitId(suitId);
            roleAdvDes.text = curRoleAdvLevel + " 级" + suitName;
            // A suit id of -1 means no suit, so the character is shown undressed; otherwise it
            // wears the suit. The idle animation and the render model are refreshed after either
            // choice.
            if (suitId == -1)
            {
                sdGameLevel.instance.mainChar.SetPlayerEmptyDress();
            }
            else
            {
                sdGameLevel.instance.mainChar.SetDressBySid(suitId.ToString())  ;
            }
            sdGameLevel.instance.mainChar.PlayAvatarIdleAni();

            // The advance buttons are hidden and the max-level hint is moved to the equip anchor
            // only when the last advance is reached and EquipOnekeyAdvCondition finds no Advance_1
            // slot still Invalid.
            if (IsLastEquipItem() && !EquipOnekeyAdvCondition())
            {
                equipAdvBtns.gameObject.SetActive(false);
                SetMaxLevelPos(equipMaxPos);
            }
            else
            {
                equipAdvBtns.gameObject.SetActive(true);
                getPanelObject("EquipOnekeyAdv").gameObject.SetActive(!isCanFreeMergeEquip);
                getPanelObject("EquipOnekeyAdv_Free").gameObject.SetActive(isCanFreeMergeEquip);
                mweapomMaxLevelHint.SetActive(false);

                if (!isCanFreeMergeEquip)
                {
                    var payBtn = getPanelObject("EquipOnekeyAdv").GetComponent<PayBtnCmpt>();
                    // The one-key price is looked up for pay item 5000 at the next level, the same
                    // id and level that OnEquipOnekeyAdvBtnClick pays with.
                    var item = LPaymentConfigManager.GetPayConfigItem(5000, curRoleAdvLevel + 1,
                            DealPayReason.AUTO);
                    if (payBtn != null)
                        payBtn.RefreshBtn(item);
                }
            }

            /// <summary>
            /// 触发引导卷轴
            /// </summary>
            LTGuideTrigger guideTrigger = Item_Cloak.GetComponent<LTGuideTrigger>();
            if (guideTrigger != null)
            {
                LTRookieGuideManager.Instance.ShowGuideByManualControl(guideTrigger);
            }

            ModelCpnt.RefreshModel(sdGameLevel.instance.mainChar.avatarNode);
        }
    }

    /// <summary>
    /// Reuses the one max-level hint for whichever block is at max by copying the anchor's position
    /// and size.
    /// </summary>
    void SetMaxLevelPos(RectTransform rectTrans)
    {
        HowinLog.Log("SetMaxLevelPos");
        maxLevelTrans.anchoredPosition = rectTrans.anchoredPosition;
        maxLevelTrans.sizeDelta = rectTrans.sizeDelta;
        mweapomMaxLevelHint.SetActive(true);
    }
    /// <summary>
    /// Relies on the slot keyed 0, so InitEquipData must have filled equipItemList first. That
    /// slot's IsLastItem decides max state for all equipment.
    /// </summary>
    bool IsLastEquipItem()
    {
        if (equipItemList[0] != null)
        {
            return equipItemList[0].IsLastItem();
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 角色图片赋值
    /// </summary>
    /// <param name="tex"></param>
    public void SetAvatarImage(RenderTexture tex)
    {
        // The role model's render texture is shown through the RawImage; the call does nothing
        // while the RawImage is missing.
        if (mImage != null)
            mImage.texture = tex;
    }

    /// <summary>
    /// 装备升级材料信息
    /// </summary>
    /// <param name="pItemId"></param>
    public void ShowEquiItemMergeInfo(string pItemID)
    {
        // Single-argument form used as the slot click callback in InitEquipData. It passes class
        // 1; the weapon paths pass 0.
        ShowEquiItemMergeInfo(pItemID, 1);
    }

    /// <summary>
    /// Opens the material list and shows the advance type of the slot holding this item, or Normal
    /// if no slot matches. If several slots match, the last one wins. pItemID must be numeric,
    /// because int.Parse throws otherwise.
    /// </summary>
    public void ShowEquiItemMergeInfo(string pItemID, int classID)
    {
        mUIInstance.ShowMergeUI();
        EquipAdvanced mType = EquipAdvanced.Normal;
        for (int i = 0; i < equipItemList.Count; i++)
        {
            if (equipItemList[i].mItemId == int.Parse(pItemID))
            {
                mType = equipItemList[i].mEA;
            }
        }
        mUIInstance.RefreshShowItem(int.Parse(pItemID), classID, mType);
    }
    /// <summary>
    /// Closes the material list; the same thing happens for the MergeUICloseBtn click.
    /// </summary>
    public void OnCloseEquiMergeUI()
    {
        mUIInstance.HideMergeUI();
    }
    /// <summary>
    /// 判断是否可以5个装备都点击，装备进阶
    /// </summary>
    /// <returns>The equip onekey adv condition.</returns>
    public bool EquipOnekeyAdvCondition(bool IsDoAutoEquip = false)
    {

        // The scan stops at the first slot that is Advance_1 and still Invalid, and the method
        // returns true only in that case. With IsDoAutoEquip, every Valid slot reached before that
        // point is clicked, and a Valid slot is clicked before it is checked.
        bool isContainLockItem = false;

        for (int i = 0; i < equipItemList.Count; i++)
        {
            if (equipItemList[i].mBtnState == EquipBtnState.Valid && IsDoAutoEquip)
            {
                equipItemList[i].OnBtnClick();
            }
            //如果出现了状态为进阶，并且当前状态为无效，表示还有无效的装备存在，所以不能进行一键进阶
            if (equipItemList[i].mEA == EquipAdvanced.Advance_1
                && equipItemList[i].mBtnState == EquipBtnState.Invalid)
            {
                isContainLockItem = true;
                break;
            }
        }

        return isContainLockItem;
    }

    Sequence mSeq;
    /// <summary>
    /// 装备合并动画
    /// </summary>
    public void DoEquipAdvanceAni()
    {

        // Each slot gets its own 0.2 s sequence that moves it to the advance icon and shrinks it
        // to scale 0.2. The completion callback puts the slot back. mSeq is left holding the last
        // slot's sequence.
        Transform target = EquiAvdvancedStateImg.transform;
        for (int i = 0; i < equipItemList.Count; i++)
        {
            mSeq = DOTween.Sequence();
            var equipItem = equipItemList[i];

            var tween = equipItem.transform.DOLocalMove(target.localPosition, 0.2f);
            mSeq.Append(tween);
            tween = equipItem.transform.DOScale(0.2f, 0.2f);
            mSeq.Join(tween);
            mSeq.OnComplete(() =>
            {
                equipItem.ResetLocalPos();
            });
        }
    }


    #endregion
    /// <summary>
    /// UI上按钮被点击之后处理
    /// </summary>
    /// <param name="btn"></param>
    public override void OnButtonClicked(Button btn)
    {
        // Runs the guide's finger check before any button, then dispatches on the clicked
        // GameObject's name. An unknown name does nothing else.
        Singleton<LTRookieGuideManager>.Instance.CheckFingerGuide();
        if (btn.name == "BackBtn")     //返回按钮
        {
            OnUIBack();
        }
        else if (btn.name == "OneKeyBtn")
        {
            OnWeaponSkillOnekeyBtnClick();
        }
        else if (btn.name == "MergeUICloseBtn") //关闭装备清单说明按钮
        {
            mUIInstance.HideMergeUI();
        }
        else if (btn.name == "GoGetItemBtn")    //前往获取道具
        {
            mUIInstance.OnGoGetItemBtn();
        }
        else if (btn.name == "Equip_Advanced")      // 装备进阶
        {
            OnEquipAdvancedBtnClick();
        }

        else if (btn.name == "weaponUpgradeBtn")    //武器升级
        {
            OnWeaponUpgradeBtnClick();
        }
        else if (btn.name == "EquipOnekeyAdv") //提交一键装备进阶按钮
        {
            OnEquipOnekeyAdvBtnClick();
        }
        else if (btn.name == "EquipOnekeyAdv_Free") //装备一键进阶免费
        {
            OnEquipOnekeyAdvBtnClick(true);
        }
        else if (btn.name == "onekeyWeaponUpgradeBtn") //武器一键升级
        {
            OnWeaponOnekeUpgradeBtnClick();
        }
        else if (btn.name == "onekeyWeaponUpgradeBtn_Free")
        {
            OnWeaponOnekeUpgradeBtnClick(true);
        }
        else if (btn.name == "AwakeButton")
        {
            OnWeaponAwakeButtonClicked();
        }
        else if (btn.name == "OnekeyAwakeButton")
        {
            OnOnekeyWeaponAwakeButtonClicked();
        }
        else if (btn.name == "BuyWeaponBtn" || btn.name == "BuyWeaponBtn_2")  //解锁武器，头觉信
        {
            OnBuyWeaponBtnClick();
        }
        else if (btn.name == "WeaponResItem1")    // 武器所需材料按钮
        {
            OnWeaponResItem1();
        }
        else if (btn.name == "WeaponResItem2")    // 武器所需材料按钮
        {
            OnWeaponResItem2();
        }
        else if (btn.name == "roleAttrSubuiBtn") //打开角色属性界面
        {
            roleAttruiSubUIGo.SetActive(true);
            RefreshRoleAttrSubUI();
        }
        else if (btn.name == "CloseRoleAttrSubUIBtn")    //关闭角色属性界面
        {
            roleAttruiSubUIGo.SetActive(false);
        }
    }
    // 武器材料按钮
    public void OnWeaponResItem1()
    {
        // Both material buttons open the material list for the current weapon with class 0, the
        // same view OnWeaponUpgradeBtnClick shows when materials are short.
        mUIInstance.ShowMergeUI();
        mUIInstance.RefreshShowItem(curWeaponTID, 0);
    }
    public void OnWeaponResItem2()
    {
        mUIInstance.ShowMergeUI();
        mUIInstance.RefreshShowItem(curWeaponTID, 0);
    }
    /// <summary>
    /// The suit purchase check uses the first skill item's suit, so at least one skill item must be
    /// cached. The price of 10 matches the level used for the one-key button in InitSkillData. Only
    /// the ShortWeapon case acts after payment succeeds.
    /// </summary>
    public void OnWeaponSkillOnekeyBtnClick()
    {
        var type = SkillBtnType.ShortWeapon;

        if (NoWeaponBuyRole(weaponSkillItem[0].mSuitFromSkill))
            return;

        if (IsSkillAllMaxLevel(type))
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine("已满级");
            return;
        }
        LPayLogicExten.dealQuickUpgrade(null, PayIDCustom.QuickSkillTypeToTID((int)type), 10, (result, paramInt1, paramInt2) =>
        {
            if (result.code == PayResultCode.ACCEPT_OK)
            {
                switch (type)
                {
                    case SkillBtnType.None:
                        break;
                    case SkillBtnType.ShortWeapon:
                        OnShortWeaponSkillOnekeyUpgrade();
                        break;
                    case SkillBtnType.LongWeapon:
                        break;
                    case SkillBtnType.PetSkill:
                        break;
                    default:
                        break;
                }
            }
        });
    }

    /// <summary>
    /// Coroutine that hides weaponMaxLevelBtnClickEffect after the given number of seconds.
    /// </summary>
    public IEnumerator DelayCloseOnekeyEffect(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        weaponMaxLevelBtnClickEffect.SetActive(false);
    }
    /// <summary>
    /// Skill data is rebuilt after the skill block is made the only active block. The explosion
    /// effect is hidden on every block switch, so it cannot carry over to another block.
    /// </summary>
    public void OnSkillBlockBtnClick(int AdditionField = -1)
    {
        mBlock = RoleAttrBlock.Skill;
        skillBlock.gameObject.SetActive(true);
        weaponBlock.gameObject.SetActive(false);
        equipBlock.gameObject.SetActive(false);
        upgradeEffectExplode.SetActive(false);
        InitSkillData(true, AdditionField);
    }
    /// <summary>
    /// Equip data is rebuilt before the blocks are switched. The weapon handler below uses the same
    /// order.
    /// </summary>
    public void OnEquipBlockBtnClick(int AdditionField = -1)
    {
        mBlock = RoleAttrBlock.Equip;

        InitEquipData(true, AdditionField);
        skillBlock.gameObject.SetActive(false);
        weaponBlock.gameObject.SetActive(false);
        equipBlock.gameObject.SetActive(true);
        upgradeEffectExplode.SetActive(false);
    }
    public void OnWeaponBlockBtnClick(int AdditionField = -1)
    {
        mBlock = RoleAttrBlock.Weapon;
        InitWeaponData(true, AdditionField);
        skillBlock.gameObject.SetActive(false);
        weaponBlock.gameObject.SetActive(true);
        equipBlock.gameObject.SetActive(false);
        upgradeEffectExplode.SetActive(false);
    }
    /// <summary>
    /// 装备进阶按钮单击之后
    /// </summary>
    public void OnEquipAdvancedBtnClick()
    {

        // The breathing and any running merge sequence are stopped first. If a slot is Valid, it
        // is clicked and the method calls itself again to re-check. Each pass clicks one slot,
        // until all slots allow an advance or none are left to click. If a slot lacks its item, it
        // is clicked once, which opens that slot's own handling.
        equipAdvancedBtnUIE.StopAni();
        if (equipBtnSeq != null)
        {
            equipBtnSeq.Kill();
            equipBtnSeq = null;
        }

        if (IsLastEquipItem())
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine("已满级", Color.yellow);
            return;
        }

        if (IsCanAdvencedEquip(true))
        {

            StartCoroutine(OnEquipAdvancedAni());
        }
        else if (validEquipItemIndex != -1)
        {
            equipItemList[validEquipItemIndex].OnBtnClick();
            OnEquipAdvancedBtnClick();
        }
        else if (lackEquiItemIndex != -1)
        {
            equipItemList[lackEquiItemIndex].OnBtnClick();
        }
    }
    /// <summary>
    /// The order matters. First the effects play for 2.5 s, then all slot animations are joined
    /// into one sequence. After 1 s the slots merge one per frame, and then the panel is refreshed.
    /// The mask is held from start to finish, plus 0.5 s.
    /// </summary>
    IEnumerator OnEquipAdvancedAni()
    {
        ShowMask();
        EquipAdvancedEffect.SetActive(true);

        equipAdvModleEffect.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        equipBtnSeq = DOTween.Sequence();

        // 等待之后，开始装备动画
        for (int i = 0; i < equipItemList.Count; i++)
        {
            var eBtn = equipItemList[i];
            equipBtnSeq.Join(eBtn.DoBtnAni(EquiAvdvancedStateImg.transform));
        }
        // When the slots finish moving, the advance level goes up by one and is stored on pay item
        // 5000 with count 1. The 10304 guide is then triggered if it may be shown.
        equipBtnSeq.OnComplete(() =>
        {

            LTRoleAttrMgr.Instance.CurAdvLevel++;
			sdGameLevel.instance.mainChar.SetPlayerEmptyDress();

			var payItem = LItemManager.Instance.GetItem(5000);
			payItem.Count = 1;
			payItem.Level = LTRoleAttrMgr.Instance.CurAdvLevel;
			payItem.Save();

            //判断是否为指引
            if (LTRookieGuideManager.Instance.IsCanShowGuideUI(10304) == true)
                LTRookieGuideManager.Instance.ManualTriggerGuide(10304);
        });
        equipBtnSeq.Play();
        yield return new WaitForSeconds(1);
        for (int i = 0; i < equipItemList.Count; i++)
        {
            //如果第状态处于装备态，只清空进阶位，不移除
            var eBtn = equipItemList[i];
            eBtn.DoMergeEquip();
            yield return null;
        }

        LTRoleAttrMgr.Instance.ShowRoleAttrMsg();
        RefreshEquipUpgradeCallback();
        EquipAdvancedEffect.SetActive(false);
        equipAdvModleEffect.SetActive(false);

        RPGPanelBase<LTRoleAttrUI>.instance.InitEquipData(true);

        yield return new WaitForSeconds(0.5f);
        HideMask();
    }
    /// <summary>
    /// 装备进阶成功之后，刷新进阶等级显示
    /// </summary>
    public void RefreshEquipUpgradeCallback()
    {
        // Refreshes the level and copies the icon, percentage and suit text from InitEquipData
        // without rebuilding the slots. Each LtScaleAni is reset to its start scale before it
        // plays, so repeated advances replay the pop.
        curRoleAdvLevel = LTRoleAttrMgr.Instance.CurAdvLevel;
        string advIconName;

        LtScaleAni scaleAni = roleAdvLevelIcon.GetComponent<LtScaleAni>();
        if (scaleAni != null)
        {
            roleAdvLevelIcon.transform.localScale = Vector3.one * scaleAni.startScale;
            scaleAni.DoAni();
        }
        scaleAni = roleAdvDes.GetComponent<LtScaleAni>();
        if (scaleAni != null)
        {
            roleAdvDes.transform.localScale = Vector3.one * scaleAni.startScale;
            scaleAni.DoAni();
        }

        if (curRoleAdvLevel >= 5)
            advIconName = "Equip_adv_Lv.5";
        else
            advIconName = "Equip_adv_Lv." + curRoleAdvLevel;

        UIManagerExten.SetSpriteByName(roleAdvLevelIcon, "PanelAtlas/RoleAttrAtlas", advIconName);
        roleAdvLevelIcon.SetNativeSize();

        UIManagerExten.SetSpriteByName(EquiAvdvancedStateImg, "PanelAtlas/RoleAttrAtlas", advIconName);
        EquiAvdvancedStateImg.SetNativeSize();

        mUIInstance.HideMergeUI();

        string suitName = LTRoleSuitManager.Instance.getSuitNameBySuitId(LTRoleSuitManager.Instance.CurRoleSuitID);
        roleAdvDes.text = curRoleAdvLevel + " 级" + suitName;

        float beatPercent = 0.0f;
        if (IsLastEquipItem())
            beatPercent = 99.0f;
        else
            beatPercent = ((100.0f / LTRoleAttrMgr.Instance.CurAdvLevelMax) * LTRoleAttrMgr.Instance.CurAdvLevel);

        roleExcitationDes.text = string.Format("能力值击败{0}%的小伙伴", (int)beatPercent);
    }
    /// <summary>
    /// 一键装备单击之后处理
    /// </summary>
    public void OnEquipOnekeyAdvBtnClick(bool force = false)
    {
        
        // If the last advance is reached and no slot blocks, it shows 已满装. Otherwise
        // EquipOnekeyAdvCondition(true) first clicks every Valid slot. Payment is only asked when
        // a locked Advance_1 slot was found, and if none was found a message tells the player to
        // advance instead.
        if (IsLastEquipItem() && !EquipOnekeyAdvCondition())
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine("已满装", Color.yellow);
        }
        else
        {
            if (EquipOnekeyAdvCondition(true))
            {

                if (force && isCanFreeMergeEquip)
                {
                }
                else // 一键进阶
                {
                    LPayLogicExten.dealUpgrade(null, 5000, curRoleAdvLevel + 1, (result, paramInt1, paramInt2) =>
                    {
                        if (result.code == PayResultCode.ACCEPT_OK)
                        {
                            StartCoroutine(EquipOnekeyAdv());
                         
                        }
                    });
                }
            }
            else
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine("装备已齐，请进化");
            }
        }
    }

    /// <summary>
    /// Merges every slot for free, one per frame, and then rebuilds the equip block through the
    /// panel singleton. The mask is held from start to finish.
    /// </summary>
    IEnumerator EquipOnekeyAdv()
    {

        ShowMask();
        
        for (int i = 0; i < equipItemList.Count; i++)
        {
            var equip = equipItemList[i];
            equip.DomergeEquipFree();
            yield return null;
        }
        RPGPanelBase<LTRoleAttrUI>.instance.InitEquipData(true);
        yield return null;
        HideMask();
    }

    #region UpgradeWeapon
    /// <summary>
    /// 升级按钮单击之后
    /// </summary>
    public void OnWeaponUpgradeBtnClick()
    {

        // The checks run in order: max level, suit bought, then materials. Nothing happens until
        // SetWeaponNoMaxInfo has loaded weaponUpgradeData. preCombatValue is recorded before
        // UpgradeWeapon, so the animation starts from the old score.
        if (WeaponSharedLvEquipManager.isMaxLv())
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine("已满级");
            return;
        }

        if (NoWeaponBuyRole(weaponSuitIndex))
            return;


        if (this.weaponUpgradeData != null && this.weaponUpgradeData.Count > 0)
        {
            if (!LTRoleAttrMgr.Instance.IsCanMergeItem(WeaponSharedLvEquipManager.getEquipItemByWeapon(curWeaponTID).NeedItemData))
            {
                ShowEquiItemMergeInfo(curWeaponTID + "", 0);
                Singleton<sdUICharacter>.Instance.ShowMsgLine("材料不足", Color.yellow);
            }
            else
            {
                preCombatValue = sdConfDataMgr.Instance().NewPlayerScore();
                UpgradeWeapon();
            }
        }
    }


    /// <summary>
    /// 武器一键进阶
    /// </summary>
    public void OnWeaponOnekeUpgradeBtnClick(bool force = false)
    {
        // Pays with item 5005 at the next shared level, the same id and level priced in
        // SetWeaponNoMaxInfo. The level only rises in the ACCEPT_OK callback.
        if (WeaponSharedLvEquipManager.isMaxLv())
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine("已满级");
            return;
        }

        if (NoWeaponBuyRole(weaponSuitIndex))
            return;

        if(force && isCanFreeMergeWeapon)
        {
            return;
        }

        if (IsCanWeaponOnekeyUpgrade())
        {
            LPayLogicExten.dealUpgrade(null, 5005, WeaponSharedLvEquipManager.curUpgradeLv + 1, (result, paramInt1, paramInt2) =>
            {
                if (result.code == PayResultCode.ACCEPT_OK)
                {
                    OnekeyUpgradeWeapon();
                }
            });
        }
        else
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine("钻石不足");
        }
    }

    bool IsCanWeaponOnekeyUpgrade()
    {
        return true;
    }
    #endregion

    /// <summary>
    /// Runs the combat value animation and the weapon preview swap every frame. Both return at once
    /// when they are idle.
    /// </summary>
    public void Update()
    {
        DoCombatValueChangeAni();
        UpdateWeaponNext();
    }


    #region combatValueChangeAni

    /// <summary>
    /// Example: from 1000 to 1600 with 60 steps, delt is 10. After the first 0.1 s, one step runs
    /// every frame: 1010, 1020, and so on. The value is clamped so it cannot pass 1600 in either
    /// direction. When it reaches the target, delt and time reset and the shared playerScore is
    /// cleared.
    /// </summary>
    public void DoCombatValueChangeAni()
    {
        if (delt != 0)
        {
            time += Time.deltaTime;
            if (time < 0.1f)
            {
                return;
            }
            dataFrom = dataFrom + delt;
            if (delt > 0)
            {
                if (dataFrom > dataTo)
                {
                    dataFrom = dataTo;
                }
            }
            else
            {
                if (dataFrom < dataTo)
                {
                    dataFrom = dataTo;
                }
            }

            mCombatValue.text = ((int)dataFrom).ToString();
            if (dataFrom == dataTo)
            {
                delt = 0;
                time = 0;
                // 战力跳变动画播完之后，再设为0，让不同界面调用这个
                Singleton<sdUICharacter>.Instance.playerScore = 0;
            }
        }




    }

    /// <summary>
    /// 初始化战斗力数字动画
    /// </summary>
    /// <param name="from"></param>
    /// <param name="to"></param>
    public void InitCombatValueChangeAni(int from, int to)
    {

        // When from equals to, delt is set to 1 so the animation still runs once. The first step
        // overshoots, is clamped to the target, and ends the animation with the text set.
        dataFrom = from;
        dataTo = to;
        delt = (dataTo - dataFrom) / FrameCount;
        if (delt == 0)
        {
            delt = 1;
        }


    }

    #endregion



    #region upgradeWeapon

    /// <summary> 武器碎片 </summary>
    public void InitWeaponData(bool pIsShow, int suitIndex = -1)
    {
        // The false call only caches the suit index and the current weapon's template id. The true
        // call also fires the upgrade button's guide and redraws the weapon block.
        weaponSuitIndex = suitIndex;
        weaponSuitId = Singleton<WeaponTemplateManager>.Instance.CurWeaponIndex;
        curWeaponTID = Singleton<WeaponTemplateManager>.Instance.GetWeaponItemTempIdByIndex(weaponSuitId);
        HowinLog.Log("武器", suitIndex, curWeaponTID);

        if (!pIsShow) return;

        //判断是否为指引
        LTGuideTrigger guideTrigger = weaponUpgradeBtn.GetComponent<LTGuideTrigger>();
        if (guideTrigger != null)
        {
            LTRookieGuideManager.Instance.ShowGuideByManualControl(guideTrigger);
        }

        SetWeaponInfo();
    }
    /// <summary>
    /// 购买武器
    /// </summary>
    public bool NoWeaponBuyRole(int index)
    {
        // Returns true, after opening a purchase panel, when the suit exists but is not bought.
        // The one item id 2004 opens the VIP panel; other suits open the single item panel. It
        // returns false when the index has no suit data or the suit is bought, so the caller can
        // go on.
        SuitSimpleData suitData = LTRoleSuitManager.Instance.GetSuitData(index);
        if (suitData == null)
            return false;

        if (!LTRoleSuitManager.Instance.IsBuyCurSuit(suitData.suitID))
        {
            int itemID = PayIDCustom.SuitIDToTID(suitData.suitID);
           

            //是否为vip套装
            if (itemID == 2004)
            {
                //弹出vip界面
                Singleton<sdUICharacter>.Instance.ShowLTVipUI();
                return true;
            }
            else
            {
                //弹出普通套装购买界面
                var data = new ItemPushData();
                data.mUserData = suitData.Index;
                data.mType = DisplayItemType.RoleSuit;
                Singleton<sdUICharacter>.Instance.ShowLTSingleItemPushUI(data);
            }
            return true;
        }
        return false;


    }
    /// <summary>
    /// Once payment succeeds, the weapon is added to the bag, equipped, and the weapon block is
    /// redrawn. ulong.MaxValue means no item with that template was found, so equipping is skipped.
    /// The display panel is shown in both cases.
    /// </summary>
    public void OnBuyWeaponBtnClick()
    {
        LPayLogicExten.dealBuy(null, PayIDCustom.WeaponTIDtoItemID(curWeaponTID), 1, true, (result, paramInt1, paramInt2) =>
       {
           if (result.code == PayResultCode.ACCEPT_OK)
           {
               sdItemMsg.msg_SCID_ROLE_BAG_SINGLE_ENTER_NTF_Offline(0, curWeaponTID, 1);

               ulong mUID = Singleton<sdGameItemMgr>.Instance.getItemUIDByTID(curWeaponTID);
               if (mUID != ulong.MaxValue)
               {
                   sdItemMsg.notifyEquipItem(mUID.ToString(),1);
                   RefreshWeaponUI();
               }

               DisPlayItemData mData = new DisPlayItemData();
               mData.mPetTemplateID = curWeaponTID;
               mData.mType = DisplayItemType.WEAPON;
               Singleton<sdUICharacter>.Instance.ShowLTItemDisplayUI(mData);
           }
       });
    }
    /// <summary>
    /// Rebuilds the whole weapon block from curWeaponTID; it is used after buying, awakening and
    /// upgrading.
    /// </summary>
    public void RefreshWeaponUI()
    {
        SetWeaponInfo();
    }
    /// <summary>
    /// A weapon with no awakening formula is treated as fully awakened, shown as 5 stars. Otherwise
    /// AwakeLv stars are lit, and the formula's P1.ItemID product becomes the preview weapon.
    /// </summary>
    private void SetWeaponInfo()
    {
        int awakeLevel = 0;
        bool mMax = false;
        var formula = sdConfDataMgr.Instance().GetFormula(curWeaponTID.ToString());
        if (formula == null)
        {
            awakeLevel = 5;
            mMax = true;
        }
        else
        {
            awakeLevel = int.Parse(formula["AwakeLv"] as string);

        }

        // 觉醒等级
        Transform star = getPanelObject("AwakeLvStar");
        // The first awakeLevel of five stars are turned on; for example, 2 lights stars 0 and 1.
        // AwakeLvStar needs at least five children.
        for (int i = 0; i < 5; i++)
        {
            star.GetChild(i).gameObject.SetActive(i < awakeLevel);
        }

        var weaponItemData = sdConfDataMgr.Instance().GetItemById(curWeaponTID.ToString());
        int weaponUpgradeLevel = WeaponSharedLvEquipManager.curUpgradeLv;
        // 升级等级 
        ItemAttrTxt_2.text = weaponUpgradeLevel  + "级";
        // 升级后面，语言文本
        WeaponAtkText.text = "攻击力" + WeaponSharedLvEquipManager.getCurWeaponFullAtk(curWeaponTID);       
        weaponName.text = weaponItemData["ShowName"].ToString();
        weaponName.transform.localScale = Vector3.one;

        // Both model parents are emptied before new models load, so each parent never holds more
        // than one model.
        DestroyChild(mWeaponModelParent);
        DestroyChild(weaponModelNextParent);
        MaxLvTip.SetActive(mMax);
        AwakeButton.gameObject.SetActive(!mMax);
        OnekeyAwakeButton.gameObject.SetActive(!mMax);

        InitWeaponNext(mMax ? -1 : int.Parse(formula["P1.ItemID"].ToString()));
        if (weaponAnim != null)
        {
            weaponAnim.enabled = !mMax;
            if (mMax)
            {
                weaponGroup.localScale = Vector3.one;
            }
        }
        WeaponMaxHide.SetActive(!mMax);
        if (!mMax)
        {
            // The awakening price is looked up at the weapon's next level; the one-key price is
            // looked up at level 1 with QUICK_UPGRADE. These match the values passed to
            // dealUpgrade and dealQuickUpgrade.
            var item = LPaymentConfigManager.GetPayConfigItem(PayIDCustom.WeaponTIDtoItemID(curWeaponTID), PayIDCustom.WeaponTIDtoItemLevel(curWeaponTID) + 1, DealPayReason.AUTO);
            AwakeButton.RefreshBtn(item);
            item = LPaymentConfigManager.GetPayConfigItem(PayIDCustom.WeaponTIDtoItemID(curWeaponTID), 1, DealPayReason.QUICK_UPGRADE);
            OnekeyAwakeButton.RefreshBtn(item);
        }

        // Shared upgrade level and awakening are separate. This branch depends only on the shared
        // level: at max, the material slots and buttons are hidden and the description is shown
        // instead.
        if (WeaponSharedLvEquipManager.isMaxLv())
        {
            for (int i = 0; i < mShowNeedItemInfos.Count; i++)
            {
                mShowNeedItemInfos[i].gameObject.SetActive(false);
            }
            SetMaxLevelPos(weaponMaxPos);
            weaponUpgradeBtns.SetActive(false);
            weaponMaxDes.gameObject.SetActive(true);
            weaponMaxDes.text = weaponItemData["Description"].ToString() ;
            if (curWeaponTID != 0)
            {
                ItemAttrTxt_1.gameObject.SetActive(false);
                LoadWeaponModel(curWeaponTID, mWeaponModelParent);
            }
        }
        else
        {
            SetWeaponNoMaxInfo();
        }


    }
    /// <summary>
    /// 不是满级
    /// </summary>
    private void SetWeaponNoMaxInfo()
    {
        // Material slot i shows entry i of weaponUpgradeData, so the list must have at least as
        // many entries as there are slots. Only slots 0 and 1 have a fill line. If either lacks
        // materials, the normal button is swapped for the paid one-key button.
        mweapomMaxLevelHint.SetActive(false);
        weaponUpgradeBtns.SetActive(true);
        getPanelObject("onekeyWeaponUpgradeBtn").gameObject.SetActive(!isCanFreeMergeWeapon);
        getPanelObject("onekeyWeaponUpgradeBtn_Free").gameObject.SetActive(isCanFreeMergeWeapon);
        weaponMaxDes.gameObject.SetActive(false);
        if (!isCanFreeMergeWeapon)
        {
            var payBtn = getPanelObject("onekeyWeaponUpgradeBtn").GetComponent<PayBtnCmpt>();
            var item = LPaymentConfigManager.GetPayConfigItem(5005, WeaponSharedLvEquipManager.curUpgradeLv + 1, DealPayReason.AUTO);
            if (payBtn != null)
                payBtn.RefreshBtn(item);
        }
        if (curWeaponTID != 0)
        {
            weaponUpgradeData = WeaponSharedLvEquipManager.getEquipItemByWeapon(curWeaponTID).NeedItemData;
            ItemAttrTxt_1.gameObject.SetActive(true);
            ItemAttrTxt_1.text = "升级后攻击力 +" + WeaponSharedLvEquipManager.getNextLvAddAtk(curWeaponTID);

            LoadWeaponModel(curWeaponTID, mWeaponModelParent);

            // 材料不足判断
            bool isCanMerge = true;
            if (mShowNeedItemInfos != null && mShowNeedItemInfos.Count > 0)
            {
                for (int i = 0; i < mShowNeedItemInfos.Count; i++)
                {
                    var item = weaponUpgradeData[i];
                    HowinLog.Log("材料", i, item.ItemtTID, item.ItemCount);
                    mShowNeedItemInfos[i].gameObject.SetActive(true);
                    mShowNeedItemInfos[i].RefreshNeedItem(item.ItemtTID, -1, item.ItemCount);

                    if (i == 0)
                    {
                        if (mShowNeedItemInfos[i].IsCanMerge)
                        {
                            needItemFirstLine.gameObject.SetActive(true);
                            DoFirstNeedItemAni();
                        }
                        else
                        {
                            isCanMerge = false;
                            needItemFirstLine.gameObject.SetActive(false);
                        }
                    }
                    if (i == 1)
                    {
                        if (mShowNeedItemInfos[i].IsCanMerge)
                        {
                            needItemSecondLine.gameObject.SetActive(true);
                            DosecondNeedItemAni();
                        }
                        else
                        {
                            isCanMerge = false;
                            needItemSecondLine.gameObject.SetActive(false);
                        }
                    }
                }

            }


            weaponUpgradeBtn.SetActive(isCanMerge);
            weaponOnekeyUpgradeBtn.SetActive(!isCanMerge);
        }
    }

    /// <summary>
    /// nextWeaponTid is the awakening product shown in the preview, or not positive when there is
    /// none. weaponNextTime counts down from WEAPON_NEXT_TIME_MAX seconds between swaps.
    /// </summary>
    int nextWeaponTid;
    float weaponNextTime;
    float WEAPON_NEXT_TIME_MAX = 4f;
    /// <summary>
    /// Always starts with the current weapon visible. A non-positive id leaves the preview off, so
    /// UpdateWeaponNext stays idle.
    /// </summary>
    private void InitWeaponNext(int nextWeaponTid)
    {
        weaponGroup.gameObject.SetActive(true);
        weaponGroupNext.gameObject.SetActive(false);
        this.nextWeaponTid = nextWeaponTid;

        if (nextWeaponTid <= 0)
        {
            return;
        }

        var weaponItemData = sdConfDataMgr.Instance().GetItemById(nextWeaponTid.ToString());
        WeaponAtkNext.text = "攻击力" + WeaponSharedLvEquipManager.getCurWeaponFullAtk(nextWeaponTid);
        weaponNameNext.text = weaponItemData["ShowName"].ToString();

        weaponNextTime = WEAPON_NEXT_TIME_MAX;
    }

    /// <summary>
    /// While the weapon block is shown and a next weapon exists, it loads the preview model into an
    /// empty parent. Every 4 seconds it swaps which of the current and next groups is visible.
    /// </summary>
    private void UpdateWeaponNext()
    {

        if (mBlock != RoleAttrBlock.Weapon)
        {
            return;
        }

        if (nextWeaponTid <= 0)
        {
            return;
        }

        if (weaponModelNextParent.childCount == 0)
        {
            LoadWeaponModel(nextWeaponTid, weaponModelNextParent);
        }

        weaponNextTime -= Time.deltaTime;
        if (weaponNextTime > 0)
        {
            return;
        }

        weaponNextTime = WEAPON_NEXT_TIME_MAX;

        weaponGroup.gameObject.SetActive(!weaponGroup.gameObject.activeSelf);
        weaponGroupNext.gameObject.SetActive(!weaponGroupNext.gameObject.activeSelf);
    }

    /// <summary>
    /// Awakening needs the suit bought first. It pays for the weapon's next awakening level, and
    /// WeaponAwake runs only on ACCEPT_OK.
    /// </summary>
    void OnWeaponAwakeButtonClicked()
    {
        if (NoWeaponBuyRole(weaponSuitIndex))
            return;

        LPayLogicExten.dealUpgrade(null, PayIDCustom.WeaponTIDtoItemID(curWeaponTID), PayIDCustom.WeaponTIDtoItemLevel(curWeaponTID) + 1, (r, i1, i2) =>
        {
            if (r.code == PayResultCode.ACCEPT_OK)
            {
                WeaponAwake();
            }
        });
    }

    /// <summary>
    /// Same as OnWeaponAwakeButtonClicked, but with a quick upgrade that OnekeyWeaponAwake
    /// completes in a single merge.
    /// </summary>
    void OnOnekeyWeaponAwakeButtonClicked()
    {
        if (NoWeaponBuyRole(weaponSuitIndex))
            return;
        
        LPayLogicExten.dealQuickUpgrade(null, PayIDCustom.WeaponTIDtoItemID(curWeaponTID), 1, (r, i1, i2) =>
        {
            if (r.code == PayResultCode.ACCEPT_OK)
            {
                OnekeyWeaponAwake();
            }
        });
    }

    /// <summary>
    /// Attack before and after comes from the config's AtkDmgMax. For example, 120 to 150 shows
    /// "攻击力 +30" 0.8 s after the level message. The product then becomes curWeaponTID before the
    /// redraw.
    /// </summary>
    public void WeaponAwake()
    {
        int preAtk = int.Parse(sdConfDataMgr.Instance().GetItemById(curWeaponTID.ToString())["AtkDmgMax"].ToString());
        int mergeTid = LTRoleAttrMgr.Instance.GetMergeProductItemId(curWeaponTID);
        if (mergeTid != 0)
        {
            sdItemMsg.MergeEquipMent(curWeaponTID, mergeTid);
        }

        ulong mUID = Singleton<sdGameItemMgr>.Instance.getItemUIDByTID(mergeTid);
        if (mUID != ulong.MaxValue)
        {
            sdItemMsg.notifyEquipItem(mUID.ToString(), 1);
        }
        int newAtk = int.Parse(sdConfDataMgr.Instance().GetItemById(mergeTid.ToString())["AtkDmgMax"].ToString());

        Singleton<sdUICharacter>.Instance.ShowMsgLine("觉醒等级 +1");
        CoroutineHelper.StartYieldWaitSecondsCallback(0.8f, () =>
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine("攻击力 +" + (newAtk - preAtk));
        });

        curWeaponTID = mergeTid;
        RefreshWeaponUI();
        effectItemControl.Show("Effect/UI/WeaponUpgrade", weaponAwakeEffectParent);
    }

    /// <summary>
    /// Follows the merge chain to its end: if A gives B, B gives C and C gives nothing, it merges A
    /// straight into C. The message and attack gain are then shown as in WeaponAwake.
    /// </summary>
    public void OnekeyWeaponAwake()
    {
        int preAtk = int.Parse(sdConfDataMgr.Instance().GetItemById(curWeaponTID.ToString())["AtkDmgMax"].ToString());

        int mergeTid = LTRoleAttrMgr.Instance.GetMergeProductItemId(curWeaponTID);
        int canMergeTid = mergeTid;
        while (mergeTid != 0)
        {
            canMergeTid = mergeTid;
            mergeTid = LTRoleAttrMgr.Instance.GetMergeProductItemId(mergeTid);
        }

        sdItemMsg.MergeEquipMent(curWeaponTID, canMergeTid);
        ulong mUID = Singleton<sdGameItemMgr>.Instance.getItemUIDByTID(canMergeTid);
        if (mUID != ulong.MaxValue)
        {
            sdItemMsg.notifyEquipItem(mUID.ToString(), 1);
        }

        int newAtk = int.Parse(sdConfDataMgr.Instance().GetItemById(canMergeTid.ToString())["AtkDmgMax"].ToString());

        Singleton<sdUICharacter>.Instance.ShowMsgLine("觉醒已满级");
        CoroutineHelper.StartYieldWaitSecondsCallback(0.8f, () =>
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine("攻击力 +" + (newAtk - preAtk));
        });

        curWeaponTID = canMergeTid;
        RefreshWeaponUI();
        effectItemControl.Show("Effect/UI/WeaponUpgrade", weaponAwakeEffectParent);

    }

    #endregion

    /// <summary>
    /// SetAutoKill(false) keeps the finished tween alive, so it can be killed safely the next time
    /// this runs.
    /// </summary>
    Tween firstNeedItemAni;
    /// <summary>
    /// 武器材料条第一条，从0填充至1
    /// </summary>
    public void DoFirstNeedItemAni()
    {
        // Restarts the first material line's fill from 0 to 1 over one second. Any earlier fill
        // tween is killed first, so repeated refreshes do not stack.
        if (firstNeedItemAni != null)
        {
            firstNeedItemAni.Kill();
        }
        if (needItemFirstLine != null)
        {
            needItemFirstLine.fillAmount = 0;
            firstNeedItemAni = needItemFirstLine.DOFillAmount(1f, 1f).SetAutoKill(false);
        }
    }
    /// <summary>
    /// Same tween handling as firstNeedItemAni, for the second material line.
    /// </summary>
    Tween secondNeedItemAni;
    /// <summary>
    /// 武器材料条第二条，从0填充至1
    /// </summary>
    public void DosecondNeedItemAni()
    {
        // Same as DoFirstNeedItemAni, for the second material line.
        if (secondNeedItemAni != null)
        {
            secondNeedItemAni.Kill();
        }
        if (needItemSecondLine != null)
        {
            needItemSecondLine.fillAmount = 0;
            secondNeedItemAni = needItemSecondLine.DOFillAmount(1f, 1f).SetAutoKill(false);
        }
    }
    /// <summary>
    /// Kept as a field so a new upgrade can kill an unfinished one.
    /// </summary>
    Sequence mWeaponSeq;
    /// <summary>
    /// 武器升级
    /// </summary>
    void UpgradeWeapon()
    {
        // The materials fly to the attack text first. Items are consumed and the shared level
        // rises only when that sequence completes. The score change and redraw run only if the
        // panel instance still exists, and the mask is released at the end in either case.
        if (curWeaponTID != -1)
        {

            if (mWeaponSeq != null)
            {
                mWeaponSeq.Kill();
                mWeaponSeq = null;
            }

            //纠正相关升级动画，死重力推动得动画，
            mWeaponSeq = DOTween.Sequence();

            for (int i = 0; i < mShowNeedItemInfos.Count; i++)
            {
                mWeaponSeq.Join(mShowNeedItemInfos[i].DoMoveAni(getPanelObject("ItemAttrTxt_1").position));
            }

            mWeaponSeq.OnComplete(() =>
            {
                var consume = WeaponSharedLvEquipManager.getEquipItemByWeapon(curWeaponTID).NeedItemData;
                sdItemMsg.ConsumeItems(consume);
                WeaponSharedLvEquipManager.UpgradeSharedLv();

                if (RPGPanelBase<LTRoleAttrUI>.instance != null)
                {
                    nowCombatValue = sdConfDataMgr.Instance().NewPlayerScore();
                    InitCombatValueChangeAni(preCombatValue, nowCombatValue);
                    RefreshWeaponUI();
                }

                HideMask();
            });
            ShowMask();
            mWeaponSeq.Play();
        }
    }


    /// <summary>
    /// 一键武器升级
    /// </summary>
    void OnekeyUpgradeWeapon()
    {
        // The shared level is raised at once, and the score gain is measured around it. The dial
        // effect stays up for its particles' total time before the redraw callback runs.
        int from = sdConfDataMgr.Instance().NewPlayerScore();
        WeaponSharedLvEquipManager.UpgradeSharedLv();
        int to = sdConfDataMgr.Instance().NewPlayerScore();
        Singleton<sdUICharacter>.Instance.ShowMsgLine("能力值增加 " + (to - from));
        onekeyUpgrdeEffect.SetActive(true);
        float time = ToolsExtend.GetParticleTotalTime(onekeyUpgrdeEffect.transform);
        StartCoroutine(ShowEffect(onekeyUpgrdeEffect, time, RefreshWeaponUpgradeCallback));
    }
    /// <summary>
    /// 武器强化成功之后，显示效果和回调方法
    /// </summary>
    public void RefreshWeaponUpgradeCallback()
    {

        // Redraws the weapon block, then plays the attack text's scale animation if it has one.
        RefreshWeaponUI();

        LtScaleAni scaleAni = getPanelObject<LtScaleAni>("WeaponAtkText");
        if (scaleAni != null)
            scaleAni.DoAni();

    }

    /// <summary>
    /// Holds the mask for the given time, hides the effect, runs the optional callback, and then
    /// releases the mask.
    /// </summary>
    IEnumerator ShowEffect(GameObject effect, float time, CallBack_Void callback)
    {
        ShowMask();
        yield return new WaitForSeconds(time);
        effect.SetActive(false);
        if (callback != null)
        {
            callback();
        }
        HideMask();
    }

    /// <summary>
    /// The template id, effect path and target parent go through ResLoadParams, so
    /// OnLoadWeaponModel knows where to put the model when the load finishes.
    /// </summary>
    public void LoadWeaponModel(int weaponTid, Transform parentTrans)
    {
        var weaponItemData = sdConfDataMgr.Instance().GetItemById(weaponTid.ToString());
        string uri = weaponItemData["Filename"].ToString();
        string effectPath = weaponItemData["EffectPathWeaponUI"].ToString();


        ResLoadParams param = new ResLoadParams();
        param.info = uri;
        param.userdata0 = weaponTid.ToString();
        param.userdata1 = effectPath;
        param.userdata2 = parentTrans;
        Singleton<ResourceMgr>.Instance.LoadModel(uri, OnLoadWeaponModel, param);
    }

    /// <summary>
    /// Instantiates the loaded model under the requested parent on the UI layer and adds its effect
    /// when a path is set. The parent's depth is applied one frame later.
    /// </summary>
    public void OnLoadWeaponModel(ResLoadParams param, GameObject obj)
    {
        if (obj != null)
        {
            GameObject weaponModel = GameObject.Instantiate(obj);
            Transform parentTrans = (Transform)param.userdata2;
            HowinMonoUtil.ResetLocal(weaponModel.transform, parentTrans);
            HowinMonoUtil.SetLayer(weaponModel, LayerMask.NameToLayer("UI"));
            //特效

            if (!String.IsNullOrEmpty(param.userdata1 as string) && weaponModel != null)
            {
                LoadWeaponEffect(param.userdata1 as string, weaponModel);
            }

            UIDepth depth = parentTrans.GetComponent<UIDepth>();
            if (depth != null)
            {
                CoroutineHelper.StartYieldWaitFramesCallback(1, () =>
                    {
                        depth.setDepth();
                    });
            }
        }
    }

    /// <summary>
    /// The effect is attached to the model's first child, so the model needs at least one child.
    /// Its UIDepth is set to non-UI with order 21.
    /// </summary>
    public void LoadWeaponEffect(string path, GameObject effectParent)
    {
        GameObject effect = Singleton<ResourceMgr>.Instance.LoadEffect(path);
        GameObject effectInstance = GameObject.Instantiate(effect);
        effectInstance.transform.SetParent(effectParent.transform.GetChild(0));
        effectInstance.transform.localPosition = Vector3.zero;
        effectInstance.transform.localScale = Vector3.one;
        effectInstance.transform.localEulerAngles = Vector3.zero;
        UIDepth depth = effectInstance.AddComponent<UIDepth>();
        depth.isUI = false;
        depth.order = 21;
        HowinMonoUtil.SetLayer(effectInstance, LayerMask.NameToLayer("UI"));
    }

    /// <summary>
    /// Goes from last child to first so indexes stay valid while destroying. It does nothing for a
    /// null parent or one with no children.
    /// </summary>
    void DestroyChild(Transform tr)
    {
        if (tr == null)
        {
            return;
        }

        if (tr.childCount == 0)
        {
            return;
        }

        for (int i = tr.childCount - 1; i >= 0; i--)
        {
            GameObject.Destroy(tr.GetChild(i).gameObject);
        }
    }

    #region SkillBlockSubUI
    /// <summary> 初始化武器碎片技能显示界面 </summary>
    public void InitSkillData(bool pIsShow, int SuitIndex = -1)
    {
        // The false call caches the skill items once and prices the one-key button at 10, then
        // returns. The true call resolves the suit: -1 means the current suit, and suit 0 uses the
        // fixed template 1011001. It then gives each item one skill id, so at least as many ids as
        // items are needed.
        if (!pIsShow)
        {
            if (weaponSkillItem.Count == 0)
            {
                AttrUIWeaponSkillItem[] itemList = GetComponentsInChildren<AttrUIWeaponSkillItem>();
                weaponSkillItem = new List<AttrUIWeaponSkillItem>(itemList);
            }
            var type = SkillBtnType.ShortWeapon;

            var payBtn = weaponSkillOnekey.GetComponent<PayBtnCmpt>();
            var item = LPaymentConfigManager.GetPayConfigItem(PayIDCustom.QuickSkillTypeToTID((int)type), 10, DealPayReason.QUICK_UPGRADE);
            if (payBtn != null)
                payBtn.RefreshBtn(item);
            return;
        }
        LTGuideTrigger guideTrigger = skillBlock.GetComponentInChildren<LTGuideTrigger>();
        if (guideTrigger != null)
        {
            LTRookieGuideManager.Instance.ShowGuideByManualControl(guideTrigger);
        }
        if (SuitIndex == -1)
        {
            SuitIndex = LTRoleSuitManager.Instance.CurRoleSuitIndex;
        }

        int weaponTid = SuitIndex == 0 ? 1011001 : LTRoleSuitManager.Instance.GetSuitData(SuitIndex).relevantWeaponID;
        if (weaponTid != -1)
        {
            mSkillIds = Singleton<sdGameSkillMgr>.Instance.getSkillUIOrder_WithWeaponItemTID(weaponTid);
        }

        if (mSkillIds != null)
        {
            for (int i = 0; i < weaponSkillItem.Count; i++)
            {
                weaponSkillItem[i].RefreshInfo(mSkillIds[i], SkillBtnType.ShortWeapon, SuitIndex);
            }
        }
        RefreshOnekeySkillArea(SuitIndex);
        RefreshSkillOnekeyBtn();

    }

    /// <summary>
    /// Sets the title from the suit name and copies each skill icon into the matching CopySkillList
    /// image. This needs one image per skill item.
    /// </summary>
    void RefreshOnekeySkillArea(int SuitIndex)
    {
        getPanelObject<Text>("Skill_NameTitle").text = LTRoleSuitManager.Instance.getSuitNameBySuitIndex(SuitIndex) + "技能";
        for (int i = 0; i < weaponSkillItem.Count; i++)
        {
            getPanelObject<Image>("CopySkillList" + i).sprite = weaponSkillItem[i].skillIcon.sprite;
        }
    }

    /// <summary>
    /// If every skill is at max, the shared hint moves to the skill anchor and the one-key button
    /// is hidden; otherwise the hint stays off.
    /// </summary>
    public void RefreshSkillOnekeyBtn()
    {
        var type = SkillBtnType.ShortWeapon;

        mweapomMaxLevelHint.SetActive(false);
        if (IsSkillAllMaxLevel(type))
        {
            SetMaxLevelPos(skillMaxPos);
            weaponSkillOnekey.gameObject.SetActive(false);
        }
        else
        {
            mweapomMaxLevelHint.SetActive(false);
            weaponSkillOnekey.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Replaces any model under the skill weapon parent with the loaded one on the UI layer. Depth
    /// is applied right away, unlike OnLoadWeaponModel, which waits a frame.
    /// </summary>
    public void OnLoadSkillUIWeapopnModel(ResLoadParams param, GameObject obj)
    {
        if (obj != null)
        {
            DestroyChild(skillWeaponModelParent);
            GameObject weaponModel = GameObject.Instantiate(obj);
            weaponModel.transform.SetParent(skillWeaponModelParent);
            weaponModel.transform.localPosition = Vector3.zero;
            HowinMonoUtil.SetLayer(weaponModel, LayerMask.NameToLayer("UI"));

            UIDepth depth = skillWeaponModelParent.GetComponent<UIDepth>();
            if (depth != null)
            {
                depth.setDepth();
            }
        }
    }

    /// <summary>
    /// Upgrades each skill until it reports max. ForceSkillUpgrade must eventually set isMax, or
    /// this loop does not end.
    /// </summary>
    public void OnShortWeaponSkillOnekeyUpgrade()
    {
        for (int i = 0; i < weaponSkillItem.Count; i++)
        {
            while (!weaponSkillItem[i].isMax)
            {
                weaponSkillItem[i].ForceSkillUpgrade();
            }
        }

    }

    /// <summary>
    /// Returns true when no skill item is below max, which includes an empty list.
    /// </summary>
    public bool IsSkillAllMaxLevel(SkillBtnType pType)
    {
        bool state = true;
        for (int i = 0; i < weaponSkillItem.Count; i++)
        {
            if (!weaponSkillItem[i].isMax)
            {
                state = false;
                break;
            }
        }

        return state;
    }
    #endregion

    /// <summary>
    /// Set by IsCanAdvencedEquip when an advance is not possible. They hold the first slot missing
    /// its item and the first Valid slot, or -1 if there is none.
    /// </summary>
    private int lackEquiItemIndex = -1;
    private int validEquipItemIndex = -1;
    /// <summary> 判断装备进阶条件 </summary>
    public bool IsCanAdvencedEquip(bool isShowMsg = false)
    {
        // An advance is possible only below the last level and when every slot is Active and none
        // is Advance_1. Otherwise the first Invalid and first Valid slots are recorded for
        // OnEquipAdvancedBtnClick.
        lackEquiItemIndex = -1;
        validEquipItemIndex = -1;
        if (IsLastEquipItem())
        {
            if (isShowMsg)
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine("已满级", Color.yellow);
            }
            return false;
        }
        bool state = true;
        for (int i = 0; i < equipItemList.Count; i++)
        {
            LTEquipItemBtn eBtn = equipItemList[i];
            if (eBtn.mEA == EquipAdvanced.Advance_1
              || eBtn.mBtnState != EquipBtnState.Active)
            {
                state = false;
                break;
            }
        }

        if (state == false)
        {
            for (int i = 0; i < equipItemList.Count; i++)
            {
                LTEquipItemBtn eBtn = equipItemList[i];
                if (eBtn.mBtnState == EquipBtnState.Invalid
                   )
                {
                    lackEquiItemIndex = i;
                    break;
                }
            }
            for (int i = 0; i < equipItemList.Count; i++)
            {
                LTEquipItemBtn eBtn = equipItemList[i];
                if (eBtn.mBtnState == EquipBtnState.Valid)
                {
                    validEquipItemIndex = i;
                    break;
                }
            }
        }
        return state;
    }

    public void DoAni(RotateState pState)
    {
    }

    Vector3 weaponInfosPrePos = new Vector3(-50, -50, 0);
    Vector3 weaponInfosDesPos = new Vector3(272, -50, 0);
    float moveTime = 0.2f;

    public void SkillInfoFadeOutAni(float duration)
    {
        if (skillInfosCanvasGroup != null)
        {
            skillInfosCanvasGroup.alpha = 1;
        }
        skillInfosCanvasGroup.DOFade(0f, duration);
    }

    /// <summary>
    /// 点击激活时，隐藏技能信息，只用于这点
    /// </summary>
    public void HideWeaponSkillInfos()
    {
        if (skillInfosCanvasGroup != null)
        {
            skillInfosCanvasGroup.alpha = 0;
        }
    }


    /// <summary>
    /// Paired with HideMask around each multi-step sequence in this class.
    /// </summary>
    public void ShowMask()
    {
        ShowUIMask();
    }
    public void HideMask()
    {
        HideUIMask();
    }

    /// <summary>
    /// Opens the screen chosen in Refresh; an unknown value falls back to role select. The panel
    /// hides itself afterwards.
    /// </summary>
    public void OnUIBack()
    {
        switch (mBackUI)
        {
            case BackUI.selectroleUI:
                Singleton<sdUICharacter>.Instance.ShowLTSelectRoleUI(false);
                break;
            case BackUI.levelMapUI:
                Singleton<sdUICharacter>.Instance.ShowLTLevelMapUI();
                break;
            default:
                Singleton<sdUICharacter>.Instance.ShowLTSelectRoleUI(false);
                break;

        }
        Singleton<sdUICharacter>.Instance.HideLTRoleAttrUI();
    }

    /// <summary>
    /// Rebuilds whichever block is visible with default suit arguments. The material list is
    /// refreshed only if it is open.
    /// </summary>
    public void RefreshInfoAfterSweep()
    {
        switch (mBlock)
        {
            case RoleAttrBlock.Equip:

                InitEquipData(true);
                break;
            case RoleAttrBlock.Skill:

                InitSkillData(true);
                break;
            case RoleAttrBlock.Weapon:

                InitWeaponData(true);
                break;
        }

        if (mUIInstance.gameObject.activeInHierarchy)
        {
            mUIInstance.RefreshPreInfo();
        }

    }

    [Obsolete("这部分成了收费功能，app里面消息过于多冗余，移除，取消免费进阶引导,隐藏掉一键按钮")]
    public bool isCanFreeMergeEquip
    {
        get {
            return false;
        }
        set
        {
            LPlayerUtils.Save("isCanFreeMergeEquip", value ? 0 : 1);
        }
    }
    [Obsolete("这部分成了收费功能，app里面消息过于多冗余，移除，取消免费进阶引导,隐藏掉一键按钮")]
    public bool isCanFreeMergeWeapon
    {
        get {
            return false;
        }
        set
        {
            LPlayerUtils.Save("isCanFreeMergeWeapon", value ? 0 : 1);
        }
    }
}
