// Stand-in for Unity's Transform: a parent, local position and scale; world position = parent's world
// position + parent's world scale x localPosition. Rotation is stored, never applied.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();
        private Transform _parent;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Transform parent => _parent;
        public Transform root => _parent == null ? this : _parent.root;

        public Quaternion rotation
        {
            // World rotation equals the local rotation here, even under a rotated parent, while
            // Unity combines it with every parent's rotation.
            get => localRotation;
            set => localRotation = value;
        }

        public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

        public Vector3 position
        {
            // Parents' rotations are never applied to localPosition here, unlike Unity, which
            // rotates it as well as scaling it.
            get => _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition);
            set => localPosition = _parent == null ? value : Divide(value - _parent.position, _parent.lossyScale);
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 worldPosition = position;
            Vector3 worldScale = lossyScale;
            _parent?.Children.Remove(this);
            _parent = newParent;
            _parent?.Children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                localScale = _parent == null ? worldScale : Divide(worldScale, _parent.lossyScale);
            }
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            float pitch = -MathF.Atan2(direction.y, MathF.Sqrt(direction.x * direction.x + direction.z * direction.z));
            rotation = Quaternion.Euler(pitch * 180f / MathF.PI, MathF.Atan2(direction.x, direction.z) * 180f / MathF.PI, 0f);
        }

        private static Vector3 Divide(Vector3 value, Vector3 scale)
        {
            return new Vector3(scale.x == 0 ? 0 : value.x / scale.x, scale.y == 0 ? 0 : value.y / scale.y, scale.z == 0 ? 0 : value.z / scale.z);
        }
    }
}
