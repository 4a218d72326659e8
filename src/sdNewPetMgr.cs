using UnityEngine;

/// <summary>
/// The pets the player has, kept in PlayerPrefs.
/// </summary>
public class sdNewPetMgr : Singleton<sdNewPetMgr>
{
    public bool IsGetPetByTemplateID(int tid)
    {
        return PlayerPrefs.GetInt("pet_" + tid) == 1;
    }

    public void AddPet(int tid)
    {
        PlayerPrefs.SetInt("pet_" + tid, 1);
    }
}
