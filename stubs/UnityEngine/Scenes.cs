// Stand-in for the Unity engine: scene loading and the application. A scene is loaded at the end of
// the frame: its objects replace the current ones, built by what the host registered in Host.Scenes.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Host.sceneToLoad = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = Host.activeScene };
    }
}

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel => Host.activeScene;
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        public static void Quit() => Host.QuitRequested = true;
    }
}
