// Stand-in for Unity's Quaternion: only its Euler angles are kept, since rotation is never applied here.
namespace UnityEngine
{
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }
}
