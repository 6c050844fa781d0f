// Stand-in for the Unity engine: UnityEngine.SceneManagement. A load happens at the end of the frame: every root object
// not kept by DontDestroyOnLoad is destroyed, then Engine.SceneLoader(name) builds the new scene.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var op = new AsyncOperation { scene = sceneName };
			Engine.RequestLoad(op);
			return op;
		}
	}
}
