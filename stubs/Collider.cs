// Stand-in for Unity's Collider: always a box, the unit cube scaled by the world scale around the world position.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField] private bool trigger;

        public bool isTrigger
        {
            get => trigger;
            set => trigger = value;
        }

        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z)));
            }
        }

        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            return bounds.ClosestPoint(position);
        }
    }
}
