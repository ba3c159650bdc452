/*
 * Queues popup windows by id and opens them one at a time. addWindow stores a PopupWindowData in
 * the highest free slot of a 20-slot array and can attach a creation callback. Each frame Update
 * finds the highest occupied slot, creates its window from a prefab if that has not happened yet,
 * and stops there. Most windows get a close handler that clears their slot, which lets the next
 * occupied slot be created on a later frame.
 */
using UnityEngine;

public class PopupWindowHandler : MonoBehaviour {

    /// <summary>
    /// With all twenty slots occupied addWindow returns -1 and the window data is not stored.
    /// </summary>
    private const int MAX_POPUP = 20;

    public const int ID_LEVELUP_WINDOW = 1;
    public const int ID_DAILY_WINDOW = 2;
    public const int ID_WEAPON_EVENT_WINDOW = 3;
    public const int ID_STAGE_REWARD_WINDOW = 4;
    public const int ID_WEAPON_LEVELUP_WINDOW = 5;
    public const int ID_ATTENDANCE_REWARD_WINDOW = 6;

    public const int ID_YES_NO_WINDOW = 8;
    public const int ID_CARD_REWARD_WINDOW = 9;
    public const int ID_TIMER_WINDOW = 10;
    public const int ID_CONFIRM_WINDOW = 11;
    public const int ID_GDPR_WINDOW = 12;
    public const int ID_MOREGAME_WINDOW = 13;
    public const int ID_TERMS_WINDOW = 14;
    public const int ID_LOGO_WINDOW = 15;
    public const int ID_YES_NO_CLOSE_WINDOW = 16;
    public const int ID_WEAPON_HAVE_LIST_WINDOW = 17;

    // The same ids under the names the shop and level-up windows use.
    public static class WINDOW_TYPE
    {
        /// <summary>
        /// TIMER_ADVERTISEMENT and POPUP_TIMER_WINDOW both map to ID_TIMER_WINDOW, so either opens
        /// the same timer window.
        /// </summary>
        public const int POPUP_CONFIRM_WINDOW = ID_CONFIRM_WINDOW;
        public const int POPUP_CARD_REWARD = ID_CARD_REWARD_WINDOW;
        public const int POPUP_YESNO_EVENT_WINDOW = ID_YES_NO_WINDOW;
        public const int POPUP_TIMER_WINDOW = ID_TIMER_WINDOW;
        public const int TIMER_ADVERTISEMENT = ID_TIMER_WINDOW;
    }

    /// <summary>
    /// A non-null entry is a queued or open window. Its slot is freed by that window's close
    /// handler or by deleteWindow.
    /// </summary>
    private PopupWindowData[] mPopupWindow;

    private void Awake()
    {
        // A later instance destroys its own object, leaving Instance on the first one.
        if (Instance != null)
        {
            Destroy(this.gameObject);
            return;
        }

        mPopupWindow = new PopupWindowData[MAX_POPUP];

        Instance = this;
    }

    private static PopupWindowHandler Instance;

    public static PopupWindowHandler getInstance()
    {
        return Instance;
    }

    public int addWindow(PopupWindowData window_data)
    {
        return addWindow(window_data, null);
    }

    /// <summary>
    /// Returns the slot used, or -1 when every slot is occupied. A callback given here replaces any
    /// already set on the data; a null one leaves it unchanged.
    /// </summary>
    public int addWindow(PopupWindowData window_data, OnWindowCreate callback)
    {
        int index = getLastIndex();

        if ((mPopupWindow != null) && (index != -1))
        {
            mPopupWindow[index] = window_data;
            mPopupWindow[index].iIndex = index;

            if (callback != null)
            {
                mPopupWindow[index].mCallback = callback;
            }

            return index;
        }

        return -1;
    }

    public void deleteWindow(int index)
    {
        mPopupWindow[index] = null;
    }


    /// <summary>
    /// Searches from the top slot down for the first free one, so slots fill 19, 18, 17 and so on.
    /// When 19 is freed while 18 still holds a window, the next entry goes back into 19. Since
    /// Update works from the top, that entry is the next one created, even while 18's window is
    /// open.
    /// </summary>
    private int getLastIndex()
    {
        for (int a = (MAX_POPUP - 1); a >= 0; a--)
        {
            if(mPopupWindow[a] == null)
            {
                return a;
            }
        }
        return -1;
    }

    private void makePopupWindow(PopupWindowData window_data)
    {
        GameObject mPopup = null;

        int window_id = window_data.iWindowID;

        switch (window_id)
        {
            case ID_LEVELUP_WINDOW:
                mPopup = Resources.Load("Prefabs/Window/LevelUpWindow") as GameObject;
                window_data.mWindow = Instantiate(mPopup, transform);
                window_data.mWindow.SetActive(true);
                // The close handler clears this entry's slot by iIndex, so Update moves on to the
                // next occupied slot.
                window_data.mWindow.GetComponent<LevelUpWindowMgr>().SetClose(() =>
                {
                    mPopupWindow[window_data.iIndex] = null;
                });
                break;

            case ID_DAILY_WINDOW:
                mPopup = Resources.Load("Prefabs/Window/DailyWindow") as GameObject;
                window_data.mWindow = Instantiate(mPopup, transform);
                window_data.mWindow.SetActive(true);
                window_data.mWindow.GetComponent<DailyWindowMgr>().SetClose(() =>
                {
                    mPopupWindow[window_data.iIndex] = null;
                });
                break;

            case ID_STAGE_REWARD_WINDOW:
                mPopup = Resources.Load("Prefabs/Stage/StageRewardWindow") as GameObject;
                window_data.mWindow = Instantiate(mPopup, transform);
                window_data.mWindow.SetActive(true);
                window_data.mWindow.GetComponent<StageRewardWindowMgr>().SetClose(() =>
                {
                    mPopupWindow[window_data.iIndex] = null;
                });
                break;

            // This case and the confirm, more-game, terms, logo and weapon list cases set no close
            // handler. Their slot stays occupied, and holds back any lower slots, until
            // deleteWindow is called.
            case ID_WEAPON_LEVELUP_WINDOW:
                mPopup = Resources.Load("Prefabs/Weapon/WeaponUpgradeWindow") as GameObject;
                window_data.mWindow = Instantiate(mPopup, transform);
                window_data.mWindow.SetActive(true);
                window_data.mWindow.transform.SetAsLastSibling();
                break;

            case ID_WEAPON_EVENT_WINDOW:
                mPopup = Resources.Load("Prefabs/Weapon/WeaponEventWindow") as GameObject;
                window_data.mWindow = Instantiate(mPopup, transform);
                window_data.mWindow.SetActive(true);
                // startEvent receives the weapon id stored on the entry before the close handler
                // is attached.
                window_data.mWindow.GetComponent<WeaponEventWindowMgr>().startEvent(window_data.iWeaponID);
                window_data.mWindow.GetComponent<WeaponEventWindowMgr>().SetClose(() =>
                {
                    mPopupWindow[window_data.iIndex] = null;
                });
                break;

            case ID_YES_NO_WINDOW:
                mPopup = Resources.Load("Prefabs/Window/YesNoWindow") as GameObject;
                window_data.mWindow = Instantiate(mPopup, transform);
                window_data.mWindow.SetActive(true);
                window_data.mWindow.GetComponent<YesNoWindowMgr>().SetClose(() =>
                {
                    mPopupWindow[window_data.iIndex] = null;
                });
                break;

            case ID_YES_NO_CLOSE_WINDOW:
                mPopup = Resources.Load("Prefabs/Window/YesNoCloseWindow") as GameObject;
                window_data.mWindow = Instantiate(mPopup, transform);
                window_data.mWindow.SetActive(true);
                window_data.mWindow.GetComponent<YesNoWindowMgr>().SetClose(() =>
                {
                    mPopupWindow[window_data.iIndex] = null;
                });
                break;

            case ID_CARD_REWARD_WINDOW:
                mPopup = Resources.Load("Prefabs/Card/CardRewardWindow") as GameObject;
                window_data.mWindow = Instantiate(mPopup, transform);
                window_data.mWindow.SetActive(true);
                window_data.mWindow.GetComponent<CardRewardWindowMgr>().SetClose(() =>
                {
                    mPopupWindow[window_data.iIndex] = null;
                });
                break;

            case ID_TIMER_WINDOW:
                mPopup = Resources.Load("Prefabs/Window/TimerWindow") as GameObject;
                // The timer window goes under ToastHandler when that object exists, and otherwise
                // under this handler.
                Transform parent = transform;
                if (GameObject.Find("ToastHandler") != null)
                {
                    parent = GameObject.Find("ToastHandler").transform;
                }
                window_data.mWindow = Instantiate(mPopup, parent);
                window_data.mWindow.SetActive(true);
                window_data.mWindow.GetComponent<TimerWindowMgr>().SetClose(() =>
                {
                    mPopupWindow[window_data.iIndex] = null;
                });
                break;

            case ID_CONFIRM_WINDOW:
                mPopup = Resources.Load("Prefabs/Window/ConfirmWindow") as GameObject;
                window_data.mWindow = Instantiate(mPopup, transform);
                window_data.mWindow.SetActive(true);
                break;

            case ID_ATTENDANCE_REWARD_WINDOW:
                mPopup = Resources.Load("Prefabs/Window/RewardListWindow") as GameObject;
                window_data.mWindow = Instantiate(mPopup, transform);
                window_data.mWindow.SetActive(true);
                window_data.mWindow.GetComponent<RewardListWindowMgr>().SetPopupWindowClose(() =>
                {
                    mPopupWindow[window_data.iIndex] = null;
                });
                break;

            case ID_GDPR_WINDOW:
                mPopup = Resources.Load("Prefabs/Velrovo/GDPRManager") as GameObject;
                window_data.mWindow = Instantiate(mPopup, transform);
                window_data.mWindow.SetActive(true);
                window_data.mWindow.GetComponent<GDPRManager>().SetPopupWindowClose(() =>
                {
                    mPopupWindow[window_data.iIndex] = null;
                });
                break;

            case ID_MOREGAME_WINDOW:
                // This window goes under the object named Canvas, not this handler, and is moved
                // last so it draws above its siblings.
                Transform parent_transform = GameObject.Find("Canvas").transform;
                mPopup = Resources.Load("Prefabs/Velrovo/MoreGamePageManager") as GameObject;
                window_data.mWindow = Instantiate(mPopup, parent_transform);
                window_data.mWindow.SetActive(true);
                window_data.mWindow.transform.SetAsLastSibling();
                break;
            case ID_TERMS_WINDOW:
                mPopup = Resources.Load("Prefabs/Velrovo/TermsManager") as GameObject;
                window_data.mWindow = Instantiate(mPopup, transform);
                window_data.mWindow.SetActive(true);
                break;
            case ID_LOGO_WINDOW:
                mPopup = Resources.Load("Prefabs/Logo") as GameObject;
                window_data.mWindow = Instantiate(mPopup, transform);
                window_data.mWindow.SetActive(true);
                break;

            case ID_WEAPON_HAVE_LIST_WINDOW:
                mPopup = Resources.Load("Prefabs/Weapon/WeaponHaveList") as GameObject;
                window_data.mWindow = Instantiate(mPopup, transform);
                window_data.mWindow.SetActive(true);
                break;
            // An id without a case leaves mWindow null, so Update calls makePopupWindow for the
            // same entry again on each frame.
            default:
                break;
        }

        // The creation callback runs after the switch with the new window object, or with null for
        // an unknown id.
        if (window_data.mCallback != null)
        {
            window_data.mCallback(window_data.mWindow);
        }
    }

    void Update()
    {
        // Scanning from slot 19 down means the highest occupied slot is the one handled, and the
        // loop stops there whether its window was just created or already open.
        if(mPopupWindow != null)
        {
            for (int a = (MAX_POPUP - 1); a >= 0; a--)
            {
                if (mPopupWindow[a] != null)
                {
                    if(mPopupWindow[a].mWindow == null)
                    {
                        makePopupWindow(mPopupWindow[a]);
                    }

                    //팝업 창을 생성하면 열린 순서대로 열리지 않고 같이 열려 Break;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Receives the window object that makePopupWindow created for an entry.
    /// </summary>
    public delegate void OnWindowCreate(GameObject window);
}
