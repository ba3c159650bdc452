/*
 * Builds a three-bar gauge from a prefab and sets each bar's fill from an integer level. init must
 * run first to create the gauge and find its BlueGuage, YellowGuage and DarkYellowGuage children.
 * Until then every setter does nothing. setGuage sends three levels to the three bars.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuageMgr : MonoBehaviour {

	[SerializeField]
	private GameObject gauagePrefab;

	private GameObject guage;
	private GameObject mBlueGuage;
	private GameObject mYellowGuage;
	private GameObject mDarkYellowGuage;

	public void init()
	{
		guage = Instantiate(gauagePrefab, transform);

		guage.SetActive(true);

		mBlueGuage = MainHandlerMgr.GetTransformInChildren(guage, "BlueGuage").gameObject;
		mYellowGuage = MainHandlerMgr.GetTransformInChildren(guage, "YellowGuage").gameObject;
		mDarkYellowGuage = MainHandlerMgr.GetTransformInChildren(guage, "DarkYellowGuage").gameObject;

	}

	public void setBlueGuage(int level)
	{
		if(mBlueGuage !=  null)
		{
			// Each level unit is 2% of the bar, so level 25 gives 0.5 and level 50 gives a full
			// bar.
			mBlueGuage.GetComponent<Image>().fillAmount = level * 0.02f;
		}
	}

	public void setYellowGuage(int level)
	{
		if(mYellowGuage !=  null)
		{
			mYellowGuage.GetComponent<Image>().fillAmount = level * 0.02f;
		}
	}

	public void setDarkYellowGuage(int level)
	{
		if(mDarkYellowGuage !=  null)
		{
			mDarkYellowGuage.GetComponent<Image>().fillAmount = level * 0.02f;
		}
	}

	/// <summary>
	/// max_level drives the dark yellow bar, my_level the yellow one and min_level the blue one.
	/// </summary>
	public void setGuage(int max_level, int min_level, int my_level)
	{
		setDarkYellowGuage(max_level);
		setYellowGuage(my_level);
		setBlueGuage(min_level);
	}
}
