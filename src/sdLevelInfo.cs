using System.Collections;
using System.Linq;

public class LevelItem
{
    public int levelID;
    /// <summary>
    /// Open to play: the first level, or one whose level before it is cleared.
    /// </summary>
    public bool valid;
    /// <summary>
    /// The stars saved for the level.
    /// </summary>
    public int crystal;
}

/// <summary>
/// The levels of the level table in order, with what the saved records say of each; a level with a
/// record is cleared.
/// </summary>
public static class sdLevelInfo
{
    private static int[] mLevelIds = sdConfDataMgr.LoadTable("level").Keys.Cast<string>().Select(int.Parse).OrderBy(id => id).ToArray();
    private static int mCurLevelId;

    public static LevelItem[] levelInfos
    {
        get
        {
            Hashtable records = RoleRecordData.GetTable(LocalRecordKey.LevelInfo);
            return mLevelIds.Select((id, i) => new LevelItem
            {
                levelID = id,
                valid = i == 0 || records.ContainsKey(mLevelIds[i - 1]) || records.ContainsKey(id),
                crystal = records.ContainsKey(id) ? ((int[])records[id]).Count(s => s > 0) : 0
            }).ToArray();
        }
    }

    /// <summary>
    /// The level last chosen to play.
    /// </summary>
    public static int GetCurLevelId()
    {
        return mCurLevelId;
    }

    public static void SetCurLevelId(int levelId)
    {
        mCurLevelId = levelId;
    }

    /// <summary>
    /// Records the level as cleared with its stars, one flag a star.
    /// </summary>
    public static void SaveLevelInfo(uint levelId, int[] stars)
    {
        Hashtable records = RoleRecordData.GetTable(LocalRecordKey.LevelInfo);
        records[(int)levelId] = stars;
        RoleRecordData.SaveTable(LocalRecordKey.LevelInfo, records);
    }
}
