using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum MSGCOLOR
{
    White,
    Yellow
}

public enum RoleAttrBlock
{
    Equip,
    Skill,
    Weapon
}

/// <summary>
/// The panel that the role panel's Back returns to.
/// </summary>
public enum BackUI
{
    selectroleUI,
    levelMapUI
}

public enum DisplayItemType
{
    RoleSuit,
    WEAPON
}

public class ItemPushData
{
    public int mUserData;
    public DisplayItemType mType;
}

public class DisPlayItemData
{
    public int mPetTemplateID;
    public DisplayItemType mType;
}

/// <summary>
/// The game's UI: opens and closes the panels, made from their prefabs under Resources/UI on first
/// use (a panel without a prefab is only announced), shows message lines and the OK / Cancel dialog.
/// </summary>
public class sdUICharacter : Singleton<sdUICharacter>
{
    /// <summary>
    /// True while the player is in the menus rather than in a level.
    /// </summary>
    public bool isUI = true;
    /// <summary>
    /// Combat power that a panel's number animation is showing, 0 when none is.
    /// </summary>
    public int playerScore;
    private Dictionary<string, GameObject> mPanels = new Dictionary<string, GameObject>();

    private GameObject ShowPanel(string panelName, string info)
    {
        Debug.Log("[UI] open " + panelName + (info == "" ? "" : ": " + info));
        GameObject panel;
        if (!mPanels.TryGetValue(panelName, out panel) || !panel)
        {
            GameObject prefab = Resources.Load("UI/" + panelName) as GameObject;
            if (prefab == null)
            {
                return null;
            }
            mPanels[panelName] = panel = UnityEngine.Object.Instantiate(prefab);
        }
        panel.SetActive(true);
        return panel;
    }

    private void HidePanel(string panelName)
    {
        Debug.Log("[UI] close " + panelName);
        GameObject panel;
        if (mPanels.TryGetValue(panelName, out panel) && panel)
        {
            panel.SetActive(false);
        }
    }

    public void ShowLTRoleAttrUI(RoleAttrBlock block, BackUI backUI)
    {
        ShowPanel("LTRoleAttrUI", block.ToString()).GetComponent<LTRoleAttrUI>().Refresh(block, backUI);
    }

    public void HideLTRoleAttrUI()
    {
        HidePanel("LTRoleAttrUI");
    }

    public void ShowLTLevelMapUI()
    {
        ShowPanel("LTLevelMapUI", "");
    }

    public void ShowLTSelectRoleUI(bool isShowAni)
    {
        ShowPanel("LTSelectRoleUI", "");
    }

    public void ShowLTVipUI()
    {
        ShowPanel("LTVipUI", "");
    }

    public void ShowLTSingleItemPushUI(ItemPushData data)
    {
        ShowPanel("LTSingleItemPushUI", data.mType + " " + data.mUserData);
    }

    public void ShowLTItemDisplayUI(DisPlayItemData data)
    {
        ShowPanel("LTItemDisplayUI", data.mType + " " + data.mPetTemplateID);
    }

    /// <summary>
    /// The chosen level's targets; the level becomes the current one.
    /// </summary>
    public void ShowLTLevelTargetUI(int levelId, int levelIndex, GameObject highLight)
    {
        sdLevelInfo.SetCurLevelId(levelId);
        ShowPanel("LTLevelTargetUI", "level " + levelId + " index " + levelIndex);
    }

    public void ShowMsgLine(string text)
    {
        ShowMsgLine(text, Color.white);
    }

    public void ShowMsgLine(string text, MSGCOLOR color)
    {
        ShowMsgLine(text, color == MSGCOLOR.Yellow ? Color.yellow : Color.white);
    }

    public void ShowMsgLine(string text, Color color)
    {
        Debug.Log("[Msg] " + text);
    }

    /// <summary>
    /// The dialog with OK and Cancel: either click closes it and runs its callback.
    /// </summary>
    public void ShowOkCanelMsg(string text, Action ok, Action cancel, string okText, string cancelText)
    {
        GameObject box = ShowPanel("LTMsgBox", text + " [" + okText + "/" + cancelText + "]");
        box.transform.Find("MsgText").GetComponent<Text>().text = text;
        SetDialogButton(box, "OkBtn", okText, ok);
        SetDialogButton(box, "CancelBtn", cancelText, cancel);
    }

    private void SetDialogButton(GameObject box, string btnName, string label, Action action)
    {
        Transform btn = box.transform.Find(btnName);
        btn.GetComponentInChildren<Text>().text = label;
        btn.GetComponent<Button>().onClick.RemoveAllListeners();
        btn.GetComponent<Button>().onClick.AddListener(() =>
        {
            box.SetActive(false);
            action();
        });
    }
}
