/*
 * Game-over panel that fades in and out through animator triggers, shows one continue price in two
 * text fields, and switches between three button layouts. SetLayout hides all layout groups before
 * it enables the chosen one.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
	/// <summary>
	/// Each value matches one child group that SetLayout enables.
	/// </summary>
	public enum LAYOUT
	{
		CONTINUE_MAINMENU,
		MAINMENU,
		CONTINUE_RESULT
	}

    [SerializeField]
    private Text mContinueButtonPrice;

    [SerializeField]
    private Text mContinueButtonPrice2;

    private Animator mAnimator;

    private int mContinuePrice;
 
    // Use this for initialization

    void Awake()
    {
        mAnimator = GetComponent<Animator>();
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

    public void SetContinuePrice(int price)
    {
        mContinuePrice = price;
        // Both price texts get the same value, and GetContinuePrice returns it to callers.
        mContinueButtonPrice.text = "" + mContinuePrice;
        mContinueButtonPrice2.text = "" + mContinuePrice;
    }

    public int GetContinuePrice()
    {
        return mContinuePrice;
    }

	public void SetLayout(LAYOUT layout)
	{
		// All three groups are hidden first so that an earlier layout does not stay visible after
		// a switch.
		GameProcess.GetTransformInChildren (gameObject, "Continue MainMenu").gameObject.SetActive(false);
		GameProcess.GetTransformInChildren (gameObject, "MainMenu").gameObject.SetActive(false);
		GameProcess.GetTransformInChildren (gameObject, "Continue Result").gameObject.SetActive(false);

		switch (layout) {
		case LAYOUT.CONTINUE_MAINMENU:
			Transform tContinueMainMenu = GameProcess.GetTransformInChildren (gameObject, "Continue MainMenu");
			tContinueMainMenu.gameObject.SetActive(true);
			// Only the layouts with a translated button label get text set here; the MainMenu
			// layout keeps its prefab text.
			TextHelper.SetText ((Text) tContinueMainMenu.Find ("ExitButton/Text").GetComponent<Text>(), new Vector2(0,10), new Vector2 (200, 100),"主界面", 80, "NanumGothic");
			break;
		case LAYOUT.MAINMENU:
			Transform tMainMenu = GameProcess.GetTransformInChildren (gameObject, "MainMenu");
			tMainMenu.gameObject.SetActive(true);
			break;
		case LAYOUT.CONTINUE_RESULT:
			Transform tContinueResult = GameProcess.GetTransformInChildren (gameObject, "Continue Result");
			tContinueResult.gameObject.SetActive(true);
			TextHelper.SetText ((Text) tContinueResult.Find ("ResultButton/Text").GetComponent<Text>(), new Vector2(0,10), new Vector2 (200, 100),"结果", 80, "NanumGothic");
			break;
		}
	}
    #endregion OnGUI
}
