using UnityEngine;

/// <summary>
/// The player's currencies and bag, kept in PlayerPrefs. An item's uid is its template id.
/// </summary>
public class sdGameItemMgr : Singleton<sdGameItemMgr>
{
    public void AddCoin(int count)
    {
        PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + count);
    }

    public void AddDiamond(int count)
    {
        PlayerPrefs.SetInt("diamond", PlayerPrefs.GetInt("diamond") + count);
    }

    public long GetRoleCoinCount()
    {
        return PlayerPrefs.GetInt("coin");
    }

    public long GetRoleDiamondCount()
    {
        return PlayerPrefs.GetInt("diamond");
    }

    public int GetItemCount(int tid)
    {
        return PlayerPrefs.GetInt("bag_" + tid);
    }

    public void SetItemCount(int tid, int count)
    {
        PlayerPrefs.SetInt("bag_" + tid, count);
    }

    /// <summary>
    /// The uid of the item in the bag, or ulong.MaxValue when the bag has none.
    /// </summary>
    public ulong getItemUIDByTID(int tid)
    {
        return GetItemCount(tid) > 0 ? (ulong)tid : ulong.MaxValue;
    }

    public bool IsEquipped(int tid)
    {
        return PlayerPrefs.GetInt("equip_" + tid) == 1;
    }

    public void SetEquipped(int tid, bool equipped)
    {
        PlayerPrefs.SetInt("equip_" + tid, equipped ? 1 : 0);
    }
}
