using Engine.Utility;
using UnityEngine;

/// <summary>
/// Shows one effect at a time: a new one replaces the one shown before.
/// </summary>
public class EffectItemControl
{
    private GameObject mEffect;

    public void Show(string path, Transform parent)
    {
        if (mEffect)
        {
            Object.Destroy(mEffect);
        }
        GameObject prefab = Singleton<ResourceMgr>.Instance.LoadEffect(path);
        if (prefab != null)
        {
            mEffect = Object.Instantiate(prefab);
            HowinMonoUtil.ResetLocal(mEffect.transform, parent);
        }
    }
}
