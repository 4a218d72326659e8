/*
 * Checks how the pay button shows a price: the amount text, the currency icon, the marker that
 * shows whether the player can pay, and the alternate texts used when UI validation is off. Each
 * test opens the role panel on the weapon block. It then either reads the panel's own buttons or
 * calls one button's RefreshBtn with hand-built pay items. The currency given to the player
 * beforehand decides the marker.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PriceButtonTests : GameTest
{
    [Fact]
    public void PanelPricesShowTheirKindAndWhetherThePlayerCanPay()
    {
        // 120 diamonds exactly covers the 120 shown on AwakeButton, so its marker is expected to
        // be lit.
        Singleton<sdGameItemMgr>.Instance.AddDiamond(120);
        OpenRolePanel(RoleAttrBlock.Weapon);
        Assert.Equal("120", TextOf("AwakeButton/PayCost"));
        Assert.Equal("Common_diamon", Find("AwakeButton/PayIcon").GetComponent<Image>().sprite.name);
        Assert.True(Find("AwakeButton/RedPoint").activeSelf);
        Assert.False(Find("AwakeButton/PayRmbCost").activeSelf);
        // The money-priced one-key button puts its price in the RMB text and hides the currency
        // icon and the marker.
        Assert.Equal("30元/一键觉醒", TextOf("OnekeyAwakeButton/PayRmbCost"));
        Assert.False(Find("OnekeyAwakeButton/PayIcon").activeSelf);
        Assert.False(Find("OnekeyAwakeButton/RedPoint").activeSelf);
    }

    [Fact]
    public void TheMarkerComparesEachPriceWithItsOwnCurrency()
    {
        PayBtnCmpt pay = OpenRolePanel(RoleAttrBlock.Weapon).getPanelObject<PayBtnCmpt>("AwakeButton");
        Singleton<sdGameItemMgr>.Instance.AddCoin(1000);
        Singleton<sdGameItemMgr>.Instance.AddDiamond(119);
        // 1000 coins are held, but 119 diamonds fall short of a 120-diamond price, so the marker
        // stays off: coins are not counted toward a diamond price.
        pay.RefreshBtn(new LPayItem { priceInDiamond = 120 });
        Assert.False(pay.redPoint.activeSelf);

        pay.RefreshBtn(new LPayItem { priceInCoin = 1001 });
        Assert.False(pay.redPoint.activeSelf);
        Assert.Equal("Common_coin", pay.payTypeIcon.sprite.name);
        // 500 diamonds is more than the 119 held, yet the marker lights because the 1000-coin
        // price is met. With both prices set, the icon still shows diamond.
        pay.RefreshBtn(new LPayItem { priceInCoin = 1000, priceInDiamond = 500 });
        Assert.True(pay.redPoint.activeSelf);
        Assert.Equal("Common_diamon", pay.payTypeIcon.sprite.name);

        // An item with no price shows the free text and hides both the icon and the marker.
        pay.RefreshBtn(new LPayItem());
        Assert.Equal("免费", pay.payRmbCost.text);
        Assert.False(pay.payTypeIcon.gameObject.activeSelf);
        Assert.False(pay.redPoint.activeSelf);
        // A null item is expected only to log a message.
        pay.RefreshBtn(null);
        Assert.True(Logged("PayItem = null"));
        pay.HideAllPrice();
        Assert.False(pay.payRmbCost.gameObject.activeSelf || pay.payCost.gameObject.activeSelf);
    }

    [Fact]
    public void LooseMoneyTextsReplaceThePriceAndTheLabel()
    {
        PayBtnCmpt pay = OpenRolePanel(RoleAttrBlock.Weapon).getPanelObject<PayBtnCmpt>("OnekeyAwakeButton");
        // With validateUI off, a buy button shows the action name in place of the price, labels
        // itself differently, drops the text to y = -12 and uses font size 18.
        LAldenia.Instance.validateUI = false;
        pay.isBuyBtn = true;
        pay.RefreshBtn(new LPayItem { priceInRMB = 30 });
        Assert.Equal("一键觉醒", pay.payRmbCost.text);
        Assert.Equal("领取", pay.payDes.text);
        Assert.Equal(new Vector3(0, -12, 0), pay.payRmbCost.transform.localPosition);
        Assert.Equal(18, pay.payRmbCost.fontSize);

        // Two refreshes after validation is turned back on check that the full price text and the
        // buy label return, rather than keeping the alternate layout.
        LAldenia.Instance.validateUI = true;
        pay.RefreshBtn(new LPayItem { priceInRMB = 30 });
        pay.RefreshBtn(new LPayItem { priceInRMB = 30 });
        Assert.Equal("30元/一键觉醒", pay.payRmbCost.text);
        Assert.Equal("购买", pay.payDes.text);
    }
}
