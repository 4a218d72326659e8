using UnityEngine;

/// <summary>
/// Gives the renderers under it their drawing order; a UIDepth further down orders its own.
/// </summary>
public class UIDepth : MonoBehaviour
{
    public bool isUI = true;
    public int order;

    public void Start()
    {
        setDepth();
    }

    public void setDepth()
    {
        foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
        {
            Transform t = r.transform;
            while (t.GetComponent<UIDepth>() == null)
            {
                t = t.parent;
            }
            if (t == transform)
            {
                r.sortingOrder = order;
            }
        }
    }
}
