// A stand-in for Unity's scene loading, not Unity itself.
namespace UnityEngine.SceneManagement;

public static class SceneManager {
    public static void LoadScene(string sceneName) {
        scene = sceneName;
        Engine.objects.Clear();
    }

    public static string scene;
}
