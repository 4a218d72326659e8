/// <summary>
/// The purchase that a pay request is under way for: the item, the count or level, the kind.
/// </summary>
public class OnStartPayListenerImp : Singleton<OnStartPayListenerImp>
{
    public int itemId;
    public int count;
    public DealPayReason reason;

    public void SetBuyItem(int pItemId, int buyCount)
    {
        Set(pItemId, buyCount, DealPayReason.Buy);
    }

    public void SetQuickUpgradeItem(int pItemId, int maxLevel)
    {
        Set(pItemId, maxLevel, DealPayReason.QUICK_UPGRADE);
    }

    public void SetUpgradeItem(int pItemId, int toLevel)
    {
        Set(pItemId, toLevel, DealPayReason.AUTO);
    }

    private void Set(int pItemId, int pCount, DealPayReason pReason)
    {
        itemId = pItemId;
        count = pCount;
        reason = pReason;
    }
}
