/*
 * Looks up rows of the suit table by index or id and turns them into SuitSimpleData, with null or
 * an empty name when no row matches. The worn suit's id goes from the saved index through the same
 * lookup. Ownership is a saved per-suit flag, with the table's Owned cell as its default, and
 * AddSuit writes that flag.
 */
using System.Collections;
using UnityEngine;

public class SuitSimpleData
{
    public int suitID;
    public int Index;
    /// <summary>
    /// The first weapon of the suit's chain, -1 for none.
    /// </summary>
    public int relevantWeaponID;
}

/// <summary>
/// The role's suits from the suit table; which are bought and which is worn are saved.
/// </summary>
public class LTRoleSuitManager : Singleton<LTRoleSuitManager>
{
    private Hashtable mSuits = sdConfDataMgr.LoadTable("suit");

    private Hashtable Find(string column, int value)
    {
        foreach (Hashtable row in mSuits.Values)
        {
            // The value is compared as text, so a cell of "01" never matches 1, and a row without
            // the column is skipped. The first hit wins in hashtable order, which is unspecified
            // when rows share a value.
            if ((string)row[column] == value.ToString())
            {
                return row;
            }
        }
        return null;
    }

    private SuitSimpleData ToData(Hashtable row)
    {
        if (row == null)
        {
            return null;
        }
        return new SuitSimpleData { suitID = int.Parse((string)row["ID"]), Index = int.Parse((string)row["Index"]), relevantWeaponID = int.Parse((string)row["Weapon"]) };
    }

    public SuitSimpleData GetSuitData(int index)
    {
        return ToData(Find("Index", index));
    }

    public SuitSimpleData GetSuitDataBySuitID(int suitId)
    {
        return ToData(Find("ID", suitId));
    }

    public int CurRoleSuitIndex
    {
        get { return PlayerPrefs.GetInt("CurRoleSuitIndex"); }
    }

    /// <summary>
    /// The worn suit's id, -1 for none.
    /// </summary>
    public int CurRoleSuitID
    {
        get
        {
            SuitSimpleData suit = GetSuitData(CurRoleSuitIndex);
            return suit == null ? -1 : suit.suitID;
        }
    }

    public string getSuitNameBySuitId(int suitId)
    {
        Hashtable row = Find("ID", suitId);
        return row == null ? "" : (string)row["Name"];
    }

    public string getSuitNameBySuitIndex(int index)
    {
        Hashtable row = Find("Index", index);
        return row == null ? "" : (string)row["Name"];
    }

    public bool IsBuyCurSuit(int suitId)
    {
        Hashtable row = Find("ID", suitId);
        // A saved flag overrides the table. Without one, the row's Owned cell is the default, and
        // an unknown id defaults to 0. Only 1 counts as bought.
        return PlayerPrefs.GetInt("suit_" + suitId, row == null ? 0 : int.Parse((string)row["Owned"])) == 1;
    }

    public void AddSuit(int suitId)
    {
        PlayerPrefs.SetInt("suit_" + suitId, 1);
    }
}
