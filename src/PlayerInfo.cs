/*
 * HUD block that shows player HP as a number and as a 15-step bar, the score, and one of five rank
 * badges with a fill level.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerInfo : MonoBehaviour
{
    [SerializeField]
    private Text mScore;

    [SerializeField]
    private Text mPlayerHp;

    [SerializeField]
    private Image mPlayerHpBar;

	[SerializeField]
	private GameObject mRank;

	[SerializeField]
	private GameObject mRankS;

	[SerializeField]
	private GameObject mRankA;

	[SerializeField]
	private GameObject mRankB;

	[SerializeField]
	private GameObject mRankC;

	[SerializeField]
	private GameObject mRankD;


    public void SetPlayerHP(float hp, float hpMax)
    {
		// Any HP strictly between 0 and 1 shows as 1, so a small remainder is not shown as 0.
		int hp_int = (hp > 0.0f && hp < 1.0f) ? 1 : (int)hp;
		mPlayerHp.text = "" + hp_int;
        // The bar snaps to fifteenths. A sliver above zero rounds up to one step, and anything
        // short of full rounds down to 14, so only hp at or above hpMax fills it. For example, 50
        // of 100 gives 7.5, cast to 7, so the fill is 7/15.
        float hp_15 = (hp / hpMax) * 15.0f;
		hp_15 = (hp_15 > 0.0f && hp_15 < 1.0f) ? 1.0f : hp_15;
		hp_15 = (hp_15 > 14.0f && hp_15 < 15.0f) ? 14.0f : hp_15;
        mPlayerHpBar.fillAmount = (int)hp_15 / 15.0f;
    }

    public void SetScore(float score)
    {
        mScore.text = "" + (int)score;
    }

	public void SetActiveRank(bool active)
	{
		mRank.SetActive (active);
	}

	public void SetRank(GameResultData.RANK rank, float fillAmount)
	{
		mRankS.SetActive(false);
		mRankA.SetActive(false);
		mRankB.SetActive(false);
		mRankC.SetActive(false);
		mRankD.SetActive(false);
		// Defaults to D so that an unlisted rank still shows a badge.
		GameObject rank_target = mRankD;
		switch (rank) 
		{
		case GameResultData.RANK.RANK_S:
			rank_target = mRankS;
			break;
		case GameResultData.RANK.RANK_A:
			rank_target = mRankA;
			break;
		case GameResultData.RANK.RANK_B:
			rank_target = mRankB;
			break;
		case GameResultData.RANK.RANK_C:
			rank_target = mRankC;
			break;
		case GameResultData.RANK.RANK_D:
			rank_target = mRankD;
			break;
		}
		rank_target.SetActive (true);
		// The chosen badge's child "Color" image carries the progress fill.
		GameProcess.GetTransformInChildren (rank_target, "Color").gameObject.GetComponent<Image> ().fillAmount = fillAmount;
	}
}
