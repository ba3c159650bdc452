/*
 * Runs a four-step tutorial: aim, shoot, button practice, then a short ending. Each step has a
 * progress percentage capped at 100. Releasing a touch at 100 calls NextTutorial, which resets the
 * percentage, and RefreshTutorial then clears the Show bool on active panels and shows the next
 * one. Step 2 fills on its own over time. Step 3 shows the main UI and, after 30 fixed steps,
 * disables the tutorial and notifies GameProcess.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
    [SerializeField]
    private GameObject mAimTutorial;

    [SerializeField]
    private GameObject mShootTutorial;

    [SerializeField]
    private GameObject mButtonTutorial;

    [SerializeField]
    private GameObject mLeftHand;

    [SerializeField]
    private GameObject mRightHand;

	[SerializeField]
	private GameObject mSkipButton;

    [SerializeField]
    private Text mAimText;

    [SerializeField]
    private Text mShootText;

    [SerializeField]
    private Text mGrenadeText;

    [SerializeField]
    private Text mBullettimeText;

    [SerializeField]
    private Text mChangeText;

    [SerializeField]
    private Text mReloadText;

    /// <summary>
    /// Step 0 is aim, 1 is shoot, 2 is button practice and 3 is the ending; higher values show no
    /// panel.
    /// </summary>
    private int mStep;

    /// <summary>
    /// Progress of the current step, from 0 to 100.
    /// </summary>
    private float mPercent;

    /// <summary>
    /// Fixed steps left before the tutorial closes; 0 means no countdown is running.
    /// </summary>
    private int mEndCountdown;


    // Use this for initialization
    void Start()
    {
        Init();
    }
    
    // Update is called once per frame
    void FixedUpdate()
    {
        if (mStep == 2) {
            // Step 2 gains 2 per fixed step, so it reaches 100 after 50 steps without any input.
            AddPercent(2);
        }

        // 잠시 뒤 튜토리얼 종료
        if (mEndCountdown > 0){
            // The countdown starts at 30 in step 3; at zero the tutorial hides itself and reports
            // the end to GameProcess.
            if (--mEndCountdown == 0){
                gameObject.SetActive(false);
                GameProcess.GetInstance().OnTutorialEnd();
            }
        }
    }

    public void Init()
    {
        mAimTutorial.SetActive(false);
        mShootTutorial.SetActive(false);
        mButtonTutorial.SetActive(false);
		mSkipButton.SetActive(true);
		mSkipButton.GetComponentInChildren<Text> ().text = "跳过";

        mPercent = 0;
        mStep = 0;
        mEndCountdown = 0;

        // Label texts are loaded from GameProcess.LoadText by index.
        mAimText.text = GameProcess.LoadText(9);
        mShootText.text = GameProcess.LoadText(10);
        mGrenadeText.text = GameProcess.LoadText(12);
        mBullettimeText.text = GameProcess.LoadText(11);
        mChangeText.text = GameProcess.LoadText(13);
        mReloadText.text = GameProcess.LoadText(14);

        RefreshTutorial();
    }


    public float GetPercent()
    {
        return mPercent;
    }

    public float AddPercent(float add)
    {
        mPercent += add;
        // Clamped so that repeated additions stop at 100; for example, 99 plus 2 gives 100.
        if (mPercent > 100)
        {
            mPercent = 100;
        }
        RefreshPercent();
        return mPercent;
    }

    public int GetStep()
    {
        return mStep;
    }

    public void NextTutorial()
    {
        mStep += 1;
        // Each step starts again at 0%.
        mPercent = 0;
        RefreshTutorial();
    }

	public void SkipTutorial()
	{
		// Clears both screen-touch flags on the player before moving to the next step.
		GameProcess.GetInstance ().GetPlayerScript ().SetLeftScreenTouch (false);
		GameProcess.GetInstance ().GetPlayerScript ().SetRightScreenTouch (false);
		NextTutorial ();
	}

    public void RefreshTutorial()
    {
        RefreshPercent();
        // Active panels are not deactivated here; only their animator Show bool is cleared.
        if (mAimTutorial.activeSelf)
        {
            mAimTutorial.GetComponent<Animator>().SetBool("Show", false);
        }
        if (mShootTutorial.activeSelf)
        {
            mShootTutorial.GetComponent<Animator>().SetBool("Show", false);
        }
        if (mButtonTutorial.activeSelf)
        {
            mButtonTutorial.GetComponent<Animator>().SetBool("Show", false);
        }

        switch (mStep)
        {
            case 0:
                mAimTutorial.SetActive(true);
                mAimTutorial.GetComponent<Animator>().SetBool("Show", true);
                break;
            case 1:
                mShootTutorial.SetActive(true);
                mShootTutorial.GetComponent<Animator>().SetBool("Show", true);
                // 타겟을 일단 앞으로 조정
                GameProcess.GetInstance().GetPlayerScript().SetRotateAngle(0, 0);
                break;
            case 2:
                // The skip button is hidden from step 2 onward.
                mSkipButton.SetActive(false);
                mButtonTutorial.SetActive(true);
                mButtonTutorial.GetComponent<Animator>().SetBool("Show", true);
                break;
            case 3:
                mSkipButton.SetActive(false);
                // 잠시 뒤 종료
                mEndCountdown = 30;
                // main ui 보이기
                GameProcess gp = GameProcess.GetInstance();
                gp.GetMainUI().gameObject.SetActive(true);
                gp.GetMainUI().Show();
                gp.SetScanLine(-1000, new Color(1.0f, 0.7f, 0.7f));
                // 타겟을 다시 원위치로 조정
                gp.GetPlayerScript().SetRotateAngle(0, 0);
                break;
        }
    }

    public void RefreshPercent()
    {
        switch (mStep)
        {
            case 0:
                GameProcess.GetTransformInChildren(mAimTutorial, "Percent").GetComponent<Text>().text = "" + (int)mPercent + "%";
                break;
            case 1:
                GameProcess.GetTransformInChildren(mShootTutorial, "Percent").GetComponent<Text>().text = "" + (int)mPercent + "%";
                break;
            case 2:
                // At 100%, step 2 shows a loaded message instead of a percentage.
                if (mPercent >= 100)
                {
                    GameProcess.GetTransformInChildren(mButtonTutorial, "Percent").GetComponent<Text>().text = GameProcess.LoadText(17);
                }
                else
                {
                    GameProcess.GetTransformInChildren(mButtonTutorial, "Percent").GetComponent<Text>().text = "" + (int)mPercent + "%";
                }
                break;
        }
    }

    public void OnTouchDown()
    {
        switch (mStep)
        {
            case 0:
                // Touching down hides the hint hand for the current step; releasing before 100%
                // shows it again.
                mLeftHand.SetActive(false);
                break;
            case 1:
                mRightHand.SetActive(false);
                break;
        }
    }

    public void OnTouchUp()
    {
        // Releasing at 100% advances the step, and this also applies to step 2 after it fills on
        // its own.
        if (mPercent >= 100)
        {
            NextTutorial();
        }
        else
        {
            switch (mStep)
            {
                case 0:
                    mLeftHand.SetActive(true);
                    break;
                case 1:
                    mRightHand.SetActive(true);
                    break;
            }
        }
    }
}
