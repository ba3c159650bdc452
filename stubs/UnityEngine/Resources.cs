// Stands in for UnityEngine.Resources and TextAsset. A file under the build's Resources folder (src/Resources,
// copied beside the build) is a TextAsset, whatever its extension. Prefabs and art are engine assets that
// are not written: a prefab path gives a blank placeholder object, missing art a blank placeholder of the
// type asked for, and missing text data null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] mBytes;

		public TextAsset() : this("") { }
		public TextAsset(string text) { mBytes = Encoding.UTF8.GetBytes(text); }
		internal TextAsset(byte[] bytes) { mBytes = bytes; }

		public byte[] bytes { get { return mBytes; } }
		public string text { get { return Encoding.UTF8.GetString(mBytes).TrimStart('\uFEFF'); } }
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> sCache = new Dictionary<string, Object>();
		static readonly Dictionary<string, Action<GameObject>> sPrefabs = new Dictionary<string, Action<GameObject>>();

		// stand-in only: what the host knows a prefab held (its scripts, named children), added to its placeholder
		public static void AddPrefab(string path, Action<GameObject> build) { sPrefabs[path] = build; }

		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type type)
		{
			string key = path + "|" + type.FullName;
			Object o;
			if (sCache.TryGetValue(key, out o) && !Object.IsNull(o)) return o;
			string file = FindFile(path);
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (file != null && type.IsAssignableFrom(typeof(TextAsset)))
			{
				o = new TextAsset(File.ReadAllBytes(file));
				o.name = name;
			}
			else if (type == typeof(TextAsset)) return null;
			else if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				// a prefab: a blank placeholder, kept as an asset (not in the scene) like a loaded prefab
				GameObject go = new GameObject(name, true);
				go.mPlaceholder = true;
				Action<GameObject> build;
				if (sPrefabs.TryGetValue(path, out build)) build(go);
				o = type == typeof(Object) || type == typeof(GameObject) ? (Object)go : go.GetComponent(type);
			}
			else o = Engine.MakeAsset(type, name);
			if (o != null) sCache[key] = o;
			return o;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			List<T> list = new List<T>();
			if (!typeof(T).IsAssignableFrom(typeof(TextAsset))) return list.ToArray();
			string dir = Path.Combine(Root, path);
			List<string> files = new List<string>();
			string file = FindFile(path);
			if (file != null) files.Add(file);
			if (Directory.Exists(dir)) files.AddRange(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
			foreach (string f in files)
			{
				if (f.EndsWith(".meta")) continue;
				TextAsset t = new TextAsset(File.ReadAllBytes(f));
				t.name = Path.GetFileNameWithoutExtension(f);
				list.Add((T)(Object)t);
			}
			return list.ToArray();
		}

		// "Text/menu1" may be Text/menu1.txt, Text/menu1.bytes or Text/menu1
		static string FindFile(string path)
		{
			string full = Path.Combine(Root, path);
			if (File.Exists(full)) return full;
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string name = Path.GetFileName(full);
			foreach (string f in Directory.GetFiles(dir, name + ".*"))
				if (!f.EndsWith(".meta") && Path.GetFileNameWithoutExtension(f) == name) return f;
			return null;
		}
	}
}
