// Stand-in for Unity's SceneManager: loading destroys the scene's objects at the frame's end and has the
// host's builder for that index make the new ones.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Host.ActiveSceneIndex };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Host.SceneToLoad = sceneBuildIndex;
        }
    }
}
