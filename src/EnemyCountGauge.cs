/*
 * Builds a row of five gauge blocks from a prefab, then shows some of them and lights some of the
 * shown ones. Awake creates the blocks once. SetMaxBlockCount picks how many are visible, and
 * BlockOn turns on the first count of those through each block's EnemyCountBlock, so BlockOn
 * should follow any change of the maximum.
 */
using UnityEngine;

public class EnemyCountGauge : MonoBehaviour
{
	private const int BLOCK_COUNT = 5;

	[SerializeField]
	private GameObject mEnemyCountBlockPrefab;

	private GameObject[] mEnemyCountBlockList;

	private int mMaxBlockCount;


    private void Awake()
	{
		mEnemyCountBlockList = new GameObject[BLOCK_COUNT];
		for (int i = 0; i < BLOCK_COUNT; i++) 
		{
			mEnemyCountBlockList[i] = (GameObject) Instantiate (mEnemyCountBlockPrefab, this.transform);
			RectTransform rect = mEnemyCountBlockList [i].GetComponent<RectTransform> ();
			// Each block moves right by its index times its width, scaled by lossy scale and 1.2,
			// which leaves a gap of a fifth of a block between neighbours.
			mEnemyCountBlockList [i].transform.position = new Vector2 (mEnemyCountBlockList[i].transform.position.x + (i) * rect.sizeDelta.x * ((rect.lossyScale.x) * (1.2f)) , mEnemyCountBlockList[i].transform.position.y);
		}
		// The gauge starts with three visible blocks and the first one lit.
		SetMaxBlockCount (3);
		BlockOn (1);
	}

	public void SetMaxBlockCount(int max)
	{
		// Values above five are clamped; zero or negative values hide every block.
		if (max > BLOCK_COUNT)
			max = BLOCK_COUNT;
		mMaxBlockCount = max;

		if (mEnemyCountBlockList != null) 
		{
			for (int i = 0; i < BLOCK_COUNT; i++) 
			{
				if (mEnemyCountBlockList [i] != null) 
				{
					if (i < mMaxBlockCount) 
					{
						mEnemyCountBlockList [i].SetActive (true);
					} 
					else 
					{
						mEnemyCountBlockList [i].SetActive (false);
					}
				}
			}
		}
	}

	public void BlockOn(int count)
	{
		if (mEnemyCountBlockList != null) 
		{
			// Only visible blocks are walked, so hidden blocks keep their previous on/off state.
			for (int i = 0; i < mMaxBlockCount; i++) 
			{
				if (mEnemyCountBlockList [i] != null) 
				{	
					if (i < count) 
					{
						mEnemyCountBlockList [i].GetComponent<EnemyCountBlock> ().OnOff (true); 
					} 
					else 
					{
						mEnemyCountBlockList [i].GetComponent<EnemyCountBlock> ().OnOff (false);
					}
				}
			}
		}
	}
}
