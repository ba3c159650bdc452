/*
 * Shows either an enemy count against a total or a boss HP value in one Text, depending on the
 * mode set by SetType, and passes wave progress to an EnemyCountGauge. Each setter stores its
 * value and calls Refresh, so the text always follows the current mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyCountInfo : MonoBehaviour
{
	
	public enum TYPE
	{
		COUNT_WAVE,
		COUNT,
		BOSSHP
	}
	[SerializeField]
	private Text mCount;

	[SerializeField]
	private EnemyCountGauge mGauge;


	private TYPE mType;

	private int mEnemyCount;

	private int mEnemyTotalCount;

	private float mHp;


	public void SetType(TYPE type)
	{
		mType = type;
		// The count-only and boss modes move the text to a fixed local y of -49.1; switching back
		// to COUNT_WAVE does not move it back.
		if (type == TYPE.COUNT || type == TYPE.BOSSHP) 
		{
			Vector3 pos = mCount.GetComponent<RectTransform> ().localPosition;
			mCount.GetComponent<RectTransform> ().localPosition = new Vector3 (pos.x, -49.1f, pos.z);
		}
	}


	public void InitEnemyCount(int count, int total)
	{
		mEnemyCount = count;
		mEnemyTotalCount = total;
		Refresh ();
	}

	public void AddEnemyCount(int add)
	{
		mEnemyCount += add;
		Refresh ();
	}

	public void AddEnemyTotalCount(int add)
	{
		mEnemyTotalCount += add;
		Refresh ();
	}

	public void SetHp(float hp)
	{
		mHp = hp;
		Refresh ();
	}

	private void Refresh()
	{
		if (mType == TYPE.BOSSHP) 
		{
			// HP is truncated toward zero, so 12.9 shows as 12.
			mCount.text = "" + (int)mHp;
		} 
		else 
		{
			mCount.text = mEnemyCount + " / " + mEnemyTotalCount;
		}
	}

	public void SetWaveProgress(int waveNum, int totalWave)
	{
		mGauge.SetMaxBlockCount (totalWave);
		mGauge.BlockOn (waveNum);
	}
}
