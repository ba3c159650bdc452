/*
 * Builds a row of nine level bars from a prefab, then lights the first bars up to a given level.
 */
using UnityEngine;

public class WeaponLevelMgr : MonoBehaviour {
	[SerializeField]
	private GameObject barPrefab;

	private int barCount = 9;

	private GameObject[] levelBar;

	public void makeLevelBar()
	{
		levelBar = new GameObject[barCount];

		float blankWidth = 42.0f;

		for(int i=0;i<barCount;i++)
		{
			levelBar[i] = Instantiate(barPrefab,transform);
			levelBar[i].gameObject.SetActive(true);
			// Bar i sits 42 units to the right of the prefab's local x, so bar 3 lands at +126.
			levelBar[i].transform.localPosition = new Vector3(levelBar[i].transform.localPosition.x + (i * (blankWidth)),levelBar[i].transform.localPosition.y,0);
		}
	}

	private void Trun(int index,bool isOn)
	{
		if(levelBar[index] != null)
			levelBar[index].GetComponent<WeaponLevelBarMgr>().Turn(isOn);
	}

	/// <summary>
	/// Needs makeLevelBar first. Level 4 turns bars 0 to 3 on and bars 4 to 8 off.
	/// </summary>
	public void updateLevel(int level)
	{
		for(int i=0;i<barCount;i++)
		{
			if(i < level)
			{
				Trun(i,true);
			}
			else
			{
				Trun(i,false);
			}
		}
	}
}
