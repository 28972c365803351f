// Stand-in for Unity's RaycastHit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        internal RaycastHit(Collider collider, Vector3 point, float distance)
        {
            this.collider = collider;
            this.point = point;
            this.distance = distance;
        }

        /// <summary>
        /// Unity's hit also gives normal and transform.
        /// </summary>
        public Collider collider { get; }
        public Vector3 point { get; }
        public float distance { get; }
    }
}
