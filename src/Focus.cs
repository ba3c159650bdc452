/*
 * Stretches itself over its parent and drives a child "Checker_Back" marker, which jumps to a
 * target each frame and eases its size toward the scale given to SetTarget. A touch runs the
 * stored callback and then destroys the focus object.
 */
using UnityEngine;

public class Focus : MonoBehaviour
{
	public delegate void OnTouchFocus(Focus focus);

	private Transform mChecker;

    private RectTransform mCheckerRectTransform;

	private Transform mTarget;

	private Vector2 mScale;

	private OnTouchFocus mCallback;


	// Use this for initialization
	void Start()
	{
		GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
		GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
		transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		mChecker = GameProcess.GetTransformInChildren (gameObject, "Checker_Back");
		mCheckerRectTransform = mChecker.gameObject.GetComponent<RectTransform>();
        mCheckerRectTransform.sizeDelta = Vector2.zero;
    }
	
	// Update is called once per frame
	void Update()
	{
		if (mChecker != null) 
		{
			if (mTarget != null) 
			{
				// Adding the whole offset makes the marker snap to the target instead of easing.
				mChecker.position+=((mTarget.position-mChecker.position));
			}
			// Closes 15% of the remaining size gap each frame; growing from 0 toward 128, the
			// first frame gives 19.2.
			mCheckerRectTransform.sizeDelta+=((mScale - mCheckerRectTransform.sizeDelta) * 0.15f);
		}
	}

	public void SetTarget(Transform transform, float focusScale, OnTouchFocus callback)
	{
		// Scale is counted in units of 128, so 1.5 gives a 192 by 192 marker.
		focusScale *= 128.0f;
		mTarget = transform;
		SetScale (focusScale);
		mCallback = callback;
	}

	public void SetScale(float scale)
	{
		mScale = new Vector2 (scale, scale);
	}

	public void OnTouchDownFocus()
	{
		if (mCallback != null) 
		{
			mCallback (this);
		}
		Destroy (gameObject);
	}
}
