// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): the host registers a builder for each scene name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static Dictionary<string, Action> builders = new Dictionary<string, Action>();

		private static Scene active;

		private static string pending;

		public static Scene GetActiveScene()
		{
			return active;
		}

		public static void LoadScene(string sceneName)
		{
			pending = sceneName;
		}

		/// <summary>
		/// At the end of the frame: destroys the roots not kept by DontDestroyOnLoad and builds the new scene.
		/// </summary>
		internal static void LoadPending()
		{
			if (pending == null)
			{
				return;
			}
			foreach (GameObject root in GameObject.all.Where(g => g.transform.parent == null && !g.kept).ToList())
			{
				Object.Destroy(root);
			}
			active.name = pending;
			pending = null;
			builders[active.name]();
		}
	}
}
