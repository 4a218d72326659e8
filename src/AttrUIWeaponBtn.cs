using UnityEngine;

/// <summary>
/// A weapon button of the role panel; the panel only holds the list.
/// </summary>
public class AttrUIWeaponBtn : MonoBehaviour
{
}
