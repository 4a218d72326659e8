/*
 * Logs the role attribute panel's current weapon template ID as extra text, or empty text when
 * that panel is absent.
 */
using UnityEngine;

public class SecondaryPanelLogPage_Weapon : SecondaryPanelLogPage
{
    public override string getExtralString()
    {
        if (RPGPanelBase<LTRoleAttrUI>.instance != null)
        {
            return RPGPanelBase<LTRoleAttrUI>.instance.curWeaponTID.ToString();
        }
        return string.Empty;
    }
}
