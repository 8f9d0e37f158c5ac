// Stand-in for UnityEngine.SceneManagement: scenes come from Engine.RegisterScene; loads happen at the end of the frame.
namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get { return Engine.s_listSceneNames.IndexOf(name); } }
		public bool isLoaded { get { return IsValid(); } }
		public bool IsValid() { return !string.IsNullOrEmpty(name); }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Engine.s_strScene }; }
		public static void LoadScene(string sceneName) { Engine.s_strPendingScene = sceneName; }
		/// <summary>
		/// mode is ignored, so Additive replaces the current scene as Single does; Unity keeps the
		/// loaded scenes for Additive.
		/// </summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadScene(sceneName); }
		public static void LoadScene(int sceneBuildIndex) { LoadScene(Engine.s_listSceneNames[sceneBuildIndex]); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			AsyncOperation op = new AsyncOperation();
			op.m_strScene = sceneName;
			Engine.s_listAsync.Add(op);
			return op;
		}
	}
}
