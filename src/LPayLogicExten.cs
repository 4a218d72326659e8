/*
 * Wraps the buy, quick-upgrade and upgrade pay flows. Each one first records the item and its
 * count or level on OnStartPayListenerImp.Instance. It then calls the matching LPayLogicManager
 * method with the PanelID of whichever log page is on top at that moment, and passes the callback
 * through unchanged.
 */
using System;


public static class LPayLogicExten
{
    public static void dealBuy(LPayItem payItem, int itemId, int buyCount, bool needCheckConfirm, Action<PayResult, int, int> callback)
    {
        OnStartPayListenerImp.Instance.SetBuyItem(itemId, buyCount);
        LPayLogicManager.dealBuy(payItem, itemId, buyCount, UIManagerExten.getTopLogPage().PanelID, needCheckConfirm, callback);
    }

    public static void dealQuickUpgrade(LPayItem payItem, int itemId, int maxLevel, Action<PayResult, int, int> callback)
    {
        OnStartPayListenerImp.Instance.SetQuickUpgradeItem(itemId, maxLevel);
        LPayLogicManager.dealQuickUpgrade(payItem, itemId, maxLevel, UIManagerExten.getTopLogPage().PanelID, callback);
    }

    public static void dealUpgrade(LPayItem payItem, int itemId, int toLevel, Action<PayResult, int, int> callback)
    {
        OnStartPayListenerImp.Instance.SetUpgradeItem(itemId, toLevel);
        LPayLogicManager.dealUpgrade(payItem, itemId, toLevel, UIManagerExten.getTopLogPage().PanelID, callback);

    }
}
