/// <summary>
/// Converts between item, pay, weapon, pet, suit, package and quick-skill IDs using fixed offsets
/// and digit arithmetic. For weapons, template 5003 means item 2005 at level 3, and
/// WeaponItemIDLevelToTID(2005, 3) gives 5003 back.
/// </summary>
public class PayIDCustom
{
    // 小额支付, 购买方法: LPayment.Instance.Pay(PayIDCustom.SmallPackageToPayID(itemId));
    // 即PayItemID = ItemID - 684, 684为固定开始偏移量
    public static int SmallPackageToPayID(int itemID)
    {
        return itemID - 684;
    }

    public static int WeaponTIDtoItemID(int weaponTID)
    {
        return (weaponTID / 1000 + 2000);
    }

    public static int WeaponTIDtoItemLevel(int weaponTID)
    {
        return weaponTID % 1000;
    }

    public static int WeaponItemIDLevelToTID(int weaponItemid, int level)
    {
        return (weaponItemid - 2000) * 1000 + level;
    }
    public static bool isMaterial(int tid)
    {
        // Returns true only for IDs 200 through 299.
        return tid / 100 == 2;
    }

    public static int PetIDToTID(int petid, bool inverse = false)
    {
        // The default call adds 300 and inverse subtracts it, so 5 becomes 305 and back.
        return petid + (inverse ? -300 : 300);
    }

    public static int SuitIDToTID(int suitid, bool inverse = false)
    {
        return suitid + (inverse ? -1000 : 1000);
    }

    public static int PackageIDToTID(int packageid)
    {
        return packageid;
    }

    public static int QuickSkillTypeToTID(int quickSkillType)
    {
        return 6000 + quickSkillType;
    }
}
