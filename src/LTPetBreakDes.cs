/*
 * Shows a line of text in a pale yellow, or in green when pIsShowGreen is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class LTPetBreakDes : MonoBehaviour
{
    public Text mContent;

    public void RefreshContent(string pContent, bool pIsShowGreen = false)
    {
        mContent.color = new Color(245f / 255f, 235f / 255f, 138f / 255f);
        if (mContent)
        {
            mContent.text = pContent;
        }

        if (pIsShowGreen)
        {
            mContent.color = Color.green;
        }
    }
}
