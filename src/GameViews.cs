/*
 * Answers the engine's resource loads with object trees built in code. Load tries its fixed paths
 * first, then the atlas paths that AtlasSprites knows, then any Model/ or Effect/ path, and
 * returns null for the rest. Every call builds a new tree from nothing, so two loads of one path
 * give two unrelated objects, and no state is kept between calls. The helpers nest by composition:
 * Node makes and parents a GameObject, Add and Btn put components on it, and PayBtn, Guide and
 * LogClicks fit out a button for the scripts that read its fields.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's prefabs and atlases, in their plainest form: code that builds each object tree with
/// the names, components and fields that the scripts look up. The host hands Load to the engine's
/// Resources. Art is not here: a sprite, model or effect is a blank object of its name.
/// </summary>
public static class GameViews
{
    /// <summary>
    /// The sprite names of an atlas, null for a path that is no atlas.
    /// </summary>
    private static string[] AtlasSprites(string path)
    {
        // A case label must be a constant, so UIManagerExten.IconAtlas is a const string; a path
        // that matches no case falls through to null.
        switch (path)
        {
            case "PanelAtlas/LeveMapAtlas":
                return new[] { "levelmap_huise", "levelmap_huangse" };
            case "PanelAtlas/CommonAtlas":
                return new[] { "Common_diamon", "Common_coin" };
            case "PanelAtlas/RoleAttrAtlas":
                // Six names, from "Equip_adv_Lv.0" to "Equip_adv_Lv.5".
                return Enumerable.Range(0, 6).Select(i => "Equip_adv_Lv." + i).ToArray();
            case UIManagerExten.IconAtlas:
                // The icon atlas holds one sprite per row of the skill and monsterskill tables,
                // named by each row's "icon" column, so every icon those rows name can be found;
                // two rows naming the same icon give two sprites of that name.
                return new[] { "skill", "monsterskill" }.SelectMany(t => sdConfDataMgr.LoadTable(t).Values.Cast<Hashtable>()).Select(r => (string)r["icon"]).ToArray();
        }
        return null;
    }

    /// <summary>
    /// Returns a GameObject for prefabs and atlases and a Material for the gray shader; Program
    /// instantiates the prefab roots it gets back.
    /// </summary>
    public static Object Load(string path)
    {
        switch (path)
        {
            case "UI/LTRoleAttrUI":
                return RoleAttrUI();
            case "UI/LTLevelMapUI":
                return LevelMapUI();
            case "UI/LTMsgBox":
                return MsgBox();
            case "GameInit":
                // AddComponent hands back the component, so .gameObject is read to return its
                // node; GameInit and MovePathDebug are bare roots that each carry one script.
                return Node(null, path).AddComponent<GameInitLoggerStep1>().gameObject;
            case "GameLevel":
                return GameLevel();
            case "ChannelButton":
                return ChannelButtonView();
            case "MovePathDebug":
                return Node(null, path).AddComponent<MovePathDebug>().gameObject;
            case "uishader/DefaultGray":
                return new Material { name = "DefaultGray" };
        }
        string[] sprites = AtlasSprites(path);
        if (sprites != null)
        {
            CustomSprites atlas = Node(null, path).AddComponent<CustomSprites>();
            // Each sprite has only a name, in the order that AtlasSprites lists them.
            atlas.sps = sprites.Select(n => new Sprite { name = n }).ToArray();
            return atlas.gameObject;
        }
        if (path.StartsWith("Model/") || path.StartsWith("Effect/"))
        {
            // The node takes the last path segment as its name, e.g. "Effect/ui/glow" gives
            // "glow"; the prefix itself holds a slash, so LastIndexOf never returns -1 here.
            GameObject model = Node(null, path.Substring(path.LastIndexOf('/') + 1));
            // A child named mesh carries the Renderer, as on the main character's avatar that
            // GameLevel builds.
            Node(model.transform, "mesh").AddComponent<Renderer>();
            return model;
        }
        return null;
    }

    private static GameObject Node(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        // With worldPositionStays false, the new node keeps its default local position, rotation
        // and scale under the parent; a null parent leaves it a scene root.
        go.transform.SetParent(parent, false);
        return go;
    }

    private static T Add<T>(Transform parent, string name) where T : Component
    {
        return Node(parent, name).AddComponent<T>();
    }

    private static Button Btn(Transform parent, string name)
    {
        Button btn = Add<Button>(parent, name);
        // Every button made here also carries an Image on its own node.
        btn.gameObject.AddComponent<Image>();
        return btn;
    }

    private static PayBtnCmpt PayBtn(Transform parent, string name, string rmbAddStr, string invalidStr)
    {
        // Builds the pay button's children under fixed names (PayIcon, PayCost, PayRmbCost,
        // PayDes, RedPoint) and wires each into the matching PayBtnCmpt field; only the two
        // strings differ between callers, while the claim text, price offset and price size are
        // the same for all.
        PayBtnCmpt pay = Btn(parent, name).gameObject.AddComponent<PayBtnCmpt>();
        pay.payTypeIcon = Add<Image>(pay.transform, "PayIcon");
        pay.payCost = Add<Text>(pay.transform, "PayCost");
        pay.payRmbCost = Add<Text>(pay.transform, "PayRmbCost");
        pay.payDes = Add<Text>(pay.transform, "PayDes");
        pay.redPoint = Node(pay.transform, "RedPoint");
        pay.rmbAddStr = rmbAddStr;
        pay.InvalidStr = invalidStr;
        pay.InvalidBtnText = "领取";
        pay.InvalidPricePos = new Vector3(0, -12, 0);
        pay.InvalidPriceSize = 18;
        return pay;
    }

    private static void Guide(GameObject go, int guideId, Button clickBtn)
    {
        // The trigger's guide info carries the guide id and the button the guide points at.
        LTGuideTrigger trigger = go.AddComponent<LTGuideTrigger>();
        trigger.mGuideInfo.mGuideId = guideId;
        trigger.mGuideInfo.mClickBtn = clickBtn;
    }

    private static void LogClicks(Button btn, string buttonName)
    {
        // Tags the button's clicks for logging under buttonName, such as "awake" or "upgrade".
        btn.gameObject.AddComponent<SendPageClickLogHandler>().ButtonName = buttonName;
    }

    private static GameObject MsgBox()
    {
        GameObject box = Node(null, "LTMsgBox");
        Add<Text>(box.transform, "MsgText");
        // The OK and Cancel buttons each hold a Text child named "Text", apart from the MsgText of
        // the box.
        Add<Text>(Btn(box.transform, "OkBtn").transform, "Text");
        Add<Text>(Btn(box.transform, "CancelBtn").transform, "Text");
        return box;
    }

    private static GameObject GameLevel()
    {
        // The level's mainChar field and the character's avatarNode field are assigned here, so
        // scripts reach the character and its animated avatar through fields.
        sdGameLevel level = Node(null, "GameLevel").AddComponent<sdGameLevel>();
        level.mainChar = Add<sdMainChar>(level.transform, "MainChar");
        level.mainChar.avatarNode = Add<Animation>(level.mainChar.transform, "Avatar").gameObject;
        Node(level.mainChar.avatarNode.transform, "mesh").AddComponent<Renderer>();
        return level.gameObject;
    }

    private static GameObject ChannelButtonView()
    {
        Button btn = Btn(null, "ChannelButton");
        ChannelButton channel = btn.gameObject.AddComponent<ChannelButton>();
        // The ChannelButton script points at the Button on its own node and has a single icon,
        // channel_360.
        channel.channelButton = btn;
        channel.ChannelIcons = new[] { new Sprite { name = "channel_360" } };
        return btn.gameObject;
    }

    /// <summary>
    /// The tiles of the first battle, levels 1 to 6.
    /// </summary>
    private static GameObject LevelMapUI()
    {
        GameObject map = Node(null, "LTLevelMapUI");
        // Tile i is named LevelItem{i}, with battle 11 and level index i, so LevelItem1 to
        // LevelItem6 cover levels 1 to 6.
        for (int i = 1; i <= 6; i++)
        {
            LTLevelItem tile = Btn(map.transform, "LevelItem" + i).gameObject.AddComponent<LTLevelItem>();
            tile.m_BattleID = 11;
            tile.m_LeveIndex = i;
            tile.LockGO = Node(tile.transform, "Lock");
            tile.UnLockGO = Node(tile.transform, "UnLock");
            // LevelBG, the boss icon and the three stars sit under UnLock, so switching UnLockGO
            // off hides them all while Lock shows.
            Node(tile.UnLockGO.transform, "LevelBG");
            tile.bossIcon = Add<Image>(tile.UnLockGO.transform, "BossIcon");
            tile.stars = Enumerable.Range(1, 3).Select(s => Add<Image>(tile.UnLockGO.transform, "Star" + s)).ToArray();
        }
        return map;
    }

    private static GameObject RoleAttrUI()
    {
        // Builds the role panel: a header with back button, combat value and three tabs, the item
        // and role sub-UIs, then the Equip, Skill and Weapon blocks, each under its own node.
        LTRoleAttrUI panel = Node(null, "LTRoleAttrUI").AddComponent<LTRoleAttrUI>();
        Transform root = panel.transform;
        panel.PanelID = 3;
        UIPanelData data = panel.gameObject.AddComponent<UIPanelData>();
        // keys and values are parallel lists: the curve at index 0 belongs to
        // skillUpgrdebinqiuAni, so both adds must stay in step.
        data.keys.Add("skillUpgrdebinqiuAni");
        data.values.Add(new AnimationCurve());
        Btn(root, "BackBtn");
        Add<NumberChageAniCpnt>(root, "CombatValue").gameObject.AddComponent<Text>();
        foreach (string tab in new[] { "Equip", "Skill", "Weapon" })
        {
            // Each tab is bound by name to a method of the panel, e.g. SkillTab to
            // OnSkillBlockBtnClick.
            Btn(root, tab + "Tab").onClick.AddPersistentListener(panel, "On" + tab + "BlockBtnClick");
        }
        Node(root, "weaponMaxLeveHit");
        string[] maxPos = { "equipMaxPos", "weaponMaxPos", "skillMaxPos" };
        for (int i = 0; i < maxPos.Length; i++)
        {
            RectTransform pos = (RectTransform)Node(root, maxPos[i]).transform;
            // The three max-level markers stack downward 40 units apart, at y -200, -240 and -280,
            // each 300 by 60.
            pos.anchoredPosition = new Vector2(0, -200 - 40 * i);
            pos.sizeDelta = new Vector2(300, 60);
        }
        EquiMergeSubUI merge = Add<EquiMergeSubUI>(root, "EquipMergeSubUI");
        merge.mItemName = Add<Text>(merge.transform, "MergeItemName");
        merge.mItemDes = Add<Text>(merge.transform, "MergeItemDes");
        Btn(merge.transform, "MergeUICloseBtn");
        Btn(merge.transform, "GoGetItemBtn");

        Transform sub = Node(root, "RoleAttrSubUI").transform;
        Btn(root, "roleAttrSubuiBtn");
        Btn(sub, "CloseRoleAttrSubUIBtn");
        Add<Image>(sub, "RoleLevelForeground");
        foreach (string text in new[] { "RoleLevel", "LevelExpText", "roleAttackValue", "roleDefenceValue", "roleHpValue", "rolebaojiValue" })
        {
            Add<Text>(sub, text);
        }

        Transform equip = Node(root, "EquipBlock").transform;
        Add<RawImage>(equip, "ShowRoleModel");
        Add<LoadModelCpnt>(equip, "RoleModelParent");
        string[] slots = { "Item_Helmet", "Item_Clothing", "Item_Ring", "Item_Cloak", "Item_Shoes" };
        for (int i = 0; i < slots.Length; i++)
        {
            // Slots get mEquiIndex 1 to 5 in the order of slots, from Item_Helmet to Item_Shoes,
            // and are laid out at x -200, -100, 0, 100 and 200 on y 150.
            LTEquipItemBtn slot = Btn(equip, slots[i]).gameObject.AddComponent<LTEquipItemBtn>();
            slot.mEquiIndex = i + 1;
            slot.transform.localPosition = new Vector3(-200 + 100 * i, 150, 0);
            slot.mItemName = Add<Text>(slot.transform, "Name");
            slot.mState = Add<Text>(slot.transform, "State");
        }
        // Guide 10301 sits on the cloak slot and points at that slot's own button.
        Guide(equip.Find("Item_Cloak").gameObject, 10301, equip.Find("Item_Cloak").GetComponent<Button>());
        Add<Image>(equip, "EquipLevelIcon");
        Add<Image>(equip, "AdvLevelIcon").gameObject.AddComponent<LtScaleAni>();
        Add<Text>(equip, "roleAdvDes").gameObject.AddComponent<LtScaleAni>();
        Add<Text>(equip, "ExcitationDes");
        Node(equip, "AdvancedEffect");
        Node(equip, "EquipAdvModelEffet");
        Transform advBtns = Node(equip, "EquipAdvBtns").transform;
        // Equip_Advanced breathes through BtnBreathAni, and the one-key advance comes in a paid
        // and a free form side by side.
        Btn(advBtns, "Equip_Advanced").gameObject.AddComponent<BtnBreathAni>();
        PayBtn(advBtns, "EquipOnekeyAdv", "/一键进阶", "一键进阶");
        Btn(advBtns, "EquipOnekeyAdv_Free");

        Transform skill = Node(root, "SkillBlock").transform;
        Node(skill, "SkillInfo").AddComponent<CanvasGroup>();
        PayBtn(skill, "OneKeyBtn", "/一键满级", "一键满级");
        Node(skill, "skill_weaponModel");
        Add<Text>(skill, "Skill_NameTitle");
        for (int i = 0; i < 3; i++)
        {
            // The three items go into panel.weaponSkillItem in order, so index i of that list is
            // SkillItem{i}, with a CopySkillList{i} image beside each in the block.
            AttrUIWeaponSkillItem item = Add<AttrUIWeaponSkillItem>(skill, "SkillItem" + i);
            item.skillIcon = Add<Image>(item.transform, "Icon");
            item.skillName = Add<Text>(item.transform, "Name");
            item.skillLevel = Add<Text>(item.transform, "Level");
            panel.weaponSkillItem.Add(item);
            Add<Image>(skill, "CopySkillList" + i);
        }

        Transform weapon = Node(root, "WeaponBlock").transform;
        weapon.gameObject.AddComponent<SecondaryPanelLogPage_Weapon>();
        Node(weapon, "weaponAwakeEffectParent");
        Transform group = Node(weapon, "WeaponGroupCurr").transform;
        group.gameObject.AddComponent<Animation>();
        Add<UIDepth>(group, "WeaponModel");
        Add<Text>(group, "WeaponName");
        Add<Text>(group, "WeaponAtkText").gameObject.AddComponent<LtScaleAni>();
        Transform next = Node(weapon, "WeaponGroupNext").transform;
        Add<UIDepth>(next, "WeaponModelNext");
        Add<Text>(next, "WeaponNameNext");
        Add<Text>(next, "WeaponAtkNext");
        Transform stars = Node(weapon, "AwakeLvStar").transform;
        for (int i = 1; i <= 5; i++)
        {
            Add<Image>(stars, "Star" + i);
        }
        Add<Text>(weapon, "ItemAttrTxt_1").transform.localPosition = new Vector3(0, 80, 0);
        Add<Text>(weapon, "ItemAttrTxt_2");
        Node(weapon, "MaxLvTip");
        // The awake button has an empty rmbAddStr and logs its clicks as "awake"; the buy button
        // logs as "buyWeapon".
        LogClicks(PayBtn(weapon, "AwakeButton", "", "觉醒").GetComponent<Button>(), "awake");
        PayBtn(weapon, "OnekeyAwakeButton", "/一键觉醒", "一键觉醒");
        LogClicks(Btn(weapon, "BuyWeaponBtn"), "buyWeapon");
        Node(weapon, "WeaponMaxHide");
        Transform needs = Node(weapon, "needItems").transform;
        for (int i = 1; i <= 2; i++)
        {
            // The two needed-item slots sit at x -120 and 120 on y -60, each with Name and Count
            // texts.
            LTShowNeedItemInfo need = Btn(needs, "WeaponResItem" + i).gameObject.AddComponent<LTShowNeedItemInfo>();
            need.transform.localPosition = new Vector3(-120 + 240 * (i - 1), -60, 0);
            need.mItemName = Add<Text>(need.transform, "Name");
            need.mCount = Add<Text>(need.transform, "Count");
        }
        Add<Image>(weapon, "firstLine");
        Add<Image>(weapon, "secondLine");
        Transform upgradeBtns = Node(weapon, "weaponUPgradeBtns").transform;
        Button upgrade = Btn(upgradeBtns, "weaponUpgradeBtn");
        // Guide 10401 points at the upgrade button itself, which also logs its clicks as
        // "upgrade".
        Guide(upgrade.gameObject, 10401, upgrade);
        LogClicks(upgrade, "upgrade");
        PayBtn(upgradeBtns, "onekeyWeaponUpgradeBtn", "/一键升级", "一键升级");
        Btn(upgradeBtns, "onekeyWeaponUpgradeBtn_Free");
        Add<Text>(weapon, "WeaponDes");
        Node(weapon, "upgradeEffect_binqiu");
        Node(weapon, "upgradeEffect_Fx_glow_click");
        // Zhuanpan is a particle system whose duration is set to 1.5 seconds.
        Add<ParticleSystem>(weapon, "Zhuanpan").duration = 1.5f;
        return panel.gameObject;
    }
}
