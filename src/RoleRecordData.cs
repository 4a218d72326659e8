using System.Collections;
using System.Linq;
using UnityEngine;

public enum LocalRecordKey
{
    LevelInfo
}

/// <summary>
/// The player's local records: tables of int keys and int array values, saved in PlayerPrefs as
/// "key:v,v,v;key:v,v,v".
/// </summary>
public static class RoleRecordData
{
    /// <summary>
    /// The saved table, empty while nothing is saved.
    /// </summary>
    public static Hashtable GetTable(LocalRecordKey key)
    {
        Hashtable table = new Hashtable();
        foreach (string entry in PlayerPrefs.GetString("record_" + key).Split(';').Where(e => e.Contains(':')))
        {
            string[] parts = entry.Split(':');
            table[int.Parse(parts[0])] = parts[1].Split(',').Where(v => v != "").Select(int.Parse).ToArray();
        }
        return table;
    }

    public static void SaveTable(LocalRecordKey key, Hashtable table)
    {
        PlayerPrefs.SetString("record_" + key, string.Join(";", table.Keys.Cast<int>().OrderBy(k => k)
            .Select(k => k + ":" + string.Join(",", (int[])table[k]))));
    }
}
