using System;
using System.Collections;
using Games.Role;
using UnityEngine;

/// <summary>
/// The player's character: its attributes, the suit it wears and its avatar's animation.
/// </summary>
public class sdMainChar : MonoBehaviour
{
    public GameObject avatarNode;
    /// <summary>
    /// The suit id worn, empty for none.
    /// </summary>
    public string dressSid = "";
    public Hashtable props = new Hashtable();

    public void RefreshProp()
    {
        foreach (PropertyIndex p in Enum.GetValues(typeof(PropertyIndex)))
        {
            props[p.ToString()] = LTRoleAttrMgr.Instance.GetRoleAttr(p.ToString());
        }
    }

    public void SetPlayerEmptyDress()
    {
        SetDressBySid("");
    }

    public void SetDressBySid(string sid)
    {
        dressSid = sid;
    }

    public void PlayAvatarIdleAni()
    {
        avatarNode.GetComponent<Animation>().Play("idle");
    }
}
