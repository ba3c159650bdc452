/*
 * Menu panel. Awake fills its title and three button labels through TextHelper, and Show and Hide
 * fire animator triggers.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour
{
	Animator mAnimator;
   
    void Awake()
    {
        mAnimator = GetComponent<Animator>();

        // Labels are found by fixed child paths under Board; if a child is renamed, Find returns
        // null and the GetComponent call throws.
        TextHelper.SetText ((Text) transform.Find("Board/TitleBar/Title").GetComponent<Text>(), new Vector2(0,10), new Vector2 (200, 100),"游戏菜单", 80, "NanumGothic");
        TextHelper.SetText ((Text) transform.Find("Board/ContinueButton/Continue").GetComponent<Text>(), new Vector2(0,5), new Vector2 (200, 100),"继续游戏", 80, "NanumGothic");
        TextHelper.SetText ((Text) transform.Find("Board/OptionButton/Option").GetComponent<Text>(), new Vector2(0,5), new Vector2 (200, 100),"设置", 80, "NanumGothic");
        TextHelper.SetText ((Text) transform.Find("Board/MainMenuButton/MainMenu").GetComponent<Text>(), new Vector2(0,5), new Vector2 (200, 100),"主界面", 80, "NanumGothic");
    }

    #region OnGUI
    public void Show()
    {
		// Show and Hide only set triggers; the animator states decide the movement.
		mAnimator.SetTrigger("MoveDown");
    }

    public void Hide()
    {
		mAnimator.SetTrigger("MoveUp");
    }
    #endregion OnGUI
}
