/*
 * Calls the SDK interface implementation directly and checks the effect on player state:
 * currencies, materials, pets, suits and weapons granted by id, fragment counts changed, currency
 * purchases confirmed, and plain log and package-data calls. One static LSDKInf_Imply instance
 * serves every test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SdkCallTests : GameTest
{
    static LSDKInf Sdk = new LSDKInf_Imply();

    [Fact]
    public void GrantedItemsReachThePlayersState()
    {
        // Id 2 credits coins and 1 credits diamonds. 201 adds a material, 301 gives pet 1, 2002
        // buys suit 1002 and adds weapon 1012001, and 3013 adds 1013001. An unknown id such as 999
        // returns false.
        Assert.True(Sdk.ChangeItemCount(2, 100, false));
        Assert.True(Sdk.ChangeItemCount(1, 5, false));
        Assert.True(Sdk.ChangeItemCount(201, 3, false));
        Assert.True(Sdk.ChangeItemCount(301, 1, false));
        Assert.True(Sdk.ChangeItemCount(2002, 1, false));
        Assert.True(Sdk.ChangeItemCount(3013, 1, false));
        Assert.False(Sdk.ChangeItemCount(999, 1, false));

        Assert.Equal(100, Singleton<sdGameItemMgr>.Instance.GetRoleCoinCount());
        Assert.Equal(5, Singleton<sdGameItemMgr>.Instance.GetRoleDiamondCount());
        Assert.Equal(3, Has(201));
        Assert.True(Singleton<sdNewPetMgr>.Instance.IsGetPetByTemplateID(1));
        Assert.True(LTRoleSuitManager.Instance.IsBuyCurSuit(1002));
        Assert.Equal(1, Has(1012001));
        Assert.Equal(1, Has(1013001));
    }

    [Fact]
    public void OwnedPetsSuitWeaponsAndWeaponsAreNotGivenAgain()
    {
        // Holding 1013003 stops 3013 from granting 1013001, and owning 1012001 keeps its count at
        // 1. Granting the pet twice logs only one acquisition.
        Give(1013003, 1);
        Give(1012001, 1);
        Sdk.ChangeItemCount(3013, 1, false);
        Sdk.ChangeItemCount(2002, 1, false);
        Sdk.ChangeItemCount(301, 1, false);
        Sdk.ChangeItemCount(301, 1, false);
        Assert.Equal(0, Has(1013001));
        Assert.Equal(1, Has(1012001));
        Assert.Single(Debug.lines.FindAll(l => l == "[Pet] got pet 1"));
    }

    [Fact]
    public void FragmentsAreSetToTheSdksTotal()
    {
        // Starting from 4, adding 3 gives 7 and a true flag takes 3 back off to 4. Adding -10
        // stops at 0 rather than going negative.
        LItem record = LItemManager.Instance.GetItem(101);
        record.Count = 4;
        record.Save();
        Sdk.ChangeItemCount(101, 3, false);
        Assert.Equal(7, Has(101));
        Sdk.ChangeItemCount(101, 3, true);
        Assert.Equal(4, Has(101));
        Sdk.ChangeItemCount(101, -10, false);
        Assert.Equal(0, Has(101));
    }

    [Fact]
    public void CurrencyPurchaseIsConfirmedInADialogWhenTheServerAsks()
    {
        // Without the server flag, the callback is answered true at once and no message box opens.
        var answers = new List<bool>();
        Sdk.OnConfirmBuyCurrenty(1, 60, 0, 6f, answers.Add);
        Assert.Equal(new[] { true }, answers);
        Assert.False(Logged("LTMsgBox"));

        // With isShowCostConfirm at 1, no answer is given until OK adds true or Cancel adds false,
        // and the box closes after each.
        LBaseData.serverParams["isShowCostConfirm"] = "1";
        Sdk.OnConfirmBuyCurrenty(1, 60, 0, 6f, answers.Add);
        Assert.Equal("确定花费6元购买60个钻石吗？", TextOf("MsgText"));
        Assert.Equal("购买", TextOf("OkBtn/Text"));
        Assert.Single(answers);
        Click("OkBtn");
        Sdk.OnConfirmBuyCurrenty(1, 60, 0, 6f, answers.Add);
        Click("CancelBtn");
        Assert.Equal(new[] { true, true, false }, answers);
        Assert.False(Find("LTMsgBox").activeSelf);
    }

    [Fact]
    public void OtherCallsShowLogOrDescribeThePlayer()
    {
        Sdk.ShowAlertTip("hello");
        Sdk.OnGotServerItemReward("r1");
        // The package data string is checked for a ;5000:1:2; entry after count 1 and level 2 are
        // saved for item 5000.
        Sdk.UpgradeItem(5000, 2, true);
        LItem advance = LItemManager.Instance.GetItem(5000);
        advance.Count = 1;
        advance.Level = 2;
        advance.Save();
        Assert.True(Logged("[Msg] hello"));
        Assert.True(Logged("Interface-->OnGotServerItemReward_r1"));
        Assert.True(Logged("Interface-->UpgradeItem_5000_2_True"));
        Assert.Contains(";5000:1:2;", Sdk.getPackageData());
    }
}
