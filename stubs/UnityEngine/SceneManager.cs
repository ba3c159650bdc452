// Stands in for UnityEngine.SceneManagement. Scenes are not written: the host registers a builder for
// each scene name (AddScene, stand-in only) and LoadScene runs it at the end of the frame, as Unity
// applies a load; a Single load first destroys every root object not kept by DontDestroyOnLoad.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		public string name { get; internal set; }
		public bool IsValid() { return !string.IsNullOrEmpty(name); }
	}

	public static class SceneManager
	{
		internal static readonly Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
		internal static string sActive = "";

		// stand-in only: build creates the scene's root objects
		public static void AddScene(string name, Action build) { sScenes[name] = build; }

		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			Engine.sPendingLoads.Add(new KeyValuePair<string, LoadSceneMode>(sceneName, mode));
		}

		public static Scene GetActiveScene()
		{
			Scene s = new Scene();
			s.name = sActive;
			return s;
		}
	}
}
