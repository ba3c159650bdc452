/*
 * Shows the bonus play count capped at 10: a stored 12 shows as "10 / 10", and a stored 7 as "7 /
 * 10".
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusButtonMgr : MonoBehaviour
{
	[SerializeField]
	private Text PlayCountLabel;

	void Start()
	{
		int playCount = Mathf.Min (GlobalData.getBonusPlayCount (), 10);
		
		string label = string.Format("{0} / {1}", playCount, 10);
		
		PlayCountLabel.text = label;
	}
}
