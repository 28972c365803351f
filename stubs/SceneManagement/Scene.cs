// Stand-in for Unity's Scene: the loaded scene's build index.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }
}
