// Stands in for Unity's static services: Time, Application, Debug, Screen, QualitySettings and Input, with
// their enums. Time advances a fixed step a frame (Engine.Frame); the device answers come from this
// machine (no screen or touches, no key but the host's; no network) and the host or a test may set them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal const float Step = 1f / 60f;
		internal static int sFrameCount;
		internal static bool sInFixed;

		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = Step;
		public static float deltaTime { get { return sInFixed ? fixedDeltaTime : Step * timeScale; } }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get { return sFrameCount; } }

		internal static void Advance()
		{
			time += Step * timeScale;
			realtimeSinceStartup += Step;
		}

		internal static void Reset()
		{
			sFrameCount = 0;
			time = realtimeSinceStartup = 0f;
			timeScale = 1f;
			fixedDeltaTime = Step;
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8,
		Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17,
		Hungarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25,
		Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33,
		Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40,
		ChineseTraditional = 41, Unknown = 42, Hindi = 43
	}

	public static class Application
	{
		static string sPersistentDataPath;

		// the host or a test sets it; by default a folder under the system temp
		public static string persistentDataPath
		{
			get
			{
				if (sPersistentDataPath == null) sPersistentDataPath = Path.Combine(Path.GetTempPath(), "unity-persistent");
				Directory.CreateDirectory(sPersistentDataPath);
				return sPersistentDataPath;
			}
			set { sPersistentDataPath = value; }
		}

		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

		// player settings: not in the scripts, so empty unless the host sets them
		public static string version { get; set; } = "";
		public static string identifier { get; set; } = "";

		public static RuntimePlatform platform { get; set; } = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
			: OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage { get; set; } = Language(CultureInfo.CurrentUICulture);
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
		public static int targetFrameRate { get; set; } = -1;

		// pages asked for with OpenURL, in order
		public static readonly List<string> OpenedURLs = new List<string>();

		public static void OpenURL(string url)
		{
			OpenedURLs.Add(url);
			Console.Out.WriteLine("OpenURL: " + url);
		}

		public static void Quit() { Engine.QuitRequested = true; }

		static SystemLanguage Language(CultureInfo c)
		{
			string n = c.Name;
			if (n.StartsWith("zh")) return (n.Contains("Hant") || n.EndsWith("TW") || n.EndsWith("HK") || n.EndsWith("MO")) ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
			switch (c.TwoLetterISOLanguageName)
			{
				case "af": return SystemLanguage.Afrikaans;
				case "ar": return SystemLanguage.Arabic;
				case "bg": return SystemLanguage.Bulgarian;
				case "cs": return SystemLanguage.Czech;
				case "da": return SystemLanguage.Danish;
				case "nl": return SystemLanguage.Dutch;
				case "en": return SystemLanguage.English;
				case "fi": return SystemLanguage.Finnish;
				case "fr": return SystemLanguage.French;
				case "de": return SystemLanguage.German;
				case "el": return SystemLanguage.Greek;
				case "he": return SystemLanguage.Hebrew;
				case "hu": return SystemLanguage.Hungarian;
				case "is": return SystemLanguage.Icelandic;
				case "id": return SystemLanguage.Indonesian;
				case "it": return SystemLanguage.Italian;
				case "ja": return SystemLanguage.Japanese;
				case "ko": return SystemLanguage.Korean;
				case "nb": case "nn": case "no": return SystemLanguage.Norwegian;
				case "pl": return SystemLanguage.Polish;
				case "pt": return SystemLanguage.Portuguese;
				case "ro": return SystemLanguage.Romanian;
				case "ru": return SystemLanguage.Russian;
				case "sr": case "hr": return SystemLanguage.SerboCroatian;
				case "sk": return SystemLanguage.Slovak;
				case "sl": return SystemLanguage.Slovenian;
				case "es": return SystemLanguage.Spanish;
				case "sv": return SystemLanguage.Swedish;
				case "th": return SystemLanguage.Thai;
				case "tr": return SystemLanguage.Turkish;
				case "uk": return SystemLanguage.Ukrainian;
				case "vi": return SystemLanguage.Vietnamese;
				case "hi": return SystemLanguage.Hindi;
			}
			return SystemLanguage.Unknown;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(Text(message)); }
		public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + Text(message)); }
		public static void LogError(object message) { Console.Out.WriteLine("Error: " + Text(message)); }

		public static void LogException(Exception e)
		{
			// the script's own frames, not the engine's reflection call below them
			string trace = e.StackTrace ?? "";
			int cut = trace.IndexOf("   at System.Reflection.");
			int stub = trace.IndexOf("   at InvokeStub_");
			if (stub >= 0 && (cut < 0 || stub < cut)) cut = stub;
			if (cut > 0) trace = trace.Substring(0, cut).TrimEnd();
			Console.Out.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + Environment.NewLine + trace);
		}

		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
	}

	// no screen here: the size the host or a test sets (1280x800, the scripts' reference size, by default)
	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 800;
		public static Rect safeArea { get { return new Rect(0f, 0f, width, height); } }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	public enum KeyCode { None = 0, Escape = 27, P = 112 }

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	// no keyboard or touch screen: no key is down but the one the host presses for a frame, and there are no touches
	public static class Input
	{
		// stand-in only: the key the host holds down for one frame
		public static KeyCode KeyDown { get; set; }

		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyDown(KeyCode key) { return key == KeyDown; }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
	}
}
