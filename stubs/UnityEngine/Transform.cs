// Stands in for UnityEngine.Transform and RectTransform: the parent/child tree, Find by path, local and
// world position, rotation and scale, and the RectTransform layout values (anchors, pivot, sizeDelta).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();
		internal Vector3 mLocalPosition;
		internal Quaternion mLocalRotation = Quaternion.identity;
		internal Vector3 mLocalScale = Vector3.one;

		internal Transform() { }

		public Transform parent
		{
			get { return mParent; }
			set { SetParent(value, true); }
		}

		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild(int index) { return mChildren[index]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(mChildren).GetEnumerator(); }

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == mParent) return;
			for (Transform t = p; t != null; t = t.mParent) if (t == this) return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool was = gameObject.activeInHierarchy;
			if (mParent != null) mParent.mChildren.Remove(this);
			mParent = p;
			if (p != null)
			{
				p.mChildren.Add(this);
				if (p.gameObject.mAsset) gameObject.mAsset = true;
			}
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				mLocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			Engine.ActiveChanged(gameObject, was);
		}

		static float Div(float a, float b) { return b == 0f ? a : a / b; }

		public void SetAsLastSibling()
		{
			// A root keeps its place here, since roots have no sibling list, while Unity reorders
			// the scene's roots.
			if (mParent == null) return;
			mParent.mChildren.Remove(this);
			mParent.mChildren.Add(this);
		}

		// Find("a/b") walks the path; under a placeholder, a missing child is made as a placeholder.
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.mChildren) if (c.name == part) { next = c; break; }
				if (next == null)
				{
					if (t.gameObject.PlaceholderOwner() == null) return null;
					next = Engine.MakePlaceholder(part, t, t.gameObject.mFillLevel).transform;
				}
				t = next;
			}
			return t;
		}

		public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
		public Quaternion localRotation { get { return mLocalRotation; } set { mLocalRotation = value; } }
		public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }

		public Vector3 position
		{
			get { return mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition); }
			set { mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 lossyScale { get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = mLocalPosition + mLocalRotation * Vector3.Scale(mLocalScale, p);
			return mParent == null ? v : mParent.TransformPoint(v);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(mLocalRotation) * ((mParent == null ? p : mParent.InverseTransformPoint(p)) - mLocalPosition);
			return new Vector3(Div(v.x, mLocalScale.x), Div(v.y, mLocalScale.y), Div(v.z, mLocalScale.z));
		}

		// in the object's own axes, as Unity's default Space.Self
		public void Translate(Vector3 v) { position += rotation * v; }
		public void Rotate(Vector3 euler) { mLocalRotation = mLocalRotation * Quaternion.Euler(euler); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			if (d.sqrMagnitude > 1E-10f) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
	}

	// Every GameObject here has a RectTransform, so UI code and 3D code share one transform type.
	public sealed class RectTransform : Transform
	{
		internal Vector2 mAnchorMin = new Vector2(0.5f, 0.5f);
		internal Vector2 mAnchorMax = new Vector2(0.5f, 0.5f);
		internal Vector2 mPivot = new Vector2(0.5f, 0.5f);
		internal Vector2 mSizeDelta = new Vector2(100f, 100f);

		internal RectTransform() { }

		public Vector2 anchorMin { get { return mAnchorMin; } set { Keep(() => mAnchorMin = value); } }
		public Vector2 anchorMax { get { return mAnchorMax; } set { Keep(() => mAnchorMax = value); } }
		public Vector2 pivot { get { return mPivot; } set { mPivot = value; } }
		public Vector2 sizeDelta { get { return mSizeDelta; } set { mSizeDelta = value; } }

		// keeps anchoredPosition while the anchors move
		void Keep(Action change)
		{
			Vector2 ap = anchoredPosition;
			change();
			anchoredPosition = ap;
		}

		Rect ParentRect()
		{
			RectTransform p = mParent as RectTransform;
			return p == null ? Rect.zero : p.rect;
		}

		// where the anchors put the pivot in the parent's local space
		Vector2 AnchorPoint()
		{
			Rect pr = ParentRect();
			Vector2 a = mAnchorMin + Vector2.Scale(mAnchorMax - mAnchorMin, mPivot);
			return new Vector2(pr.x + pr.width * a.x, pr.y + pr.height * a.y);
		}

		public Vector2 anchoredPosition
		{
			get { return (Vector2)mLocalPosition - AnchorPoint(); }
			set { Vector2 p = value + AnchorPoint(); mLocalPosition = new Vector3(p.x, p.y, mLocalPosition.z); }
		}

		public Rect rect
		{
			get
			{
				Rect pr = ParentRect();
				float w = mSizeDelta.x + pr.width * (mAnchorMax.x - mAnchorMin.x);
				float h = mSizeDelta.y + pr.height * (mAnchorMax.y - mAnchorMin.y);
				return new Rect(-mPivot.x * w, -mPivot.y * h, w, h);
			}
		}

		public Vector2 offsetMin
		{
			get { return anchoredPosition - Vector2.Scale(mSizeDelta, mPivot); }
			set
			{
				Vector2 d = value - offsetMin;
				mSizeDelta -= d;
				anchoredPosition += Vector2.Scale(d, Vector2.one - mPivot);
			}
		}

		public Vector2 offsetMax
		{
			get { return anchoredPosition + Vector2.Scale(mSizeDelta, Vector2.one - mPivot); }
			set
			{
				Vector2 d = value - offsetMax;
				mSizeDelta += d;
				anchoredPosition += Vector2.Scale(d, mPivot);
			}
		}

		public void GetLocalCorners(Vector3[] corners)
		{
			Rect r = rect;
			corners[0] = new Vector3(r.xMin, r.yMin, 0f);
			corners[1] = new Vector3(r.xMin, r.yMax, 0f);
			corners[2] = new Vector3(r.xMax, r.yMax, 0f);
			corners[3] = new Vector3(r.xMax, r.yMin, 0f);
		}
	}
}
