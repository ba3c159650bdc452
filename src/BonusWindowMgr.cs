/*
 * Bonus window: on wake it reads the bonus play count, shows how many plays are left before the
 * bonus out of ten, and labels its button to match. Below ten plays the button leads to the stage
 * menu; at ten or more it starts a coin bonus game through the main handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusWindowMgr : MonoBehaviour
{
    [SerializeField]
    private Text TitleLabel;
    [SerializeField]
    private Text ButtonLabel;

    private MainHandlerMgr mMainHandler;
    private int iPlayCount;

    void Awake()
    {
        mMainHandler = GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();
        iPlayCount = GlobalData.getBonusPlayCount();

        // Remaining plays, clamped to zero; e.g. a count of 7 gives 3, while a count of 12 gives
        // -3 and is then raised to 0.
        int cnt = 10 - iPlayCount;

        if(cnt < 0) cnt = 0;

        string buffer = null;

        if(cnt > 0)
        {
            string buffer2 = MenuString.loadText(21, 0);
            // The loaded text uses a "%d" placeholder, so it becomes a .NET "{0}" slot before
            // string.Format.
            string format = buffer2.Replace("%d", "{0}");
            buffer = string.Format(format, cnt);
        }
        else
        {
            buffer = MenuString.loadText(21, 1);
        }

        TitleLabel.text = buffer;

        if(iPlayCount < 10) {
            ButtonLabel.text = "GAME START";
        } else {
            ButtonLabel.text = "BONUS START";
        }
    }

    public void onBackButtonClick()
    {
        mMainHandler.destroyBonusWindow();
    }

    public void onBonusStartButtonClick()
    {
        // Uses the same threshold of ten as the label choice in Awake, so the button does what its
        // text says.
        if(iPlayCount < 10) {
            moveStage();
        } else {
            gamestart();
        }
    }

    public void gamestart()
    {
        mMainHandler.startStageGame(GameDefine.GAMETYPE.COINBONUS, 0, 0, false);
    }

    public void moveStage()
    {
        // The bonus window and main menu are destroyed before the stage top menu is built.
        mMainHandler.destroyBonusWindow();
        mMainHandler.destroyMainMenu();

        mMainHandler.setTopMenuType(1);
        mMainHandler.makeItem(GameDefine.GAMETYPE.STAGE);
    }
}
