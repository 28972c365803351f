// Stand-in for Unity's MeshCollider: a box like every collider here.
namespace UnityEngine
{
    public class MeshCollider : Collider
    {
    }
}
