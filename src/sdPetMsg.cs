using UnityEngine;

/// <summary>
/// The pet messages of the offline game, applied to the player's state at once.
/// </summary>
public static class sdPetMsg
{
    /// <summary>
    /// Sets the count of a pet fragment to the total given.
    /// </summary>
    public static void msg_SC_GATHER_SINGLE_ENTER_NTF_Offline(int itemId, int total)
    {
        Singleton<sdGameItemMgr>.Instance.SetItemCount(itemId, total);
    }

    /// <summary>
    /// Buying a pet: offline, the player gets it at once.
    /// </summary>
    public static void Send_CS_PET_BUY(int tid)
    {
        Singleton<sdNewPetMgr>.Instance.AddPet(tid);
        Debug.Log("[Pet] got pet " + tid);
    }
}
