// Stand-in for Unity's Physics: rays against every collider's box; a ray starting inside a box misses it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Ray ray)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider collider in Host.LiveComponents<Collider>())
            {
                // Every collider is tested as its axis-aligned bounds box, where Unity tests the
                // collider's real shape.
                if (HitDistance(collider.bounds, ray, out float distance))
                {
                    hits.Add(new RaycastHit(collider, ray.origin + ray.direction * distance, distance));
                }
            }
            return hits.ToArray();
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction)
        {
            return RaycastAll(new Ray(origin, direction));
        }

        private static bool HitDistance(Bounds box, Ray ray, out float distance)
        {
            float near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float origin = ray.origin[axis];
                float direction = ray.direction[axis];
                if (Math.Abs(direction) < 1e-9f)
                {
                    if (origin < box.min[axis] || origin > box.max[axis])
                    {
                        distance = 0;
                        return false;
                    }
                    continue;
                }
                float first = (box.min[axis] - origin) / direction;
                float second = (box.max[axis] - origin) / direction;
                near = Math.Max(near, Math.Min(first, second));
                far = Math.Min(far, Math.Max(first, second));
            }
            distance = near;
            return near >= 0 && near <= far;
        }
    }
}
