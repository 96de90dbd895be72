// Stand-in for Unity's scene management, not Unity itself: the frame loop (Engine) builds a loaded scene.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		internal static string active, pending;
		public static Scene GetActiveScene() => new Scene { name = active };

		/// <summary>The scene is swapped in at the start of the next frame.</summary>
		public static void LoadScene(string sceneName) => pending = sceneName;
	}
}
