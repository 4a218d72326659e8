/// <summary>
/// The item packages: a package is pushed until bought.
/// </summary>
public class ItemPackageMgr : Singleton<ItemPackageMgr>
{
    public bool isPackagePushEnabled(int package)
    {
        LItem item = LItemManager.Instance.GetItem(PayIDCustom.PackageIDToTID(package));
        return item != null && item.Count == 0;
    }
}
