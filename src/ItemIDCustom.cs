/// <summary>
/// 进行内购分类
/// </summary>
public enum ItemIDCustom
{
    /// <summary>
    /// Zero is the enum default, so any unset item reads as None.
    /// </summary>
    None = 0,   //!!!是未定义商品！
    Diamond = 1, //钻石
    Coin = 2,   //金币
    RoleSuitPackage = 701,  //勇者礼包
    PetPackage = 702,  //生命礼包
    SmallPackageMid = 703,  //推介礼包
    SmallPackageSmall = 704,  //超值礼包

    /// <summary>
    /// Explicit codes are fixed purchase identifiers; never renumber existing members.
    /// </summary>
    RoleEquipment = 5000, //角色装备
    JuniorVip = 5001, //超级VIP
    RoleReLive = 5002, //复活
    SweepOnce = 5003, //扫荡1次
    sweepFifth = 5004, //扫荡5次
    SharedLvEquip = 5005, //已开放的等级装备碎片均等分配给各角色
    RoleStar = 5006,  //所有已拥有的角色升一颗星。(最高为7颗星)
    DiamondPackage = 5007,//钻石礼包
}
