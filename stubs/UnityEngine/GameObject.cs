// Stands in for UnityEngine.GameObject: name, tag, layer, active state, components, Find by name and tag.
// Every object's transform is a RectTransform. Blank placeholder objects (prefabs and scene parts that
// are not written) grow the components the scripts ask for; see Engine.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal RectTransform mTransform;
		internal bool mActiveSelf = true;
		internal bool mKeepOnLoad;
		internal bool mAsset;          // a prefab (Resources.Load): not in the scene, gets no messages
		internal bool mPlaceholder;    // blank stand-in for something only a prefab or a scene held
		internal int mFillLevel;       // placeholder children made to fill fields are one level deeper

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			mAsset = asset;
			mTransform = new RectTransform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			if (!asset) Engine.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return mTransform; } }
		public bool activeSelf { get { return mActiveSelf; } }

		public bool activeInHierarchy
		{
			get { return !mAsset && mActiveSelf && (mTransform.mParent == null || mTransform.mParent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (mActiveSelf == value) return;
			bool was = activeInHierarchy;
			mActiveSelf = value;
			Engine.ActiveChanged(this, was);
		}

		// placeholder: this object or one above it stands in for an unwritten prefab
		internal GameObject PlaceholderOwner()
		{
			for (Transform t = mTransform; t != null; t = t.mParent)
				if (t.gameObject.mPlaceholder) return t.gameObject;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) { return Engine.AddComponent(this, type); }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			Component c = Own(type);
			if (c == null && PlaceholderOwner() != null && Engine.CanAdd(type)) c = AddComponent(type);
			return c;
		}

		public T[] GetComponents<T>() { List<T> l = new List<T>(); Collect(l, false, false); return l.ToArray(); }

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			Component c = InChildren(typeof(T), includeInactive);
			if (c == null && PlaceholderOwner() != null && Engine.CanAdd(typeof(T))) c = AddComponent(typeof(T));
			return (T)(object)c;
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> l = new List<T>();
			Collect(l, true, includeInactive);
			return l.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			GameObject top = null;
			for (Transform t = mTransform; t != null; t = t.mParent)
			{
				if (!t.gameObject.activeInHierarchy && !mAsset) continue;
				Component c = t.gameObject.Own(typeof(T));
				if (c != null) return (T)(object)c;
				if (t.gameObject.mPlaceholder) top = t.gameObject;
			}
			// the prefab's root would have carried it
			if (top != null && Engine.CanAdd(typeof(T))) return (T)(object)top.AddComponent(typeof(T));
			return default(T);
		}

		internal Component Own(Type type)
		{
			foreach (Component c in mComponents)
				if (!c.mDestroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		Component InChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy && !mAsset) return null;
			Component c = Own(type);
			if (c != null) return c;
			foreach (Transform child in mTransform.mChildren)
			{
				c = child.gameObject.InChildren(type, includeInactive);
				if (c != null) return c;
			}
			return null;
		}

		void Collect<T>(List<T> list, bool children, bool includeInactive)
		{
			if (children && !includeInactive && !activeInHierarchy && !mAsset) return;
			foreach (Component c in mComponents)
				if (!c.mDestroyed && c is T) list.Add((T)(object)c);
			if (!children) return;
			foreach (Transform child in mTransform.mChildren)
				child.gameObject.Collect(list, true, includeInactive);
		}

		public static GameObject Find(string name) { return Engine.Find(name); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.sObjects)
				if (!go.mDestroyed && go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}
}
