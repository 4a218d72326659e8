using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What every panel shares: a log page with the id that pay requests carry, open while enabled,
/// with a mask that keeps the player's clicks off it while an animation runs.
/// </summary>
public abstract class RPGPanelBase : MonoBehaviour, ILogPage
{
    public int PanelID;
    private CanvasGroup mMask;

    public virtual void OnEnable()
    {
        UIManagerExten.openPanels.Add(this);
    }

    public virtual void OnDisable()
    {
        UIManagerExten.openPanels.Remove(this);
    }

    public string getCurPage()
    {
        return name;
    }

    public string getExtralString()
    {
        return string.Empty;
    }

    /// <summary>
    /// The descendant of that name, inactive ones included, or null.
    /// </summary>
    public Transform getPanelObject(string objName)
    {
        foreach (Transform t in GetComponentsInChildren<Transform>(true))
        {
            if (t.name == objName)
            {
                return t;
            }
        }
        return null;
    }

    public T getPanelObject<T>(string objName) where T : Component
    {
        Transform t = getPanelObject(objName);
        return t == null ? null : t.GetComponent<T>();
    }

    public virtual void OnButtonClicked(Button btn)
    {
    }

    public void ShowUIMask()
    {
        if (mMask == null)
        {
            mMask = gameObject.AddComponent<CanvasGroup>();
        }
        mMask.interactable = false;
    }

    public void HideUIMask()
    {
        if (mMask != null)
        {
            mMask.interactable = true;
        }
    }
}

/// <summary>
/// A panel type with one live instance; every button under the panel reports its clicks to
/// OnButtonClicked.
/// </summary>
public class RPGPanelBase<T> : RPGPanelBase where T : RPGPanelBase<T>
{
    public static T instance;

    public void Awake()
    {
        instance = (T)this;
        foreach (Button btn in GetComponentsInChildren<Button>(true))
        {
            Button button = btn;
            button.onClick.AddListener(() => OnButtonClicked(button));
        }
    }

    public void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
