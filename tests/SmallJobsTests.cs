/*
 * Covers small components and helpers: the channel login button, pay-id mapping, pay request
 * bookkeeping, the pet break and pet skill icon views, rookie guide info, the one-per-frame path
 * search queue with its debug drawing, and server parameters that control cost confirmation,
 * special users, operator channels, control values and package pushes. Most tests build their
 * objects directly or spawn one prefab. They change static state such as LChannelID.channel,
 * LBaseData.serverParams or Application.platform before asserting.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallJobsTests : GameTest
{
    [Fact]
    public void QihooChannelButtonSignsInAndHides()
    {
        // Only the qihoo channel shows the button with its sprite. Clicking it starts SDK login
        // and hides the button.
        LChannelID.channel = "qihoo";
        GameObject btn = Spawn("ChannelButton");
        Assert.True(btn.activeSelf);
        Assert.Equal("channel_360", btn.GetComponent<Image>().sprite.name);
        Assert.True(Click("ChannelButton"));
        Assert.True(Logged("[SDK] login"));
        Assert.False(btn.activeSelf);
    }

    [Fact]
    public void OtherChannelsHideTheChannelButton()
    {
        // Any other channel hides the button and leaves its image without a sprite.
        GameObject btn = Spawn("ChannelButton");
        Assert.False(btn.activeSelf);
        Assert.Null(btn.GetComponent<Image>().sprite);
    }

    [Fact]
    public void PayIdsMapAsTheirCommentsSay()
    {
        Assert.Equal(16, PayIDCustom.SmallPackageToPayID(700));
        Assert.Equal(2005, PayIDCustom.WeaponTIDtoItemID(5003));
        Assert.Equal(3, PayIDCustom.WeaponTIDtoItemLevel(5003));
        // The weapon mapping is checked in both directions: 1011004 reduces to its item id, and
        // that id with level 1 maps back to 1011001. PetIDToTID applied to 7 and then applied
        // again with true returns 7.
        Assert.Equal(1011001, PayIDCustom.WeaponItemIDLevelToTID(PayIDCustom.WeaponTIDtoItemID(1011004), 1));
        Assert.Equal(7, PayIDCustom.PetIDToTID(PayIDCustom.PetIDToTID(7), true));
        Assert.Equal(2004, PayIDCustom.SuitIDToTID(1004));
        Assert.True(PayIDCustom.isMaterial(202));
        Assert.False(PayIDCustom.isMaterial(301));
        Assert.Equal(6001, PayIDCustom.QuickSkillTypeToTID((int)SkillBtnType.ShortWeapon));
        Assert.Equal(5000, (int)ItemIDCustom.RoleEquipment);
        Assert.Equal(16, (int)HeaderProto.ESkillShape.SKILL_SHAPE_FLAG_MOFA);
        Assert.Equal(8, (int)HeaderProto.ESkillObjType.SKILL_OBJ_MAX);
        Assert.Equal(2, (int)HeaderProto.RS_ACTIVITY_ABYSS_STATE_TYPE.RS_ACTIVITY_ABYSS_STATE_OPEN);
    }

    [Fact]
    public void PayRequestsRecordThePendingItemAndCarryTheTopPanel()
    {
        // The open panel is returned as the top log page, and the pay log carries panel 3.
        LTRoleAttrUI panel = OpenRolePanel(RoleAttrBlock.Equip);
        Assert.Same(panel, UIManagerExten.getTopLogPage());
        var codes = new List<PayResultCode>();
        // OnStartPayListenerImp.Instance keeps the item, count and reason of the latest request.
        // One reference is held so the test can watch each later call overwrite it.
        LPayLogicExten.dealBuy(null, 3011, 2, true, (r, i, n) => codes.Add(r.code));
        OnStartPayListenerImp pending = OnStartPayListenerImp.Instance;
        Assert.Equal((3011, 2, DealPayReason.Buy), (pending.itemId, pending.count, pending.reason));
        Assert.True(Logged("[SDK] pay buy item 3011 x2 panel 3: PAY_FAILED"));

        LPayLogicManager.AnswerPaidInTest(true);
        // With paid answers on, quick upgrade records QUICK_UPGRADE, upgrade records AUTO, and
        // both report ACCEPT_OK after the first PAY_FAILED.
        LPayLogicExten.dealQuickUpgrade(null, 6001, 10, (r, i, n) => codes.Add(r.code));
        Assert.Equal(DealPayReason.QUICK_UPGRADE, pending.reason);
        LPayLogicExten.dealUpgrade(null, 5005, 4, (r, i, n) => codes.Add(r.code));
        Assert.Equal((5005, 4, DealPayReason.AUTO), (pending.itemId, pending.count, pending.reason));
        Assert.Equal(new[] { PayResultCode.PAY_FAILED, PayResultCode.ACCEPT_OK, PayResultCode.ACCEPT_OK }, codes);

        // Once the panel is hidden, there is no top log page.
        Singleton<sdUICharacter>.Instance.HideLTRoleAttrUI();
        Assert.Null(UIManagerExten.getTopLogPage());
    }

    [Fact]
    public void PetBreakTextIsDefaultColouredUnlessGreen()
    {
        LTPetBreakDes des = new GameObject("des").AddComponent<LTPetBreakDes>();
        des.mContent = des.gameObject.AddComponent<Text>();
        // A true flag colours the text green. Leaving the flag out gives the fixed 245/235/138
        // colour.
        des.RefreshContent("+10", true);
        Assert.Equal(Color.green, des.mContent.color);
        des.RefreshContent("+20");
        Assert.Equal("+20", des.mContent.text);
        Assert.Equal(new Color(245f / 255f, 235f / 255f, 138f / 255f), des.mContent.color);
    }

    [Fact]
    public void PetSkillIconShowsLevelLockOrNoSkill()
    {
        LTPetSkillIcon skill = new GameObject("skill").AddComponent<LTPetSkillIcon>();
        skill.starLevelUnlock = 2;
        skill.bg = new GameObject("bg");
        skill.bglay = new GameObject("bglay");
        skill.icon = new GameObject("icon");
        skill.icon.AddComponent<Image>();
        skill.skillLevel = new GameObject("level");
        Text level = skill.skillLevel.AddComponent<Text>();
        Image icon = skill.icon.GetComponent<Image>();

        // With 2 equal to starLevelUnlock, the icon shows level 4 in white and hides the overlay.
        // Called with only an id, it shows the locked text, a grey 114 tint and the overlay.
        skill.ReflashPetSkillIconUI(3001, 2, 4);
        Assert.Equal(("lv.4", "petskill_3001", Color.white), (level.text, icon.sprite.name, icon.color));
        Assert.False(skill.bglay.activeSelf);
        skill.ReflashPetSkillIconUI(3002);
        Assert.Equal("未解锁", level.text);
        Assert.Equal(new Color(114f / 255f, 114f / 255f, 114f / 255f), icon.color);
        Assert.True(skill.bglay.activeSelf);

        // Skill id 0, and an id such as 9999 that gives no icon, both show the no-skill text with
        // the icon hidden.
        skill.ReflashPetSkillIconUI(0);
        Assert.Equal(("技能未配", 0, false), (level.text, skill.m_iSkillID, skill.icon.activeSelf));
        skill.ReflashPetSkillIconUI(9999, 3);
        Assert.Equal(("技能未配", false, true), (level.text, skill.icon.activeSelf, skill.bglay.activeSelf));
    }

    [Fact]
    public void GuideInfoPrefersTheGuideTable()
    {
        // Id 10304 gives group 3, sub index 4 and Weak, overriding the stored 7 and 8. Id 1 falls
        // back to the stored fields and Force.
        var info = new LTRookieGuideInfo { mGuideId = 10304, mGuideGroupId = 7, mGuideGroupSubIndx = 8 };
        Assert.Equal((3, 4, LTGuideType.Weak), (info.GetGuideGroup(), info.GetGuideSubIndex(), info.GetGuideType()));
        info.mGuideId = 1;
        Assert.Equal((7, 8, LTGuideType.Force), (info.GetGuideGroup(), info.GetGuideSubIndex(), info.GetGuideType()));
    }

    [Fact]
    public void PathSearchesRunOnePerFrameAndTheLastIsDrawn()
    {
        // Only one queued search runs per frame: after the first frame the first task has its
        // two-point path and the second is empty, and the next frame fills the second. The drawing
        // raises points by 1 on y, draws lines in blue, and draws the start sphere at 0.4 and the
        // end at 0.1.
        Spawn("MovePathDebug");
        var first = new MovePointState(Vector3.zero, new Vector3(5, 0, 5));
        var second = new MovePointState(new Vector3(1, 0, 0), new Vector3(2, 0, 0));
        PathManager.Instance.AddTask(first);
        PathManager.Instance.AddTask(second);
        Frames(1);
        Assert.Equal(new[] { first.pos, first.tar }, first.mWalkPath);
        Assert.Empty(second.mWalkPath);
        Assert.Contains("line (0.0, 1.0, 0.0) (5.0, 1.0, 5.0) RGBA(0.000, 0.000, 1.000, 1.000)", Gizmos.drawn);
        Frames(1);
        Assert.Equal(2, second.mWalkPath.Count);
        Assert.Equal(new[] { "sphere (1.0, 1.0, 0.0) 0.4", "sphere (2.0, 1.0, 0.0) 0.1" }, Gizmos.drawn.FindAll(d => d.StartsWith("sphere")).ConvertAll(d => d.Substring(0, d.IndexOf(" RGBA"))));
    }

    [Fact]
    public void ServerParamsDecideConfirmSpecialUsersAndControls()
    {
        ServerDataManager server = Singleton<ServerDataManager>.Instance;
        // Cost confirmation turns on only when isShowCostConfirm is 1.
        Assert.False(server.ShowCostConfirm());
        LBaseData.serverParams["isShowCostConfirm"] = "1";
        Assert.True(server.ShowCostConfirm());

        // The special-user flag only counts on the Windows editor platform.
        LPayment.Instance.paySDK.mIsSpecialUserPC = true;
        Assert.False(server.IsSpecialUser());
        Application.platform = RuntimePlatform.WindowsEditor;
        Assert.True(server.IsSpecialUser());

        Assert.False(server.IsOperators);
        // Channel ct makes IsOperators true.
        LChannelID.channel = "ct";
        Assert.True(server.IsOperators);

        // Without GeneralControl, Control1 reads 1 and the monster addition is empty. With
        // 1_7_3_0_9, the underscore-separated fields give 7 and 9.
        Assert.Equal(1, server.getGeneralControlData(serverDataString.Control1));
        Assert.Equal("", server.getLevelMonsterAdditionData());
        LBaseData.serverParams["GeneralControl"] = "1_7_3_0_9";
        Assert.Equal(7, server.getGeneralControlData(serverDataString.Control1));
        Assert.Equal("9", server.getLevelMonsterAdditionData());
    }

    [Fact]
    public void PackagePushesFollowTheirSwitchLimitAndOdds()
    {
        ServerDataManager server = Singleton<ServerDataManager>.Instance;
        // By default level 50 pushes 5001 five times and then -1. Level 51 also gets -1.
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(5001, server.tryPushPackage(50));
        }
        Assert.Equal(-1, server.tryPushPackage(50));
        Assert.Equal(-1, server.tryPushPackage(51));

        // The malformed entry is logged and skipped, and 701, whose third field is 0, is passed
        // over. 703 is skipped because a count of 1 is saved for it. 702, with a last field of 1,
        // is pushed once.
        LBaseData.serverParams["ShowGiftsbox"] = "bad,701_60_0_3,703_60_100_1,702_60_100_1";
        LItem bought = LItemManager.Instance.GetItem(703);
        bought.Count = 1;
        bought.Save();
        Assert.Equal(702, server.tryPushPackage(60));
        Assert.Equal(-1, server.tryPushPackage(60));
        Assert.True(Logged("获取到的参数格式不正确: bad"));

        // Owning 5001 blocks its push even with a last field of 5.
        LBaseData.serverParams["ShowGiftsbox"] = "5001_70_100_5";
        LItem vip = LItemManager.Instance.GetItem(5001);
        vip.Count = 1;
        vip.Save();
        Assert.Equal(-1, server.tryPushPackage(70));
    }
}
