using Engine.Utility;
using UnityEngine;

/// <summary>
/// Shows a copy of a model, the role's avatar, under this object in the UI.
/// </summary>
public class LoadModelCpnt : MonoBehaviour
{
    public void RefreshModel(GameObject model)
    {
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
        if (model != null)
        {
            GameObject copy = Instantiate(model);
            HowinMonoUtil.ResetLocal(copy.transform, transform);
            HowinMonoUtil.SetLayer(copy, LayerMask.NameToLayer("UI"));
        }
    }
}
