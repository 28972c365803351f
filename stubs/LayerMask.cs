// Stand-in for Unity's LayerMask: the masks of the project's named layers (Terrain is layer 3).
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly string[] LayerNames = { "Default", "TransparentFX", "Ignore Raycast", "Terrain" };

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string layerName in layerNames)
            {
                int layer = Array.IndexOf(LayerNames, layerName);
                if (layer >= 0)
                {
                    mask |= 1 << layer;
                }
            }
            return mask;
        }
    }
}
