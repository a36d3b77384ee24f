// Stand-in for the Unity engine: scene loading. A load happens at the end of the frame (Engine.Frame),
// with the builder that the host registered for the scene's name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.pending = sceneName; }

        public static Scene GetActiveScene() { return new Scene { name = Engine.scene }; }
    }
}
