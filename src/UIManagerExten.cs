using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class UIManagerExten
{
    /// <summary>
    /// Atlas of the icons that are set by sprite name alone.
    /// </summary>
    public const string IconAtlas = "PanelAtlas/IconAtlas";

    /// <summary>
    /// The open panels, the one opened last on top.
    /// </summary>
    internal static readonly List<RPGPanelBase> openPanels = new List<RPGPanelBase>();

    public static RPGPanelBase getTopLogPage()
    {
        return openPanels.Count == 0 ? null : openPanels[openPanels.Count - 1];
    }

    /// <summary>
    /// Shows the sprite of that name from an atlas: a loaded object with CustomSprites.
    /// </summary>
    public static void SetSpriteByName(this Image image, string atlasPath, string spriteName)
    {
        GameObject atlas = Resources.Load(atlasPath) as GameObject;
        image.sprite = atlas == null ? null : atlas.GetComponent<CustomSprites>().getSprite(spriteName);
    }

    public static void SetSpriteByName(this Image image, string spriteName)
    {
        SetSpriteByName(image, IconAtlas, spriteName);
    }
}
