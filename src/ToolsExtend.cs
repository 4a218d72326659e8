using UnityEngine;

namespace Engine.Utility
{
    public static class ToolsExtend
    {
        /// <summary>
        /// How long the particles under the object play: the longest delay plus duration or
        /// lifetime, whichever is longer.
        /// </summary>
        public static float GetParticleTotalTime(Transform root)
        {
            float total = 0f;
            foreach (ParticleSystem ps in root.GetComponentsInChildren<ParticleSystem>(true))
            {
                total = System.Math.Max(total, ps.startDelay + System.Math.Max(ps.duration, ps.startLifetime));
            }
            return total;
        }
    }
}
