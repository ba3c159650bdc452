/*
 * Dialogue box that steps through a list of strings, one per touch. After the last one it calls
 * the end callback and destroys itself. SetTalk must come first, because NextTalk reads the list.
 */
using UnityEngine;
using UnityEngine.UI;

public class Talk : MonoBehaviour
{
	public delegate void OnEndTalk(Talk talk);

	private string[] mTextList;

    private int mTalkIdx;

	private int mFrame;

	private OnEndTalk mCallback;


	// Use this for initialization
	void Start()
	{
		GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
		GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
		transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}
	
	// Update is called once per frame
	void Update()
	{
		mFrame++;
	}

	public void OnTouchDown()
	{
		// Touches are ignored until 31 frames have passed since the box appeared; the counter is
		// not reset for each line.
		if (mFrame > 30) 
		{
			NextTalk();
		}
	}

	public void SetTalk(string[] textList, OnEndTalk callback)
	{
		mTextList = textList;
		mCallback = callback;
		// Starting at -1 lets the first NextTalk show index 0, and an empty list ends at once.
		mTalkIdx = -1;
		NextTalk ();
	}

	public void NextTalk()
	{
		bool bEnd = true;
		mTalkIdx++;
		if (mTalkIdx < mTextList.Length) 
		{
			GetComponentInChildren<Text>().text = mTextList[mTalkIdx];
			bEnd = false;
		}
		if (bEnd) 
		{
			if (mCallback != null) 
			{
				mCallback (this);
			}
			Destroy (gameObject);
		}
	}
}
