/*
 * Drives the level map through the shared test base and checks several things. Star sprites follow
 * the saved records, the newest tile unlocks with a one-time animation remembered in PlayerPrefs,
 * and clicks on locked or weak levels give messages or prompts before the target panel opens. It
 * also checks that the SDK interface opens and counts levels, that the startup object sends its
 * first step, and that the sprite atlas looks up sprites by name.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelMapTests : GameTest
{
    static LSDKInf Sdk = new LSDKInf_Imply();

    [Fact]
    public void TilesShowRecordsAndTheNewestUnlocksOnce()
    {
        sdLevelInfo.SaveLevelInfo(11011, new[] { 1, 1, 1 });
        sdLevelInfo.SaveLevelInfo(11021, new[] { 1, 0, 0 });
        Singleton<sdUICharacter>.Instance.ShowLTLevelMapUI();
        Frames(2);

        Assert.Equal(new[] { "levelmap_huangse", "levelmap_huangse", "levelmap_huangse" }, Enumerable.Range(1, 3).Select(s => Star(1, s)));
        Assert.Equal(new[] { "levelmap_huangse", "levelmap_huise", "levelmap_huise" }, Enumerable.Range(1, 3).Select(s => Star(2, s)));
        Assert.True(Find("LevelItem3/Lock").activeSelf);
        Assert.True(Click("LevelItem3"));
        Assert.False(Logged("LTLevelTargetUI"));

        // After seventy frames, tile 3 has lost its lock and UnlockAniIndex holds 3, which records
        // that the unlock has been shown.
        Frames(70);
        Assert.False(Find("LevelItem3/Lock").activeSelf);
        Assert.True(Find("LevelItem3/UnLock").activeSelf);
        Assert.Equal(Vector3.one, Find("LevelItem3/UnLock/BossIcon").transform.localScale);
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockAniIndex"));
        Assert.True(Find("LevelItem4/Lock").activeSelf);

        // Turning the panel off and on rebuilds it; the lock must stay hidden, so the unlock plays
        // only once.
        Find("LTLevelMapUI").SetActive(false);
        Find("LTLevelMapUI").SetActive(true);
        Frames(2);
        Assert.False(Find("LevelItem3/Lock").activeSelf);
        Click("LevelItem3");
        Assert.True(Logged("[UI] open LTMsgBox"));
    }

    static string Star(int tile, int star)
    {
        return Find("LevelItem" + tile + "/UnLock/Star" + star).GetComponent<UnityEngine.UI.Image>().sprite.name;
    }

    [Fact]
    public void TileClicksNeedAnUnlockedLevelAndOfferToImproveFirst()
    {
        sdLevelInfo.SaveLevelInfo(11011, new int[3]);
        sdLevelInfo.SaveLevelInfo(11021, new int[3]);
        // Marks tile 3's unlock as already shown, as the first test finds it after the animation,
        // so the tile can be clicked straight away.
        PlayerPrefs.SetInt("UnlockAniIndex", 3);
        Spawn("GameLevel");
        Singleton<sdUICharacter>.Instance.ShowLTLevelMapUI();
        Frames(2);

        Click("LevelItem4");
        Assert.True(Logged("[Msg] 此关卡还未解锁。"));
        Click("LevelItem1");
        Assert.True(Logged("[UI] open LTLevelTargetUI: level 11011 index 1"));
        Assert.True(Find("LevelItem1/UnLock/LevelBG").activeSelf);

        Click("LevelItem2");
        // Tile 2 has a record but no stars, so the click first asks about the recommended power;
        // after Cancel, the target panel for level 11021 still opens.
        Assert.Contains("推荐战力140", TextOf("MsgText"));
        Click("CancelBtn");
        Assert.True(Logged("[UI] open LTLevelTargetUI: level 11021 index 2"));
        Click("LevelItem3");
        Click("OkBtn");
        Assert.True(Find("WeaponBlock").activeInHierarchy);
        Click("BackBtn");
        Assert.Equal("[UI] open LTLevelMapUI", Debug.lines[Debug.lines.Count - 2]);

        LTLevelItem far = Find("LevelItem1").GetComponent<LTLevelItem>();
        // Index 31 is beyond every saved record, so the click only logs the locked message, and
        // nothing else.
        far.m_LeveIndex = 31;
        Debug.lines.Clear();
        far.OnClick();
        Assert.Equal("[Msg] 此关卡还未解锁。", Debug.lines.Single());
    }

    [Fact]
    public void OpenedLevelsAreRecordedAndCounted()
    {
        Assert.Equal(0, Sdk.GetGameLevel(true));
        Sdk.OpenLevel(3, LOpenLevelType.countByNum);
        // Opening three levels by count unlocks tiles 1 to 3, and GetGameLevel(true) reports 2 for
        // them.
        Assert.Equal(2, Sdk.GetGameLevel(true));
        Singleton<sdUICharacter>.Instance.ShowLTLevelMapUI();
        Assert.True(Find("LevelItem3/UnLock").activeSelf);
        Assert.False(Find("LevelItem4/UnLock").activeSelf);

        Sdk.OpenLevel(1, LOpenLevelType.countBaseCurrent);
        Assert.Equal(3, Sdk.GetGameLevel(true));
        // Saving a record for 15062 directly leaves the count at 3; only OpenLevel with
        // CurrentLevelMax then raises it, to 29 with 30 valid records.
        sdLevelInfo.SaveLevelInfo(15062, new int[3]);
        Assert.Equal(3, Sdk.GetGameLevel(true));
        Sdk.OpenLevel(0, LOpenLevelType.CurrentLevelMax);
        Assert.Equal(29, Sdk.GetGameLevel(true));
        Assert.Equal(30, sdLevelInfo.levelInfos.Count(l => l.valid));

        // GetGameLevel(false) gives -9999 until the target panel has been shown for level 12031 at
        // index 9 and isUI has been cleared; then it gives that index, 9.
        Assert.Equal(-9999, Sdk.GetGameLevel(false));
        Singleton<sdUICharacter>.Instance.ShowLTLevelTargetUI(12031, 9, null);
        Singleton<sdUICharacter>.Instance.isUI = false;
        Assert.Equal(9, Sdk.GetGameLevel(false));
    }

    [Fact]
    public void StartupObjectSendsStepOne()
    {
        Spawn("GameInit");
        Assert.True(Logged("[SDK] step 1"));
    }

    [Fact]
    public void AtlasGivesTheFirstSpriteOfANameAndNullForNone()
    {
        CustomSprites atlas = new GameObject("atlas").AddComponent<CustomSprites>();
        Sprite first = new Sprite { name = "a" };
        // The null entry is skipped, and of the two sprites named "a" the first in the array wins.
        atlas.sps = new[] { first, null, new Sprite { name = "b" }, new Sprite { name = "a" } };
        Assert.Null(atlas.getSprite("missing"));
        Assert.Same(first, atlas.getSprite("a"));
        Assert.Equal("b", atlas.getSprite("b").name);
    }
}
