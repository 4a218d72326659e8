/// <summary>
/// The VIP: pushed to the player until bought.
/// </summary>
public class LTVipManager : Singleton<LTVipManager>
{
    public bool IsVipPushValid()
    {
        return LItemManager.Instance.GetItem((int)ItemIDCustom.JuniorVip).Count == 0;
    }
}
