using UnityEngine;

/// <summary>
/// The level object of the scene, holding the main character.
/// </summary>
public class sdGameLevel : MonoBehaviour
{
    public static sdGameLevel instance;
    public sdMainChar mainChar;

    public void Awake()
    {
        instance = this;
    }
}
