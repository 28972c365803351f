// Stand-in for Unity's Collision: what OnCollisionEnter and OnCollisionExit are told of the other object.
namespace UnityEngine
{
    public class Collision
    {
        internal Collision(Collider other)
        {
            collider = other;
        }

        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
    }
}
