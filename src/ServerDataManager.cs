/*
 * Reads server parameters through LBaseData.GetServerParamS, passing the public string fields as
 * defaults. It turns them into answers: whether to confirm costs, which gift package to push at a
 * UI position, and integer switches from the underscore-separated GeneralControl string. It also
 * keeps per package-and-position push counts in memory and reports special-user and carrier
 * status.
 */
using UnityEngine;
using System.Collections.Generic;

public class ServerDataManager : Singleton<ServerDataManager>
{
    public string p_ShowBtUI;

    public string p_isShowCostConfirm;

    //指定背包显示礼包id，ui位置(5001表示VIP入口，只有当该值为5001时才判断vip)
    public string p_ShowGiftsbox =
        "5001_50_100_5";


    [HowinInspectorLabel("测试严格模式UI")]
    public bool validateUI = true;
    /// <summary>
    /// 是否使用强制校验
    /// </summary>
    /// <returns></returns>
    public bool useValidUI()
    {
        return LAldenia.Instance.UseValidateUI();
    }

    /// <summary>
    /// 是否是特殊用户
    /// </summary>
    /// <returns></returns>
    public bool IsSpecialUser()
    {
        // In the Windows editor the pay SDK's PC flag is used instead of the device one.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return LPayment.Instance.paySDK.mIsSpecialUserPC;
        }
        else
        {
            return LPayment.Instance.paySDK.IsSpecialUser;
        }
    }

    /// <summary>
    /// 是否是运营商用户
    /// </summary>
    public bool IsOperators
    {
        get
        {
            return LChannelID.IsCU || LChannelID.IsCM || LChannelID.IsCT || LChannelID.IsCMMM;
        }
    }

    public bool ShowCostConfirm()
    {
        // Only the exact string "1" turns confirmation on.
        return getServerDataS("isShowCostConfirm", p_isShowCostConfirm) == "1";
    }

    private string packagePushData()
    {
        return getServerDataS("ShowGiftsbox", p_ShowGiftsbox);
    }

    Dictionary<string, int> pushTimes = new Dictionary<string, int>();

    private bool isUnderPushMaxTime(string package, string pos, int maxTime)
    {
        // Missing keys start at 0, and tryPushPackage raises the count only when a push succeeds.
        string key = package + "_" + pos;
        if (!pushTimes.ContainsKey(key))
            pushTimes.Add(key, 0);
        return pushTimes[key] < maxTime;
    }

    private bool isPackagePushEnabled(int package)
    {
        if (package == (int)ItemIDCustom.JuniorVip)
        {
            return Singleton<LTVipManager>.Instance.IsVipPushValid();
        }
        return Singleton<ItemPackageMgr>.Instance.isPackagePushEnabled(package);
    }

    public int tryPushPackage(int uiPos)
    {
        string data = packagePushData();
        if (string.IsNullOrEmpty(data))
        {
            Debug.Log("packagePushData: 空");
            return -1;
        }
        // Entries are comma-separated "package_position_percent_max" groups, so the default
        // "5001_50_100_5" pushes package 5001 at position 50 with a 100% roll, at most 5 times.
        // Fields 0, 2 and 3 go through int.Parse, so they must be integers.
        string[] siteDatas = data.Split(new char[] { ',' });
        for (int i = 0; i < siteDatas.Length; i++)
        {
            string[] oneData = siteDatas[i].Split(new char[] { '_' });
            if (oneData.Length < 4)
            {
                HowinLog.Error("获取到的参数格式不正确: " + siteDatas[i]);
                continue;
            }
            // Each entry is filtered by position, package switch and push count before the roll.
            // The first entry that passes the roll wins, and -1 means none did.
            if (oneData[1] != uiPos.ToString())
                continue;
            if (!isPackagePushEnabled(int.Parse(oneData[0])))
                continue;
            if (!isUnderPushMaxTime(oneData[0], oneData[1], int.Parse(oneData[3])))
                continue;


            // Random.Range with int bounds returns 0 to 99, so percent 100 always passes and
            // percent 0 never does.
            if (UnityEngine.Random.Range(0, 100) < int.Parse(oneData[2]))
            {
                pushTimes[oneData[0] + "_" + oneData[1]]++;
                Debug.Log("packagePushData:" + i + " " + data);
                return int.Parse(oneData[0]);
            }
        }
        Debug.Log("packagePushData: 跳过 " + data);
        return -1;
    }

    public string GeneralControl =
       "1_1_1";

    [Space]
    public string QQClub = "0";

    public string iscode = "0";

    public string GetGeneralControlDataStr()
    {
        return getServerDataS("GeneralControl", GeneralControl);
    }

    private string[] getGeneralControlData()
    {
        return GetGeneralControlDataStr().Split(new char[] { '_' });
    }
    private string getGeneralControlData(int index)
    {
        string[] datas = getGeneralControlData();
        // An index past the last field yields an empty string, which the int overload turns into
        // 0. With the default "1_1_1", index 3 or 4 gives an empty string.
        if (datas.Length > index)
        {
            return datas[index];
        }
        else
        {
            return string.Empty;
        }
    }

    public int getGeneralControlData(serverDataString data)
    {
        string ss = getGeneralControlData((int)data);
        if (string.IsNullOrEmpty(ss))
        {
            return 0;
        }
        return int.Parse(ss);
    }
    //增加关卡怪物
    public string getLevelMonsterAdditionData()
    {
        return getGeneralControlData(4);
    }

    private string getServerDataS(string key, string defaultvalue)
    {
        return LBaseData.GetServerParamS(key, defaultvalue);
    }

}
