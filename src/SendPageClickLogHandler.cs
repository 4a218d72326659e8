/*
 * On Start, finds the nearest ancestor ILogPage and, when AutoSend is set, adds SendLogPage as a
 * click listener on the required Button. SendLogPage sends a page log with that page's name,
 * ButtonName and an extra string. The extra string is the highest normal level index, followed by
 * "_" and the page's own extra string if that is non-empty, for example "9_5003".
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Button))]
public class SendPageClickLogHandler : MonoBehaviour
{


    public string ButtonName = null;

    public bool AutoSend = true;


    [HideInInspector]
    private Button targetButton = null;

    static private LSDKInf _sdkInf;

    static private LSDKInf sdkInf
    {
        get
        {
            if (_sdkInf == null)
            {
                _sdkInf = new LSDKInf_Imply();
            }
            return _sdkInf;
        }
    }

    private ILogPage parentLogPagePanel = null;
    // Use this for initialization
    public void Start()
    {
        Transform t = transform.parent;
        while (t != null && t.GetComponent<ILogPage>() == null)
        {
            t = t.parent;
        }
        // parentLogPagePanel is set only here and SendLogPage reads it, so an ancestor page must
        // be found first.
        if (t != null)
        {
            parentLogPagePanel = t.GetComponent<ILogPage>();
            if (AutoSend)
            {
                gameObject.GetComponent<Button>().onClick.AddListener(SendLogPage);
            }
        }
    }

    public void SendLogPage()
    {
        string extralString = sdkInf.GetGameLevel(true).ToString();
        var s = parentLogPagePanel.getExtralString();
        if (!string.IsNullOrEmpty(s))
        {
            extralString += "_" + s;
        }
        LAldenia.Instance.logSender.SendPageLog(false, parentLogPagePanel.getCurPage(), ButtonName, extralString);
    }
}
