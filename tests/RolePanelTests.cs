/*
 * Drives the role attribute panel end to end through the GameTest helpers: opening it on a block,
 * clicking named objects, advancing frames, and reading texts, logs and item counts. Paid actions
 * log a failed SDK pay until LPayLogicManager.AnswerPaidInTest(true) is called, after which the
 * same click completes. Player state lives in PlayerPrefs keys and singleton managers. Tests
 * change that state and then click the tab or button that makes the panel show it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RolePanelTests : GameTest
{
    [Fact]
    public void PanelOpensOnABlockSwitchesTabsAndGoesBack()
    {
        OpenRolePanel(RoleAttrBlock.Skill);
        Assert.True(Find("SkillBlock").activeSelf);
        Assert.False(Find("EquipBlock").activeSelf);
        // The combat label is compared with the score the config manager computes, not with a
        // fixed number.
        Assert.Equal(sdConfDataMgr.Instance().NewPlayerScore().ToString(), TextOf("CombatValue"));
        Click("WeaponTab");
        Assert.True(Find("WeaponBlock").activeSelf);
        Assert.False(Find("SkillBlock").activeSelf);
        Click("EquipTab");
        Assert.True(Find("EquipBlock").activeSelf);

        // 150 experience is expected to give level 2 with 50 of 200 toward the next level, so the
        // bar fill is 50 / 200 = 0.25. The pref is set before the click that refreshes the sub-UI.
        PlayerPrefs.SetInt("RoleExp", 150);
        Click("roleAttrSubuiBtn");
        Assert.Equal("2", TextOf("RoleLevel"));
        Assert.Equal("50 / 200", TextOf("LevelExpText"));
        Assert.Equal(0.25f, Find("RoleLevelForeground").GetComponent<Image>().fillAmount);
        Assert.Equal(LTRoleAttrMgr.Instance.GetRoleAttr("AtkDmgMin") + " ~ " + LTRoleAttrMgr.Instance.GetRoleAttr("AtkDmgMax"), TextOf("roleAttackValue"));
        // 4500 experience counts as the top level, so the full-level text replaces the fraction.
        PlayerPrefs.SetInt("RoleExp", 4500);
        Click("roleAttrSubuiBtn");
        Assert.Equal("满级", TextOf("LevelExpText"));
        Click("CloseRoleAttrSubUIBtn");
        Assert.False(Find("RoleAttrSubUI").activeSelf);

        // Back is checked through the log line that opens role selection, and this panel is then
        // hidden.
        Click("BackBtn");
        Assert.True(Logged("[UI] open LTSelectRoleUI"));
        Assert.False(Find("LTRoleAttrUI").activeSelf);
    }

    [Fact]
    public void FiveEquipsPutInAdvanceTheRole()
    {
        // Only the first four equipment ids are given. 10005 is held back so that the first
        // advance click can only place what is owned.
        int[] items = { 10001, 10002, 10003, 10004, 10005 };
        foreach (int id in items.Take(4))
        {
            Give(id, 1);
        }
        OpenRolePanel(RoleAttrBlock.Equip);
        Assert.Equal("可放入", TextOf("Item_Helmet/State"));
        Assert.Equal("缺少", TextOf("Item_Shoes/State"));
        // With one piece missing, the click only places owned pieces, the advance level stays 0
        // and the merge text reports owning 0.
        Click("Equip_Advanced");
        Assert.Equal("已放入", TextOf("Item_Helmet/State"));
        Assert.Equal("进阶所需，拥有 0", TextOf("MergeItemDes"));
        Assert.Equal(0, LTRoleAttrMgr.Instance.CurAdvLevel);

        // After the last piece arrives, a tab click refreshes the panel and the advance click
        // starts the animation. The button stays non-interactable while the animation runs.
        Give(10005, 1);
        Click("EquipTab");
        Click("Equip_Advanced");
        Assert.False(Find("Equip_Advanced").GetComponent<Button>().IsInteractable());
        // After 150 frames the advance has finished: level 1, item 5000 at level 1, all five
        // pieces used up, and the slots reset to missing under next-tier names.
        Frames(150);
        Assert.Equal(1, LTRoleAttrMgr.Instance.CurAdvLevel);
        Assert.Equal(1, LItemManager.Instance.GetItem(5000).Level);
        Assert.All(items, id => Assert.Equal(0, Has(id)));
        Assert.Equal("缺少", TextOf("Item_Helmet/State"));
        Assert.Equal("白银头盔", TextOf("Item_Helmet/Name"));
        Assert.Equal("1 级勇者", TextOf("roleAdvDes"));
        Assert.Equal("Equip_adv_Lv.1", Find("EquipLevelIcon").GetComponent<Image>().sprite.name);
        Assert.True(Find("Equip_Advanced").GetComponent<Button>().IsInteractable());
    }

    [Fact]
    public void OneKeyAdvanceIsPaidFirstAndTheTopLevelIsFull()
    {
        OpenRolePanel(RoleAttrBlock.Equip);
        // Without a paid answer, one-key advance logs a failed pay for one item 5000 on panel 3
        // and places nothing.
        Click("EquipOnekeyAdv");
        Assert.True(Logged("[SDK] pay upgrade item 5000 x1 panel 3: PAY_FAILED"));
        Assert.Equal("缺少", TextOf("Item_Ring/State"));

        // Once pay succeeds, 8 frames are enough for the missing ring slot to be filled with item
        // 10003.
        LPayLogicManager.AnswerPaidInTest(true);
        Click("EquipOnekeyAdv");
        Frames(8);
        Assert.Equal("已放入", TextOf("Item_Ring/State"));
        Assert.Equal(1, Has(10003));

        // Level 5 is treated as the top. After a tab refresh the advance buttons hide and the max
        // hint sits at equipMaxPos; calling the handler directly only shows the full-level
        // message.
        LTRoleAttrMgr.Instance.CurAdvLevel = 5;
        Click("EquipTab");
        Assert.False(Find("EquipAdvBtns").activeSelf);
        Assert.Equal(Find("equipMaxPos").GetComponent<RectTransform>().anchoredPosition, Find("weaponMaxLeveHit").GetComponent<RectTransform>().anchoredPosition);
        RPGPanelBase<LTRoleAttrUI>.instance.OnEquipAdvancedBtnClick();
        Assert.True(Logged("[Msg] 已满级"));
    }

    [Fact]
    public void EquipAdvanceAnimationPutsEverySlotBack()
    {
        LTRoleAttrUI panel = OpenRolePanel(RoleAttrBlock.Equip);
        // Slot positions are recorded before the animation so the test can see them move by frame
        // 3 and return exactly after 13 frames in all.
        Vector3[] start = panel.equipItemList.Values.Select(b => b.transform.localPosition).ToArray();
        panel.DoEquipAdvanceAni();
        Frames(3);
        Assert.NotEqual(start[0], panel.equipItemList[0].transform.localPosition);
        Frames(10);
        Assert.Equal(start, panel.equipItemList.Values.Select(b => b.transform.localPosition).ToArray());
    }

    [Fact]
    public void WeaponUpgradeConsumesMaterialsAndAnimatesCombatPower()
    {
        // 5 of material 201 and 3 of 202 allow a normal upgrade, so the one-key button is hidden.
        // One upgrade uses one of each, leaving 4 and 2.
        Give(201, 5);
        Give(202, 3);
        OpenRolePanel(RoleAttrBlock.Weapon);
        Assert.Equal("5/1", TextOf("WeaponResItem1/Count"));
        Assert.False(Find("onekeyWeaponUpgradeBtn").activeSelf);
        int before = sdConfDataMgr.Instance().NewPlayerScore();
        Click("weaponUpgradeBtn");
        Frames(20);
        Assert.Equal(1, WeaponSharedLvEquipManager.curUpgradeLv);
        Assert.Equal(4, Has(201));
        Assert.Equal(2, Has(202));
        Assert.Equal("攻击力95", TextOf("WeaponAtkText"));
        Assert.Equal("1级", TextOf("ItemAttrTxt_2"));
        // The shown combat value counts up: 5 frames later it lies strictly between the old and
        // new scores, and 70 frames after that it equals the new score.
        int after = sdConfDataMgr.Instance().NewPlayerScore();
        Assert.True(after > before);
        Frames(5);
        int shown = int.Parse(TextOf("CombatValue"));
        Assert.InRange(shown, before + 1, after - 1);
        Frames(70);
        Assert.Equal(after.ToString(), TextOf("CombatValue"));
    }

    [Fact]
    public void WeaponUpgradeShortOfMaterialsOrAtMaxSaysSo()
    {
        LTRoleAttrUI panel = OpenRolePanel(RoleAttrBlock.Weapon);
        // With no materials, the normal button is hidden and the paid one-key button is offered.
        // The direct handler call only reports the shortage, with counts of 0/1.
        Assert.False(Find("weaponUpgradeBtn").activeSelf);
        Assert.True(Find("onekeyWeaponUpgradeBtn").activeSelf);
        panel.OnWeaponUpgradeBtnClick();
        Assert.True(Logged("[Msg] 材料不足"));
        Assert.Equal("升级需要 强化石 0/1，精炼石 0/1", TextOf("MergeItemDes"));

        // The first one-key click has no paid answer and leaves the level at 0. The second
        // succeeds at once, and the wheel effect is gone 50 frames later.
        Click("onekeyWeaponUpgradeBtn");
        Assert.Equal(0, WeaponSharedLvEquipManager.curUpgradeLv);
        LPayLogicManager.AnswerPaidInTest(true);
        Click("onekeyWeaponUpgradeBtn");
        Assert.Equal(1, WeaponSharedLvEquipManager.curUpgradeLv);
        Assert.True(Logged("[Msg] 能力值增加"));
        Assert.True(Find("Zhuanpan").activeSelf);
        Frames(50);
        Assert.False(Find("Zhuanpan").activeSelf);
        Assert.Equal("1级", TextOf("ItemAttrTxt_2"));

        // Level 10 is treated as the maximum: the upgrade buttons hide and the handler only shows
        // the full-level message.
        PlayerPrefs.SetInt("WeaponSharedLv", 10);
        Click("WeaponTab");
        Assert.False(Find("weaponUPgradeBtns").activeSelf);
        Assert.Equal("剑，觉醒0次", TextOf("WeaponDes"));
        panel.OnWeaponUpgradeBtnClick();
        Assert.True(Logged("[Msg] 已满级"));
    }

    [Fact]
    public void AwakeningTurnsTheWeaponIntoItsProductWhenPaid()
    {
        OpenRolePanel(RoleAttrBlock.Weapon);
        // An unpaid awaken keeps template 1011001. A paid one moves to 1011002, adds it to the bag
        // and lights stars up to the second.
        Click("AwakeButton");
        Assert.Equal(1011001, RPGPanelBase<LTRoleAttrUI>.instance.curWeaponTID);

        LPayLogicManager.AnswerPaidInTest(true);
        Click("AwakeButton");
        Assert.Equal(1011002, RPGPanelBase<LTRoleAttrUI>.instance.curWeaponTID);
        Assert.Equal(1, Has(1011002));
        Assert.Equal("勇者之剑+1", TextOf("WeaponName"));
        Assert.True(Find("AwakeLvStar/Star2").activeSelf);
        Assert.False(Find("AwakeLvStar/Star3").activeSelf);
        // The attack-gain message appears only after frames have passed.
        Frames(30);
        Assert.True(Logged("[Msg] 攻击力 +20"));

        // One-key awaken jumps to 1011005, leaves none of 1011002 in the bag, shows the max tip
        // and hides the awake button.
        Click("OnekeyAwakeButton");
        Assert.Equal(1011005, RPGPanelBase<LTRoleAttrUI>.instance.curWeaponTID);
        Assert.Equal(0, Has(1011002));
        Assert.True(Find("MaxLvTip").activeSelf);
        Assert.False(Find("AwakeButton").activeSelf);
        Assert.True(Find("AwakeLvStar/Star5").activeSelf);
    }

    [Fact]
    public void BoughtWeaponIsEquippedAndShown()
    {
        // The panel opens on the weapon picked by CurWeaponIndex. The pref is reset to 0 before
        // buying, so the test can check that the purchase itself sets the index back to 1.
        PlayerPrefs.SetInt("CurWeaponIndex", 1);
        OpenRolePanel(RoleAttrBlock.Weapon);
        Assert.Equal(1012001, RPGPanelBase<LTRoleAttrUI>.instance.curWeaponTID);
        PlayerPrefs.SetInt("CurWeaponIndex", 0);
        LPayLogicManager.AnswerPaidInTest(true);
        Click("BuyWeaponBtn");
        Assert.Equal(1, Has(1012001));
        Assert.Equal(1, Singleton<WeaponTemplateManager>.Instance.CurWeaponIndex);
        Assert.True(Logged("[UI] open LTItemDisplayUI: WEAPON 1012001"));
    }

    [Fact]
    public void OneKeySkillUpgradeIsPaidAndMaxesEverySkill()
    {
        OpenRolePanel(RoleAttrBlock.Skill);
        Assert.Equal("勇者技能", TextOf("Skill_NameTitle"));
        Assert.Equal("旋风斩", TextOf("SkillItem0/Name"));
        Assert.Equal("skill_102", Find("CopySkillList1").GetComponent<Image>().sprite.name);
        // An unpaid one-key leaves the skills at Lv.1. Once paid, all three reach Lv.5, the button
        // hides and the max hint shows.
        Click("OneKeyBtn");
        Assert.Equal("Lv.1", TextOf("SkillItem2/Level"));

        LPayLogicManager.AnswerPaidInTest(true);
        Click("OneKeyBtn");
        Assert.Equal(new[] { "Lv.5", "Lv.5", "Lv.5" }, Enumerable.Range(0, 3).Select(i => TextOf("SkillItem" + i + "/Level")));
        Assert.False(Find("OneKeyBtn").activeSelf);
        Assert.True(Find("weaponMaxLeveHit").activeSelf);
    }

    [Fact]
    public void SuitNotBoughtIsOfferedInsteadOfTheUpgrade()
    {
        // Suit 1 is not bought, so even with paid answers on, one-key opens the suit offer and no
        // pay request is logged.
        PlayerPrefs.SetInt("CurRoleSuitIndex", 1);
        LPayLogicManager.AnswerPaidInTest(true);
        LTRoleAttrUI panel = OpenRolePanel(RoleAttrBlock.Skill);
        Assert.Equal("背刺", TextOf("SkillItem0/Name"));
        Click("OneKeyBtn");
        Assert.True(Logged("[UI] open LTSingleItemPushUI: RoleSuit 1"));
        Assert.False(Logged("[SDK] pay"));
        // NoWeaponBuyRole returns true and opens the VIP UI for 3, and returns false for 0.
        Assert.True(panel.NoWeaponBuyRole(3));
        Assert.True(Logged("[UI] open LTVipUI"));
        Assert.False(panel.NoWeaponBuyRole(0));
    }

    [Fact]
    public void ClicksInTheWeaponPageAreLoggedWithLevelAndWeapon()
    {
        // Level info is saved first so that the awake click's page log has a fixed level part
        // before the weapon id.
        sdLevelInfo.SaveLevelInfo(12031, new int[3]);
        OpenRolePanel(RoleAttrBlock.Weapon);
        Click("AwakeButton");
        Assert.True(Logged("[SDK] page log LTRoleAttrUI awake 9_1011001"));

        // One frame lets the new handler start. A click on this object, which sits outside any
        // panel, is expected to log nothing with its name.
        GameObject lone = new GameObject("lone");
        lone.AddComponent<SendPageClickLogHandler>().ButtonName = "lone";
        Frames(1);
        Click("lone");
        Assert.False(Logged("lone"));
    }
}
