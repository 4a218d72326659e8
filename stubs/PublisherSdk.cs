// Stand-in for the publisher's SDK (the L... classes without LT): not the SDK. Sign-in signs the
// local player in; billing always answers unpaid unless a test's own call pays; logs are printed;
// the SDK's item records are kept in PlayerPrefs and its item and price tables are read from the
// game's Resources (litem.xml, payconfig.xml). Settings: SDK_CHANNEL (qihoo, cu, cm, ct, cmmm),
// SERVER_PARAMS ("key=value;key=value"), SDK_VALIDATE_UI (0 for the loose money texts).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

/// <summary>What the SDK calls in the game; the game implements it.</summary>
public interface LSDKInf
{
    bool ChangeItemCount(int itemId, int count, bool isBasicDataAlreadyChanged);
    int GetGameLevel(bool isMaxLevel);
    void OnConfirmBuyCurrenty(int itemId, int count, int chargeId, float moeny, Action<bool> callback);
    void OnGotServerItemReward(string serverData);
    void OpenLevel(int levelCount, LOpenLevelType type);
    void ShowAlertTip(string tip);
    void UpgradeItem(int itemId, int changeLevel, bool isBasicDataAlreadyChanged);
    string getPackageData();
}

public enum LOpenLevelType
{
    CurrentLevelMax,
    countByNum,
    countBaseCurrent
}

public class LSDKManager
{
    public static readonly LSDKManager Instance = new LSDKManager();
    public LChannelSDK sdkInstance = new LChannelSDK();
}

/// <summary>Sign-in is not rebuilt: the local player is signed in at once.</summary>
public class LChannelSDK
{
    public void Login()
    {
        Debug.Log("[SDK] login: local player signed in");
        LJoymeng.RaiseLogin(true);
    }
}

public static class LJoymeng
{
    public static event Action<bool> OnChannelLoginListener;

    internal static void RaiseLogin(bool success)
    {
        if (OnChannelLoginListener != null)
        {
            OnChannelLoginListener(success);
        }
    }
}

public static class LChannelID
{
    public static string channel = Environment.GetEnvironmentVariable("SDK_CHANNEL") ?? "";
    public static bool IsQihoo { get { return channel == "qihoo"; } }
    public static bool IsCU { get { return channel == "cu"; } }
    public static bool IsCM { get { return channel == "cm"; } }
    public static bool IsCT { get { return channel == "ct"; } }
    public static bool IsCMMM { get { return channel == "cmmm"; } }
}

public class LStepLoggerManager
{
    public static readonly LStepLoggerManager Instance = new LStepLoggerManager();

    public void SendStep(int step)
    {
        Debug.Log("[SDK] step " + step);
    }
}

public class LAldenia
{
    public static readonly LAldenia Instance = new LAldenia();
    public bool validateUI = Environment.GetEnvironmentVariable("SDK_VALIDATE_UI") != "0";
    public LLogSender logSender = new LLogSender();

    public bool UseValidateUI()
    {
        return validateUI;
    }
}

public class LLogSender
{
    public void SendPageLog(bool immediately, string page, string button, string extra)
    {
        Debug.Log("[SDK] page log " + page + " " + button + " " + extra);
    }
}

public static class LBaseData
{
    public static Dictionary<string, string> serverParams = (Environment.GetEnvironmentVariable("SERVER_PARAMS") ?? "")
        .Split(';').Where(p => p.Contains('=')).ToDictionary(p => p.Split('=')[0], p => p.Substring(p.IndexOf('=') + 1));

    public static string GetServerParamS(string key, string defaultValue)
    {
        return serverParams.TryGetValue(key, out string value) ? value : defaultValue;
    }
}

public class LPayment
{
    public static readonly LPayment Instance = new LPayment();
    public LPaySDK paySDK = new LPaySDK();
}

public class LPaySDK
{
    public bool IsSpecialUser;
    public bool mIsSpecialUserPC;
}

public enum PayResultCode
{
    ACCEPT_OK,
    PAY_FAILED
}

public class PayResult
{
    public PayResultCode code;
}

public enum DealPayReason
{
    Buy,
    AUTO,
    QUICK_UPGRADE
}

/// <summary>A price: -1 marks a kind of price that is not set.</summary>
[Serializable]
public class LPayItem
{
    public int count;
    public float priceInRMB = -1;
    public int priceInDiamond = -1;
    public int priceInCoin = -1;
}

/// <summary>Billing is not rebuilt: every request is answered unpaid, unless a test has paid.</summary>
public static class LPayLogicManager
{
    static bool paid;

    public static void AnswerPaidInTest(bool paidForTest)
    {
        paid = paidForTest;
    }

    public static void dealBuy(LPayItem payItem, int itemId, int buyCount, int panelId, bool needCheckConfirm, Action<PayResult, int, int> callback)
    {
        Answer("buy", itemId, buyCount, panelId, callback);
    }

    public static void dealUpgrade(LPayItem payItem, int itemId, int toLevel, int panelId, Action<PayResult, int, int> callback)
    {
        Answer("upgrade", itemId, toLevel, panelId, callback);
    }

    public static void dealQuickUpgrade(LPayItem payItem, int itemId, int maxLevel, int panelId, Action<PayResult, int, int> callback)
    {
        Answer("quick upgrade", itemId, maxLevel, panelId, callback);
    }

    static void Answer(string kind, int itemId, int count, int panelId, Action<PayResult, int, int> callback)
    {
        var result = new PayResult { code = paid ? PayResultCode.ACCEPT_OK : PayResultCode.PAY_FAILED };
        Debug.Log("[SDK] pay " + kind + " item " + itemId + " x" + count + " panel " + panelId + ": " + result.code);
        callback(result, itemId, count);
    }
}

public static class LPaymentConfigManager
{
    /// <summary>The price row for an item, a count (rows without one fit every count) and a reason; null without one.</summary>
    public static LPayItem GetPayConfigItem(int itemId, int count, DealPayReason reason, bool showError = true)
    {
        XElement row = LItemManager.Rows("payconfig").FirstOrDefault(r => (int)r.Attribute("id") == itemId
            && (string)r.Attribute("reason") == reason.ToString() && ((int?)r.Attribute("count") ?? count) == count);
        if (row == null)
        {
            if (showError)
            {
                Debug.LogError("no price for item " + itemId + " x" + count + " " + reason);
            }
            return null;
        }
        return new LPayItem
        {
            count = count,
            priceInRMB = (float?)row.Attribute("rmb") ?? -1,
            priceInDiamond = (int?)row.Attribute("diamond") ?? -1,
            priceInCoin = (int?)row.Attribute("coin") ?? -1
        };
    }
}

public class LItemManager
{
    public static readonly LItemManager Instance = new LItemManager();

    static Dictionary<string, List<XElement>> tables = new Dictionary<string, List<XElement>>();

    internal static IEnumerable<XElement> Rows(string table)
    {
        if (!tables.ContainsKey(table))
        {
            tables[table] = XDocument.Parse(Resources.Load<TextAsset>(table).text).Root.Elements().ToList();
        }
        return tables[table];
    }

    /// <summary>The SDK's record of an item, or null for an id its table does not have.</summary>
    public LItem GetItem(int id)
    {
        XElement row = Rows("litem").FirstOrDefault(r => (int)r.Attribute("id") == id);
        if (row == null)
        {
            return null;
        }
        string[] saved = PlayerPrefs.GetString("litem_" + id, "0,0").Split(',');
        return new LItem { id = id, tag = (string)row.Attribute("tag"), name = (string)row.Attribute("name"), Count = int.Parse(saved[0]), Level = int.Parse(saved[1]) };
    }

    /// <summary>Every item's record as "id:count:level", separated by ';'.</summary>
    public string GetItemDataString()
    {
        return string.Join(";", Rows("litem").Select(r => GetItem((int)r.Attribute("id"))).Select(i => i.id + ":" + i.Count + ":" + i.Level));
    }
}

public class LItem
{
    public int id;
    public string tag;
    public string name;
    public int Count;
    public int Level;

    public void Save()
    {
        PlayerPrefs.SetString("litem_" + id, Count + "," + Level);
    }
}

public static class LPlayerUtils
{
    public static void Save(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }
}
