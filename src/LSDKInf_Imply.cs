/*
 * Answers LSDKInf callbacks with game-side actions: granting items, reporting level progress as an
 * index, confirming purchases, unlocking levels and showing tips. Normal levels are IDs of 10000
 * or more that end in the digit 1. levelToIndex and IndexToLevel convert them to a running index
 * of six levels per group and back. Its members are explicit interface implementations, so callers
 * reach them only through an LSDKInf reference.
 */
using UnityEngine;
using System.Collections;

public class LSDKInf_Imply : LSDKInf
{

    bool LSDKInf.ChangeItemCount(int itemId, int count, bool isBasicDataAlreadyChanged)
    {
        LItem item = LItemManager.Instance.GetItem(itemId);
        if (item == null)
        {
            return false;
        }
        // Coins and diamonds are routed before any tag check.
        if (itemId == (int)ItemIDCustom.Coin)
        {
            Singleton<sdGameItemMgr>.Instance.AddCoin(count);
        }
        else if (itemId == (int)ItemIDCustom.Diamond)
        {
            Singleton<sdGameItemMgr>.Instance.AddDiamond(count);
        }
        else if (item.tag == "fragment")
        {
            // Sends the new fragment total, not the delta. The total is item.Count if the caller
            // already applied the change, otherwise item.Count + count, floored at 0, so Count 5
            // with count -8 sends 0.
            sdPetMsg.msg_SC_GATHER_SINGLE_ENTER_NTF_Offline(itemId, Mathf.Max(0, isBasicDataAlreadyChanged ? item.Count : item.Count + count));
        }
        else if (item.tag == "material")
        {
            sdItemMsg.msg_SCID_ROLE_BAG_SINGLE_ENTER_NTF_Offline(0, itemId, count);
        }

        // This chain is checked independently of the one above, so coin and diamond items also
        // reach these tag tests.
        if (item.tag == "pet")
        {
            // Pet item IDs map to template IDs by subtracting 300, and the buy request goes out
            // only if that template is not owned yet.
            if (!Singleton<sdNewPetMgr>.Instance.IsGetPetByTemplateID(PayIDCustom.PetIDToTID(itemId, true)))
            {
                sdPetMsg.Send_CS_PET_BUY(PayIDCustom.PetIDToTID(itemId, true));
            }
        }
        else if (item.tag == "suit")
        {
            sdItemMsg.msg_SCID_ROLE_DRESS_SUITENTER_NTF_Offline(PayIDCustom.SuitIDToTID(itemId, true));
            SuitSimpleData suit = Singleton<LTRoleSuitManager>.Instance.GetSuitDataBySuitID(PayIDCustom.SuitIDToTID(itemId, true));
            if (suit.relevantWeaponID != -1 && !Singleton<WeaponTemplateManager>.Instance.IsGetWeaponByTid(suit.relevantWeaponID))
            {
                sdItemMsg.msg_SCID_ROLE_BAG_SINGLE_ENTER_NTF_Offline(0, suit.relevantWeaponID, 1);
            }
        }
        else if (item.tag == "weapon" && !Singleton<LTPushManager>.Instance.isHaveWeapon(itemId))
        {
            // Unowned weapons enter the bag at level 1, so item 2005 becomes template (2005 -
            // 2000) * 1000 + 1 = 5001.
            sdItemMsg.msg_SCID_ROLE_BAG_SINGLE_ENTER_NTF_Offline(0, PayIDCustom.WeaponItemIDLevelToTID(itemId, 1), 1);
        }
        return true;
    }

    int LSDKInf.GetGameLevel(bool isMaxLevel)
    {
        // Returns -1 when there is no level table and 0 when no normal level is recorded.
        // Otherwise it returns the index of the highest normal level ID in the table.
        if (isMaxLevel)
        {
            Hashtable levelTable = RoleRecordData.GetTable(LocalRecordKey.LevelInfo);
            if (levelTable == null)
            {
                return -1;
            }

            int maxLevelID = -1;
            foreach (DictionaryEntry de in levelTable)
            {
                int levelID = int.Parse(de.Key.ToString());
                if (isNormalLevel(levelID))
                {
                    maxLevelID = Mathf.Max(maxLevelID, levelID);
                }
            }
            if (maxLevelID == -1)
            {
                return 0;
            }
            return levelToIndex(maxLevelID);
        }
        else
        {
            if (Singleton<sdUICharacter>.Instance.isUI)
                return -9999;

            return levelToIndex(sdLevelInfo.GetCurLevelId());
        }

    }

    void LSDKInf.OnConfirmBuyCurrenty(int itemId, int count, int chargeId, float moeny, System.Action<bool> callback)
    {
        // With confirmation on, the callback runs later from the dialog, with true for the first
        // button and false for the second. Otherwise it runs at once with true.
        if (Singleton<ServerDataManager>.Instance.ShowCostConfirm())
        {
            string showString = LanguageManager.GetString("BuyCurrencyConfim");
            LPayItem item = LPaymentConfigManager.GetPayConfigItem(itemId, count, DealPayReason.Buy, false);
            int itemCount = item.count;
            var itemName = LItemManager.Instance.GetItem(itemId).name;
            showString = string.Format(showString, moeny, itemCount, itemName);
            Singleton<sdUICharacter>.Instance.ShowOkCanelMsg
            (
                showString,
                 () =>
                 {
                     callback(true);
                 },
                () =>
                {
                    callback(false);
                },
                "购买",
                "取消"
            );
        }
        else
        {
            callback(true);
        }
    }

    void LSDKInf.OnGotServerItemReward(string serverData)
    {
        Debug.LogError("Interface-->OnGotServerItemReward_" + serverData);
    }

    void LSDKInf.OpenLevel(int levelCount, LOpenLevelType type)
    {
        Hashtable levelTable = RoleRecordData.GetTable(LocalRecordKey.LevelInfo);
        // The count of normal levels already recorded is used as the index of the last opened
        // level.
        int currentLevelCount = 0;
        foreach (DictionaryEntry de in levelTable)
        {
            int levelID = int.Parse(de.Key.ToString());
            if (isNormalLevel(levelID))
            {
                currentLevelCount++;
            }
        }

        int currentIndex = currentLevelCount;
        int finalIndex = 0;
        switch (type)
        {
            case LOpenLevelType.CurrentLevelMax:
                finalIndex = getLevelCount();
                break;
            case LOpenLevelType.countByNum:
                finalIndex = levelCount;
                break;
            case LOpenLevelType.countBaseCurrent:
                // The + 1 offsets the exclusive bound of the loop below, so exactly levelCount new
                // levels open unless the total caps it.
                finalIndex = Mathf.Min(currentIndex + levelCount + 1, getLevelCount());
                break;

            default:
                break;
        }

        // Saves indices from currentIndex + 1 up to finalIndex - 1, each with a fresh three-slot
        // record. For example, with 4 opened, 30 levels in total and countBaseCurrent with
        // levelCount 2, finalIndex is 7 and indices 5 and 6 are saved. The default case leaves
        // finalIndex at 0, so nothing is saved.
        while ((currentIndex = currentIndex + 1) < finalIndex)
        {
            HowinLog.Log("开启关卡：", currentIndex, IndexToLevel(currentIndex));
            sdLevelInfo.SaveLevelInfo((uint)IndexToLevel(currentIndex), new int[3]);
        }
    }

    void LSDKInf.ShowAlertTip(string tip)
    {
        Singleton<sdUICharacter>.Instance.ShowMsgLine(tip);
    }

    void LSDKInf.UpgradeItem(int itemId, int changeLevel, bool isBasicDataAlreadyChanged)
    {
        Debug.LogError("Interface-->UpgradeItem_" + itemId + "_" + changeLevel + "_" + isBasicDataAlreadyChanged);
    }

    string LSDKInf.getPackageData()
    {
        return LItemManager.Instance.GetItemDataString();
    }


    /// <summary>
    /// Multiplies the group digit (thousands, minus 1, mod 10) by 6 and adds the tens digit, so
    /// 12031 gives 1 * 6 + 3 = 9.
    /// </summary>
    private int levelToIndex(int level)
    {
        return (level / 1000 - 1) % 10 * 6 + (level / 10) % 10;

    }

    /// <summary>
    /// Reverses levelToIndex for tens digits 1 to 6, so index 9 gives 10000 + 2 * 1000 + 3 * 10 + 1
    /// = 12031.
    /// </summary>
    private int IndexToLevel(int index)
    {
        return 10000 + ((index - 1) / 6 + 1) * 1000 + ((index - 1) % 6 + 1) * 10 + 1;

    }

    private bool isNormalLevel(int level)
    {
        return level / 10000 >= 1 && (level % 10 == 1);
    }

    private int getLevelCount()
    {

        // A -1 here, returned when no level data is loaded, keeps OpenLevel's loop from running.
        LevelItem[] levelitems = sdLevelInfo.levelInfos;
        if (levelitems == null)
            return -1;
        int levelCount = 0;
        for (int i = 0; i < levelitems.Length; i++)
        {
            if (isNormalLevel(levelitems[i].levelID))
                levelCount++;
        }

        HowinLog.Log("关卡数量:" + levelCount);
        return levelCount;
    }
}
