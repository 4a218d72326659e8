using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new player in an empty scene, with the game's views loaded as the start
/// loads them, billing unpaid, no channel and no server parameters.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        EngineHost.Reset();
        Resources.loader = GameViews.Load;
        // The path is cleared before DeleteAll, so the wipe and every later write stay in memory;
        // Save writes a file only when a path is set.
        PlayerPrefs.path = null;
        PlayerPrefs.DeleteAll();
        LPayLogicManager.AnswerPaidInTest(false);
        LChannelID.channel = "";
        LBaseData.serverParams.Clear();
        LAldenia.Instance.validateUI = true;
        MovePathDebug.instance = null;
        Application.platform = RuntimePlatform.LinuxPlayer;
        LPayment.Instance.paySDK = new LPaySDK();
        // Only types whose direct base is a closed Singleton<> are matched; each closed generic
        // type has its own static field, so each is cleared on its own.
        foreach (Type t in typeof(GameViews).Assembly.GetTypes().Where(t => t.BaseType != null && t.BaseType.IsGenericType
            && t.BaseType.GetGenericTypeDefinition() == typeof(Singleton<>)))
        {
            // The private static "instance" field is set to null so that no singleton carries over
            // from an earlier test.
            t.BaseType.GetField("instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
        }
    }

    public void Dispose()
    {
        EngineHost.Reset();
    }

    protected static GameObject Spawn(string prefab)
    {
        return (GameObject)Object.Instantiate(Resources.Load(prefab));
    }

    /// <summary>
    /// The role panel as the start opens it, with the level object it needs.
    /// </summary>
    protected static LTRoleAttrUI OpenRolePanel(RoleAttrBlock block)
    {
        Spawn("GameLevel");
        Singleton<sdUICharacter>.Instance.ShowLTRoleAttrUI(block, BackUI.selectroleUI);
        Frames(1);
        return RPGPanelBase<LTRoleAttrUI>.instance;
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.Frame();
        }
    }

    protected static bool Click(string path)
    {
        // The host's answer comes back after one more frame, so whatever the click set off can be
        // checked at once.
        bool clicked = EngineHost.Click(EngineHost.Find(path));
        Frames(1);
        return clicked;
    }

    protected static GameObject Find(string path)
    {
        return EngineHost.Find(path);
    }

    protected static string TextOf(string path)
    {
        return Find(path).GetComponent<Text>().text;
    }

    protected static bool Logged(string text)
    {
        return Debug.lines.Any(l => l.Contains(text));
    }

    protected static void Give(int tid, int count)
    {
        Singleton<sdGameItemMgr>.Instance.SetItemCount(tid, count);
    }

    protected static int Has(int tid)
    {
        return Singleton<sdGameItemMgr>.Instance.GetItemCount(tid);
    }
}
