/*
 * Sets up a pay button from an LPayItem. The price shown is chosen in this order: RMB, then
 * diamond, then coin, and "free" when every price is -1. RMB prices then pass through
 * ReSetBuyBtnState, which either replaces or appends text depending on
 * ServerDataManager.useValidUI. RefreshRedPoint reuses the stored item to show the red point when
 * the player has enough coins or diamonds.
 */
using UnityEngine;
using UnityEngine.UI;


public class PayBtnCmpt : MonoBehaviour
{
    /// <summary>
    /// Kept so RefreshRedPoint can read the prices after RefreshBtn.
    /// </summary>
    [HideInInspector]
    public LPayItem mPayItem;
    public Image payTypeIcon;
    public Text payCost;
    public Text payRmbCost;
    public Text payDes;
    [HowinInspectorLabel("显示购买")]
    public bool isBuyBtn;

    [HowinInspectorLabel("严格RMB追加文字")]
    public string rmbAddStr = string.Empty;
    
    [HowinInspectorLabel("宽松RMB追加文字")]
    public string InvalidBtnText;

    [HowinInspectorLabel("宽松RMB替换文字")]
    public string InvalidStr = string.Empty;
    [HowinInspectorLabel("宽松RMB位置")]
    public Vector3 InvalidPricePos;
    [HowinInspectorLabel("宽松RMB字体")]
    public int InvalidPriceSize;

    public GameObject redPoint;


    public void RefreshBtn(LPayItem pPayItem)
    {
        mPayItem = pPayItem;

        if (isBuyBtn)
        {
            SetPayDes("购买");
        }

        if (pPayItem != null)
        {
            // -1 means no price in that currency. Example: RMB -1, diamond 50 and coin 100 shows
            // the diamond icon and "50".
            if (pPayItem.priceInRMB != -1)
            {
                payTypeIcon.gameObject.SetActive(false);
                payRmbCost.gameObject.SetActive(true);
                payCost.gameObject.SetActive(false);
                payRmbCost.text = pPayItem.priceInRMB + "元";

                // Runs after the price text is set, because it either overwrites that text or
                // appends to it.
                ReSetBuyBtnState();
                
            }
            else if (pPayItem.priceInDiamond != -1)
            {
                payTypeIcon.gameObject.SetActive(true);
                payRmbCost.gameObject.SetActive(false);
                payCost.gameObject.SetActive(true);
                payTypeIcon.SetSpriteByName("PanelAtlas/CommonAtlas", "Common_diamon");
                payCost.text = pPayItem.priceInDiamond.ToString();
            }
            else if (pPayItem.priceInCoin != -1)
            {
                payTypeIcon.gameObject.SetActive(true);
                payRmbCost.gameObject.SetActive(false);
                payCost.gameObject.SetActive(true);
                payTypeIcon.SetSpriteByName("PanelAtlas/CommonAtlas", "Common_coin");
                payCost.text = pPayItem.priceInCoin.ToString();
            }
            else  
            {
                payTypeIcon.gameObject.SetActive(false);
                payRmbCost.gameObject.SetActive(true);
                payCost.gameObject.SetActive(false);
                payRmbCost.text = "免费";
            }

            // Runs for every non-null item, including RMB and free ones, which leave the red point
            // hidden.
            RefreshRedPoint();
        }
        else
        {
            Debug.Log("PayItem = null");
        }
    }

    private void RefreshRedPoint()
    {
        int num = 0;
        if (redPoint != null)
        {
            // Hidden first, so it shows only when the check below passes. Coin is checked before
            // diamond here, the reverse of the display order. Example: coin price 100 with 120
            // coins shows the red point.
            redPoint.SetActive(false);

            if (mPayItem.priceInCoin != -1)
            {
                num = (int)Singleton<sdGameItemMgr>.Instance.GetRoleCoinCount();//角色的金币数量
                if (num >= mPayItem.priceInCoin)
                {
                    redPoint.SetActive(true);
                }
            }
            else if (mPayItem.priceInDiamond != -1)
            {
                num = (int)Singleton<sdGameItemMgr>.Instance.GetRoleDiamondCount();//角色的钻石数量
                if (num >= mPayItem.priceInDiamond)
                {
                    redPoint.SetActive(true);
                }
            }
            
           
        }
    }

    /// <summary>
    /// Hides the three price elements only; payDes and the red point are left as they are.
    /// </summary>
    public void HideAllPrice()
    {
        payCost.gameObject.SetActive(false);
        payRmbCost.gameObject.SetActive(false);
        payTypeIcon.gameObject.SetActive(false);
    }

    //重设购买按钮
    private void ReSetBuyBtnState()
    {
        // When useValidUI is false, each replacement setting is applied only if it is non-empty or
        // non-zero. When true, rmbAddStr is appended to the price.
        if (!Singleton<ServerDataManager>.Instance.useValidUI())
        {
            if (!string.IsNullOrEmpty(InvalidStr))
            {  //重设价格
                payRmbCost.text = InvalidStr;
            }

            if (!string.IsNullOrEmpty(InvalidBtnText))
            {
                SetPayDes(InvalidBtnText);
            }

            // A zero vector counts as "not set", so the local origin can't be used as a
            // replacement position.
            if (InvalidPricePos.sqrMagnitude != 0)
            {
                payRmbCost.transform.localPosition = InvalidPricePos;
            }
            if (InvalidPriceSize != 0)
            {
                payRmbCost.fontSize = InvalidPriceSize;
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(rmbAddStr))
            {   //追加文字
                payRmbCost.text += rmbAddStr;
            }
        }
    }

    /// <summary>
    /// 设置购买描述
    /// </summary>
    private void SetPayDes(string str)
    {
        if (payDes != null)
        {
            payDes.text = str;
        }
    }
}
