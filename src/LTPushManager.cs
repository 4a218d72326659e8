/// <summary>
/// What the purchase pushes need to know of the player.
/// </summary>
public class LTPushManager : Singleton<LTPushManager>
{
    /// <summary>
    /// Whether the player has any weapon of the chain that a weapon pay item buys.
    /// </summary>
    public bool isHaveWeapon(int itemId)
    {
        WeaponTemplateManager weapons = Singleton<WeaponTemplateManager>.Instance;
        return weapons.GetWeaponChain(PayIDCustom.WeaponItemIDLevelToTID(itemId, 1)).Exists(weapons.IsGetWeaponByTid);
    }
}
