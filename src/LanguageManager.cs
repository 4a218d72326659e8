using System.Collections;

/// <summary>
/// The game's texts by key, from the language table; an unknown key shows as itself.
/// </summary>
public static class LanguageManager
{
    private static Hashtable mTexts = sdConfDataMgr.LoadTable("language");

    public static string GetString(string key)
    {
        Hashtable row = mTexts[key] as Hashtable;
        return row == null ? key : (string)row["Text"];
    }
}
