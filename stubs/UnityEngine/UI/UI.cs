// Stands in for Unity's UI (UnityEngine.UI, and Canvas/CanvasGroup of UnityEngine): Text, Image, Button,
// Toggle, Slider, ScrollRect, CanvasScaler and their bases. Nothing is drawn or laid out: they keep their
// values (text, sprite, colour, isOn, value, listeners) so the host and the tests can read them, and
// Toggle, Slider and ScrollRect send onValueChanged when their value changes, as Unity's do.
using System;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine
{
	public sealed class Canvas : Behaviour { }

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
	}
}

namespace UnityEngine.UI
{
	public class VertexHelper
	{
		public void Clear() { }
	}

	public abstract class Graphic : UIBehaviour
	{
		Color mColor = Color.white;

		public virtual Color color { get { return mColor; } set { mColor = value; } }
		public RectTransform rectTransform { get { return (RectTransform)transform; } }

		public virtual void SetMaterialDirty() { }
		public virtual void SetVerticesDirty() { }
		protected virtual void OnPopulateMesh(VertexHelper vh) { vh.Clear(); }
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		string mText = "";

		public virtual string text { get { return mText; } set { mText = value ?? ""; } }
		public int fontSize { get; set; } = 14;

		// no font metrics here: half the font size for a narrow character, the full size for a wide (CJK) one
		public float preferredWidth
		{
			get
			{
				float w = 0f;
				foreach (char c in mText) w += c < 0x1100 ? fontSize * 0.5f : fontSize;
				return w;
			}
		}

	}

	public class Image : MaskableGraphic
	{
		float mFillAmount = 1f;

		public Sprite sprite { get; set; }
		public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }

	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		ButtonClickedEvent mOnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get { return mOnClick; } set { mOnClick = value; } }
	}

	public class Toggle : Selectable
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool> { }

		bool mIsOn;

		public ToggleEvent onValueChanged = new ToggleEvent();

		public bool isOn
		{
			get { return mIsOn; }
			set
			{
				if (mIsOn == value) return;
				mIsOn = value;
				onValueChanged.Invoke(value);
			}
		}

	}

	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float> { }

		float mValue;

		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue { get; set; } = 0f;
		public float maxValue { get; set; } = 1f;
		public bool wholeNumbers { get; set; }

		public float value
		{
			get { return mValue; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (wholeNumbers) v = (float)Math.Round(v);
				if (mValue == v) return;
				mValue = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	// keeps the normalized scroll position the scripts set and reports it through onValueChanged
	public class ScrollRect : UIBehaviour
	{
		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2> { }

		Vector2 mNormalizedPosition = new Vector2(0f, 1f);

		RectTransform mContent;

		// set in the prefab: on a placeholder, a blank "Content" child
		public RectTransform content
		{
			get { return mContent != null || gameObject.PlaceholderOwner() == null ? mContent : mContent = (RectTransform)transform.Find("Content"); }
			set { mContent = value; }
		}
		public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

		public Vector2 normalizedPosition
		{
			get { return mNormalizedPosition; }
			set
			{
				if (mNormalizedPosition == value) return;
				mNormalizedPosition = value;
				onValueChanged.Invoke(value);
			}
		}

		public float horizontalNormalizedPosition
		{
			get { return mNormalizedPosition.x; }
			set { normalizedPosition = new Vector2(value, mNormalizedPosition.y); }
		}

		public float verticalNormalizedPosition
		{
			get { return mNormalizedPosition.y; }
			set { normalizedPosition = new Vector2(mNormalizedPosition.x, value); }
		}

	}

	public class CanvasScaler : UIBehaviour
	{
		public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
		public float matchWidthOrHeight { get; set; }
	}
}
