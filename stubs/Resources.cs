// Stand-in for Unity's Resources: Load returns the prefab the host registered under that path.
namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            return Host.Prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }
}
