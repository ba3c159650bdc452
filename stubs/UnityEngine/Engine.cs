// Stands in for the Unity player itself (stand-in only, not a Unity API): the list of live objects, the
// message loop (Awake, OnEnable, Start, FixedUpdate, Update, coroutines, LateUpdate, OnDisable, OnDestroy),
// Instantiate and Destroy, scene loads, and the blank placeholders that take the place of prefabs and
// scene parts that are not written. The host and the tests drive it with Frame()/Frames(n).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> sObjects = new List<GameObject>();
		static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> sDestroys = new List<KeyValuePair<Object, float>>();
		internal static readonly List<KeyValuePair<string, LoadSceneMode>> sPendingLoads = new List<KeyValuePair<string, LoadSceneMode>>();
		static int sSuspend;        // > 0 while a scene is built or a clone is made: Awake/OnEnable wait
		static float sFixedAccum;

		// placeholders fill their fields with placeholder children this many levels deep
		const int MaxFillLevel = 4;
		static readonly List<Type> sFilling = new List<Type>();
		// the names of the objects the host's scenes hold: one absent now is in another scene, not made up
		static readonly HashSet<string> sSceneNames = new HashSet<string>();

		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		public static bool QuitRequested { get; internal set; }

		// all live objects, in creation order (for the host's "show")
		public static IEnumerable<GameObject> Objects
		{
			get { return sObjects.FindAll(go => !go.mDestroyed); }
		}

		internal static void Register(GameObject go) { sObjects.Add(go); }

		// ---- the frame ----

		public static void Frames(int n)
		{
			for (int i = 0; i < n; i++) Frame();
		}

		public static void Frame()
		{
			Time.sFrameCount++;
			RunStarts();

			sFixedAccum += Time.deltaTime;
			for (int steps = 0; Time.fixedDeltaTime > 0f && sFixedAccum >= Time.fixedDeltaTime - 1E-06f; steps++)
			{
				if (steps == 8) { sFixedAccum = 0f; break; }
				sFixedAccum -= Time.fixedDeltaTime;
				Time.sInFixed = true;
				try { SendAll("FixedUpdate"); }
				finally { Time.sInFixed = false; }
			}

			SendAll("Update");
			RunCoroutines();
			SendAll("LateUpdate");

			EndOfFrame();
			Time.Advance();
		}

		static bool Live(MonoBehaviour mb)
		{
			return !mb.mDestroyed && mb.mAwoken && mb.mEnabled && mb.gameObject.activeInHierarchy;
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 8; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in sBehaviours.ToArray())
				{
					if (mb.mStarted || !Live(mb)) continue;
					mb.mStarted = true;
					any = true;
					Send(mb, "Start");
				}
				if (!any) break;
			}
		}

		static void SendAll(string message)
		{
			foreach (MonoBehaviour mb in sBehaviours.ToArray())
				if (mb.mStarted && Live(mb)) Send(mb, message);
		}

		// destroys that are due, then scene loads (and what a loaded scene's Awake destroyed)
		static void EndOfFrame()
		{
			for (int pass = 0; pass < 8; pass++)
			{
				List<Object> due = new List<Object>();
				sDestroys.RemoveAll(p =>
				{
					if (p.Value > Time.time + 1E-05f) return false;
					due.Add(p.Key);
					return true;
				});
				foreach (Object o in due) DestroyNow(o);
				if (sPendingLoads.Count == 0)
				{
					if (due.Count == 0) break;
					continue;
				}
				KeyValuePair<string, LoadSceneMode> load = sPendingLoads[0];
				sPendingLoads.RemoveAt(0);
				LoadScene(load.Key, load.Value);
			}

			sObjects.RemoveAll(go => go.mDestroyed);
			sBehaviours.RemoveAll(mb => mb.mDestroyed);
			sCoroutines.RemoveAll(c => c.mDone);
		}

		// ---- host and test hooks ----

		public static void Reset()
		{
			foreach (GameObject go in sObjects.ToArray())
				if (!go.mDestroyed && go.transform.parent == null) DestroyNow(go);
			sObjects.Clear();
			sBehaviours.Clear();
			sCoroutines.Clear();
			sDestroys.Clear();
			sPendingLoads.Clear();
			sFilling.Clear();
			sSceneNames.Clear();
			sSuspend = 0;
			sFixedAccum = 0f;
			QuitRequested = false;
			Application.OpenedURLs.Clear();
			Resources.sCache.Clear();
			SceneManager.sActive = "";
			Time.Reset();
		}

		public static void ApplicationFocus(bool focus) { SendLive("OnApplicationFocus", focus); }
		public static void ApplicationPause(bool pause) { SendLive("OnApplicationPause", pause); }
		public static void ApplicationQuit() { SendLive("OnApplicationQuit"); }

		static void SendLive(string message, params object[] args)
		{
			foreach (MonoBehaviour mb in sBehaviours.ToArray())
				if (!mb.mDestroyed && mb.mAwoken && mb.gameObject.activeInHierarchy) Send(mb, message, args);
		}

		// ---- messages, called by reflection as Unity does (private methods too) ----

		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> sMethods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		static MethodInfo Method(Type type, string name, int argc)
		{
			Dictionary<string, MethodInfo> d;
			if (!sMethods.TryGetValue(type, out d)) sMethods[type] = d = new Dictionary<string, MethodInfo>();
			MethodInfo mi;
			if (d.TryGetValue(name, out mi)) return mi;
			for (Type t = type; mi == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(All))
					if (m.Name == name && m.GetParameters().Length == argc && !m.IsGenericMethodDefinition) { mi = m; break; }
			d[name] = mi;
			return mi;
		}

		internal static void Send(MonoBehaviour mb, string message, params object[] args)
		{
			MethodInfo mi = Method(mb.GetType(), message, args.Length);
			if (mi == null) return;
			try
			{
				object r = mi.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
				IEnumerator e = r as IEnumerator;
				if (e != null) StartCoroutine(mb, e);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		// ---- activation ----

		internal static void Activate(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.mDestroyed || !mb.gameObject.activeInHierarchy) return;
			if (!mb.mAwoken)
			{
				mb.mAwoken = true;
				Send(mb, "Awake");
			}
			if (mb.mEnabled && !mb.mOnEnabled && !mb.mDestroyed && mb.gameObject.activeInHierarchy)
			{
				mb.mOnEnabled = true;
				Send(mb, "OnEnable");
			}
		}

		static void Deactivate(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			StopCoroutines(mb);
			if (!mb.mOnEnabled) return;
			mb.mOnEnabled = false;
			Send(mb, "OnDisable");
		}

		static void ActivateTree(GameObject go)
		{
			if (go.mDestroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.mComponents.ToArray()) Activate(c);
			foreach (Transform child in go.transform.mChildren.ToArray()) ActivateTree(child.gameObject);
		}

		static void DeactivateTree(GameObject go)
		{
			foreach (Component c in go.mComponents.ToArray()) Deactivate(c);
			foreach (Transform child in go.transform.mChildren.ToArray())
				if (child.gameObject.mActiveSelf) DeactivateTree(child.gameObject);
		}

		// called after SetActive or SetParent changed what is active
		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (wasActive && !now) DeactivateTree(go);
			else if (!wasActive && now && sSuspend == 0) ActivateTree(go);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.mAwoken || !mb.gameObject.activeInHierarchy) return;
			if (!mb.mEnabled && mb.mOnEnabled)
			{
				mb.mOnEnabled = false;
				Send(mb, "OnDisable");
			}
			else if (mb.mEnabled && !mb.mOnEnabled && sSuspend == 0)
			{
				mb.mOnEnabled = true;
				Send(mb, "OnEnable");
			}
		}

		// builds a registered scene; Awake/OnEnable follow once all of it is there, as when Unity loads a scene
		internal static void BuildScene(Action build)
		{
			sSuspend++;
			try { build(); }
			catch (Exception e) { Debug.LogException(e); }
			finally { sSuspend--; }
			if (sSuspend > 0) return;
			foreach (GameObject go in sObjects)
				if (!go.mPlaceholder && go.PlaceholderOwner() == null) sSceneNames.Add(go.name);
			foreach (GameObject go in sObjects.ToArray())
				if (!go.mDestroyed && go.activeInHierarchy)
					foreach (Component c in go.mComponents.ToArray()) Activate(c);
		}

		static void LoadScene(string name, LoadSceneMode mode)
		{
			Action build;
			if (!SceneManager.sScenes.TryGetValue(name, out build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			if (mode == LoadSceneMode.Single)
			{
				foreach (GameObject go in sObjects.ToArray())
					if (!go.mDestroyed && go.transform.parent == null && !go.mKeepOnLoad) DestroyNow(go);
				sDestroys.RemoveAll(p => Object.IsNull(p.Key));
				SceneManager.sActive = name;
			}
			BuildScene(build);
		}

		// ---- components ----

		internal static bool CanAdd(Type t)
		{
			return t != null && t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
				&& typeof(Component).IsAssignableFrom(t) && !typeof(Transform).IsAssignableFrom(t);
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
			if (!CanAdd(type))
			{
				Debug.LogError("AddComponent: '" + type + "' is not a component that can be added.");
				return null;
			}
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new Type[] { req.m_Type0, req.m_Type1, req.m_Type2 })
					if (t != null && go.Own(t) == null && CanAdd(t)) AddComponent(go, t);

			Component c = (Component)Activator.CreateInstance(type, true);
			c.mGameObject = go;
			go.mComponents.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				sBehaviours.Add(mb);
				InitFields(mb, SerializedFields(type, true), 0);
				// Unity leaves unassigned references null. Here a script added to a placeholder
				// gets a placeholder object, component or blank asset for each one, and the host's
				// hook runs before its Awake.
				if (go.PlaceholderOwner() != null)
				{
					FillPlaceholderFields(mb);
					if (PlaceholderScript != null) PlaceholderScript(mb);
				}
			}
			if (sSuspend == 0 && go.activeInHierarchy) Activate(c);
			return c;
		}

		// stand-in only: the host's hook for a script added to a placeholder, before its Awake (what the prefab held)
		public static Action<MonoBehaviour> PlaceholderScript;
		// stand-in only: the host's hook for a name GameObject.Find finds no object for: the part made for it, or null
		public static Func<string, GameObject> FindMissing;

		// ---- serialized fields, as Unity's serializer sees them ----

		static List<FieldInfo> SerializedFields(Type type, bool scriptOnly)
		{
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				if (scriptOnly && t.Assembly == typeof(Engine).Assembly) break;
				foreach (FieldInfo f in t.GetFields(All))
					if (!f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized
						&& (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType))
						list.Add(f);
			}
			return list;
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
			// A list of lists or arrays passes this check, though Unity's serializer does not
			// serialize nested lists.
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (t.Assembly == typeof(Engine).Assembly && t.IsValueType) return true;
			return SerializableClass(t) || (t.IsValueType && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly);
		}

		static bool SerializableClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t)
				&& !typeof(Object).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly
				&& t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		// unset serialized arrays and lists are empty, serializable classes are made, as in Unity
		static void InitFields(object o, List<FieldInfo> fields, int depth)
		{
			foreach (FieldInfo f in fields)
			{
				if (f.GetValue(o) != null) continue;
				Type t = f.FieldType;
				if (t.IsArray) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType) f.SetValue(o, Activator.CreateInstance(t));
				else if (SerializableClass(t) && depth < 5)
				{
					object v = Activator.CreateInstance(t, true);
					InitFields(v, SerializedFields(t, false), depth + 1);
					f.SetValue(o, v);
				}
			}
		}

		// a script on a placeholder: its null references to objects get blank placeholders
		static void FillPlaceholderFields(MonoBehaviour mb)
		{
			GameObject go = mb.gameObject;
			GameObject owner = go.PlaceholderOwner();
			int level = go.mPlaceholder ? go.mFillLevel : owner.mFillLevel;
			if (level >= MaxFillLevel) return;
			sFilling.Add(mb.GetType());
			try
			{
				foreach (FieldInfo f in SerializedFields(mb.GetType(), true))
				{
					Type t = f.FieldType;
					if (!typeof(Object).IsAssignableFrom(t) || !Object.IsNull((Object)f.GetValue(mb))) continue;
					Object v = null;
					if (t == typeof(GameObject)) v = MakePlaceholder(f.Name, go.transform, level + 1);
					else if (typeof(Transform).IsAssignableFrom(t)) v = MakePlaceholder(f.Name, go.transform, level + 1).transform;
					else if (typeof(Component).IsAssignableFrom(t))
					{
						if (CanAdd(t) && !sFilling.Contains(t) && !InScene(t))
							v = MakePlaceholder(f.Name, go.transform, level + 1).AddComponent(t);
					}
					else v = MakeAsset(t, f.Name);
					if (v != null) f.SetValue(mb, v);
				}
			}
			finally
			{
				sFilling.RemoveAt(sFilling.Count - 1);
			}
		}

		// a script the scene itself holds (a manager) is not made again inside a prefab
		static bool InScene(Type t)
		{
			if (t.Assembly == typeof(Engine).Assembly) return false;
			foreach (GameObject go in sObjects)
				if (!go.mDestroyed && go.PlaceholderOwner() == null)
					foreach (Component c in go.mComponents)
						if (c.GetType() == t && !c.mDestroyed) return true;
			return false;
		}

		internal static GameObject MakePlaceholder(string name, Transform parent, int level)
		{
			GameObject go = new GameObject(name, parent != null && parent.gameObject.mAsset);
			go.mPlaceholder = true;
			go.mFillLevel = level;
			if (parent != null) go.transform.SetParent(parent, false);
			return go;
		}

		// blank art (sprite, material, sound...) for what is not written; text data is not made up
		internal static Object MakeAsset(Type t, string name)
		{
			if (t == typeof(TextAsset) || t == typeof(Object) || t.IsAbstract) return null;
			if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
			Object o = (Object)Activator.CreateInstance(t, true);
			o.name = name;
			return o;
		}

		// ---- find ----

		internal static GameObject Find(string name)
		{
			GameObject go = Lookup(name, true);
			if (go != null || Lookup(name, false) != null || sSceneNames.Contains(name)) return go;
			// no object holds the name: it is what a missing prefab or scene part would have held (a part of
			// the live window the host names, else a root)
			if ((go = FindMissing != null ? FindMissing(name) : null) != null) return go;
			// Unity's GameObject.Find returns null when no object holds the name. Here a name that
			// no scene holds gets a chain of new placeholder objects, one for each non-empty part
			// of the path.
			Transform t = null;
			foreach (string part in name.Split('/'))
				if (part.Length > 0) t = MakePlaceholder(part, t, 0).transform;
			return t == null ? null : t.gameObject;
		}

		static GameObject Lookup(string name, bool activeOnly)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in sObjects)
			{
				if (go.mDestroyed || go.name != parts[0] || (activeOnly && !go.activeInHierarchy)) continue;
				if (name.StartsWith("/") && go.transform.parent != null) continue;
				Transform t = go.transform;
				for (int i = 1; i < parts.Length && t != null; i++)
				{
					Transform next = null;
					foreach (Transform c in t.mChildren)
						if (c.name == parts[i] && (!activeOnly || c.gameObject.activeInHierarchy)) { next = c; break; }
					t = next;
				}
				if (t != null) return t.gameObject;
			}
			return null;
		}

		internal static List<Object> FindObjects(Type type)
		{
			List<Object> list = new List<Object>();
			foreach (GameObject go in sObjects)
			{
				if (go.mDestroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (Component c in go.mComponents)
					if (!c.mDestroyed && type.IsInstanceOfType(c)) list.Add(c);
			}
			return list;
		}

		// ---- instantiate: the copy keeps its own references inside the copied hierarchy ----

		internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? pos, Quaternion? rot)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) return original.CloneAsset();

			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone;
			sSuspend++;
			try
			{
				clone = CloneTree(src, map);
				clone.name = src.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> p in map)
					if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, map);

				Transform t = clone.transform;
				Vector3 wp = src.transform.position;
				Quaternion wr = src.transform.rotation;
				t.SetParent(parent, false);
				if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
				else if (parent == null || worldSpace) { t.position = wp; t.rotation = wr; }
			}
			finally
			{
				sSuspend--;
			}
			if (sSuspend == 0) ActivateTree(clone);
			Object result;
			return map.TryGetValue(original, out result) ? result : clone;
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject dst = new GameObject(src.name, false);
			dst.tag = src.tag;
			dst.layer = src.layer;
			dst.mActiveSelf = src.mActiveSelf;
			dst.mPlaceholder = src.mPlaceholder;
			dst.mFillLevel = src.mFillLevel;
			map[src] = dst;

			RectTransform s = src.mTransform, d = dst.mTransform;
			map[s] = d;
			d.mLocalPosition = s.mLocalPosition;
			d.mLocalRotation = s.mLocalRotation;
			d.mLocalScale = s.mLocalScale;
			d.mAnchorMin = s.mAnchorMin;
			d.mAnchorMax = s.mAnchorMax;
			d.mPivot = s.mPivot;
			d.mSizeDelta = s.mSizeDelta;

			foreach (Component sc in src.mComponents)
			{
				if (sc.mDestroyed || sc is Transform) continue;
				Component dc = (Component)Activator.CreateInstance(sc.GetType(), true);
				dc.mGameObject = dst;
				dst.mComponents.Add(dc);
				if (sc is Behaviour) ((Behaviour)dc).mEnabled = ((Behaviour)sc).mEnabled;
				if (dc is MonoBehaviour) sBehaviours.Add((MonoBehaviour)dc);
				map[sc] = dc;
			}
			foreach (Transform child in src.mTransform.mChildren)
			{
				if (child.gameObject.mDestroyed) continue;
				GameObject cc = CloneTree(child.gameObject, map);
				cc.mTransform.mParent = d;
				d.mChildren.Add(cc.mTransform);
			}
			return dst;
		}

		// scripts: their serialized fields; the engine's own components: all their state
		static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(src.GetType(), true))
				f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				if (t.Assembly != typeof(Engine).Assembly) continue;
				foreach (FieldInfo f in t.GetFields(All))
					if (!f.IsStatic && !f.IsInitOnly && !f.IsLiteral) f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
			}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return null;
			Object o = v as Object;
			if (o != null)
			{
				Object m;
				return map.TryGetValue(o, out m) ? m : o;
			}
			Type t = v.GetType();
			if (t.IsArray && t.GetArrayRank() == 1)
			{
				Array a = (Array)v, n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) n.Add(CopyValue(e, map, depth));
				return n;
			}
			// an event keeps no listeners added by code, as Unity copies only those set in the editor
			if (v is Events.UnityEventBase) return Activator.CreateInstance(t);
			if (SerializableClass(t) && depth < 5)
			{
				object n = Activator.CreateInstance(t, true);
				foreach (FieldInfo f in SerializedFields(t, false)) f.SetValue(n, CopyValue(f.GetValue(v), map, depth + 1));
				return n;
			}
			return v;
		}

		// ---- destroy ----

		internal static void Destroy(Object o, float t)
		{
			if (Object.IsNull(o)) return;
			if (o is Transform)
			{
				Debug.LogError("Destroying the transform component is not allowed.");
				return;
			}
			sDestroys.Add(new KeyValuePair<Object, float>(o, Time.time + t));
		}

		internal static void DestroyNow(Object o)
		{
			if (Object.IsNull(o)) return;
			GameObject go = o as GameObject;
			Component comp = o as Component;
			if (go != null)
			{
				List<GameObject> all = new List<GameObject>();
				Collect(go, all);
				if (go.activeInHierarchy) DeactivateTree(go);
				foreach (GameObject g in all)
					foreach (Component c in g.mComponents.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).mAwoken && !c.mDestroyed) Send((MonoBehaviour)c, "OnDestroy");
				if (go.transform.mParent != null) go.transform.mParent.mChildren.Remove(go.transform);
				foreach (GameObject g in all)
				{
					g.mDestroyed = true;
					foreach (Component c in g.mComponents) c.mDestroyed = true;
				}
			}
			else if (comp != null)
			{
				if (comp is Transform) return;
				if (comp.gameObject.activeInHierarchy) Deactivate(comp);
				if (comp is MonoBehaviour && ((MonoBehaviour)comp).mAwoken) Send((MonoBehaviour)comp, "OnDestroy");
				comp.gameObject.mComponents.Remove(comp);
				comp.mDestroyed = true;
			}
			else o.mDestroyed = true;
		}

		static void Collect(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform c in go.transform.mChildren) Collect(c.gameObject, all);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.mOwner = mb;
			c.mRoutine = routine;
			sCoroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.mSteppedFrame = Time.sFrameCount;
			bool more;
			try { more = c.mRoutine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more || c.mDone)
			{
				c.mDone = true;
				return;
			}
			object y = c.mRoutine.Current;
			// a yielded enumerator runs as a nested coroutine (a CustomYieldInstruction too)
			if (y is IEnumerator) y = StartCoroutine(c.mOwner, (IEnumerator)y);
			c.mWait = y;
		}

		static bool Ready(Coroutine c)
		{
			object w = c.mWait;
			if (w == null) return true;
			if (w is Coroutine) return ((Coroutine)w).mDone;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			// a web request or WWW: waits until its isDone
			PropertyInfo p = w.GetType().GetProperty("isDone");
			if (p != null && p.PropertyType == typeof(bool)) return (bool)p.GetValue(w);
			FieldInfo f = w.GetType().GetField("isDone");
			if (f != null && f.FieldType == typeof(bool)) return (bool)f.GetValue(w);
			return true;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in sCoroutines.ToArray())
			{
				if (c.mDone || c.mSteppedFrame == Time.sFrameCount) continue;
				if (Object.IsNull(c.mOwner) || !c.mOwner.gameObject.activeInHierarchy) { c.mDone = true; continue; }
				if (Ready(c)) Step(c);
			}
		}

		static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine c in sCoroutines)
				if (c.mOwner == (object)mb) c.mDone = true;
		}
	}
}
