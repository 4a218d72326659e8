/*
 * Gives a nested panel a log page name by delegating to the nearest ancestor ILogPage, which is
 * found once and cached. Its extra string is empty unless a subclass overrides it.
 */
using UnityEngine;

public class SecondaryPanelLogPage : MonoBehaviour, ILogPage
{

    private ILogPage m_parentLogPage;

    private ILogPage parentLogPage
    {
        get
        {
            if (m_parentLogPage == null)
            {
                // The search starts at the parent because this component is itself an ILogPage. A
                // null result isn't cached, so the search repeats on each access.
                Transform t = transform.parent;
                while (t != null && t.GetComponent<ILogPage>() == null)
                {
                    t = t.parent;
                }
                m_parentLogPage = t != null ? t.GetComponent<ILogPage>() : null;
            }
            return m_parentLogPage;
        }
    }

    public string getCurPage()
    {
        if (parentLogPage != null)
        {
            return parentLogPage.getCurPage();
        }
        return string.Empty;
    }

    public virtual string getExtralString()
    {
        return string.Empty;
    }
}
