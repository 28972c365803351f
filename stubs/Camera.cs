// Stand-in for Unity's Camera: the screen is a top-down map, so a screen point (x, y) is the ray
// straight down from high above the world point (x, z) = (x, y).
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private const float RayHeight = 1000f;

        public static Camera main => Host.LiveComponents<Camera>().FirstOrDefault(camera => camera.CompareTag("MainCamera"));

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(new Vector3(position.x, RayHeight, position.y), Vector3.down);
        }
    }
}
