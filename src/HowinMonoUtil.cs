using UnityEngine;

namespace Engine.Utility
{
    public static class HowinMonoUtil
    {
        /// <summary>
        /// Puts the object under the parent at its origin, unscaled and unrotated.
        /// </summary>
        public static void ResetLocal(Transform t, Transform parent)
        {
            t.SetParent(parent);
            t.localPosition = Vector3.zero;
            t.localScale = Vector3.one;
            t.localEulerAngles = Vector3.zero;
        }

        public static void SetLayer(GameObject go, int layer)
        {
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
            {
                t.gameObject.layer = layer;
            }
        }
    }
}
