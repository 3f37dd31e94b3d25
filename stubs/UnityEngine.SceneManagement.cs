// Stands in for Unity's SceneManager: a scene is loaded by name at the start of the next frame (see PlayerLoop).
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
    public static class SceneManager
    {
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => PlayerLoop.LoadScene(sceneName, mode == LoadSceneMode.Single);
    }
}
