/*
 * Result screen that fills the kill, headshot, combo, damage, score, coin and rank texts and
 * offers a rewarded-ad coin bonus worth three times the coins. It fades through animator triggers.
 * The ad button and the continue prompt are kept opposite: SetActiveAdButton shows one and hides
 * the other.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameResult : MonoBehaviour
{
    private Animator mAnimator;

    [SerializeField]
    private Text mKill;

    [SerializeField]
    private Text mHeadshot;

    [SerializeField]
    private Text mMaxCombo;

    [SerializeField]
    private Text mDamage;

    [SerializeField]
    private Text mScore;

    [SerializeField]
    private Text mCoin;

	[SerializeField]
	private Text mRank;

	[SerializeField]
	private Text mAdCoinBonus;

	[SerializeField]
	private GameObject mAdButton;

	[SerializeField]
	private Text mTouchToContinue;


	private int mAdCoinCount;
   
    // Use this for initialization
    void Awake()
    {
		// With no ad handler, the ad button stays hidden and the continue prompt shows.
		if (AdHandler.GetInstance () != null) 
		{
			SetActiveAdButton(AdHandler.GetInstance ().IsReadyRewaredAd());
		}
		else 
		{
			SetActiveAdButton(false);
		}
        mAnimator = GetComponent<Animator>();

		if (mTouchToContinue == null) 
		{
			// If the field is not assigned in the inspector, the prompt is found by name across
			// the scene.
			mTouchToContinue = GameObject.Find ("TouchToContinue").GetComponent<Text> ();
		}
		TextHelper.SetText ((Text) mTouchToContinue, new Vector2(0,-300), new Vector2 (300, 100),"点击继续", 80, "NanumGothic");
    }
    
    #region OnGUI
    public void Show()
    {
        mAnimator.SetTrigger("FadeIn");
    }

    public void Hide()
    {
        mAnimator.SetTrigger("FadeOut");
    }

	public void Set(int kill, int headshot, int maxCombo, int damage, int score, int coin, GameResultData.RANK rank)
	{
        // Each text field is optional, and unassigned ones are skipped.
        if (mKill != null)
        {
            mKill.text = "" + kill;
        }

        if (mHeadshot != null)
        {
            mHeadshot.text = "" + headshot;
        }

        if (mMaxCombo != null)
        {
            mMaxCombo.text = "" + maxCombo;
        }

        if (mDamage != null)
        {
            mDamage.text = "" + damage;
        }

        if (mScore != null)
        {
            mScore.text = "" + score;
        }

        if (mCoin != null)
        {
            mCoin.text = "" + coin;
        }

		if (mRank != null) 
		{
			// A rank outside S to D leaves the previous rank text in place.
			switch (rank) 
			{
			case GameResultData.RANK.RANK_S:
				mRank.text = "S";
				break;
			case GameResultData.RANK.RANK_A:
				mRank.text = "A";
				break;
			case GameResultData.RANK.RANK_B:
				mRank.text = "B";
				break;
			case GameResultData.RANK.RANK_C:
				mRank.text = "C";
				break;
			case GameResultData.RANK.RANK_D:
				mRank.text = "D";
				break;
			}
		}
		// The bonus is triple the earned coins, so 40 coins gives 120; GetAdCoinCount returns this
		// value.
		mAdCoinCount = coin * 3;
		if (mAdCoinBonus != null) 
		{
			mAdCoinBonus.text = "" + mAdCoinCount;
		}
		// Set always ends with the ad button hidden and the continue prompt shown, which overrides
		// the state chosen in Awake.
		SetActiveAdButton (false);
	}

	public int GetAdCoinCount()
	{
		return mAdCoinCount;
	}

	public void SetActiveAdButton(bool active)
	{
		if (mAdButton != null) 
		{
            mAdButton.SetActive(active);
		}
		// The continue prompt shows exactly when the ad button is hidden.
		SetActiveTouchToContinue (!active);
	}

	public void SetActiveTouchToContinue(bool active)
	{
		if (mTouchToContinue != null) {
			mTouchToContinue.gameObject.SetActive (active);
		}
	}
   #endregion OnGUI
}
