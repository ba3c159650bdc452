/*
 * Queues notice bars for mission completion, weapon level-up and repair, and shows them one at a
 * time. The show methods build the text and a MissionCompeleteData entry and hand it to addWindow,
 * which stores it in a fixed slot array. Once the main menu has started, Update creates the bar
 * for the oldest waiting entry. That bar's close callback clears its slot so the next entry is
 * shown. The manager is a singleton kept across scene loads.
 */
using UnityEngine;

/// <summary>
/// Queue entry. mWindow stays null until the manager creates the bar, which is how Update tells a
/// waiting entry from one on screen.
/// </summary>
public class MissionCompeleteData
{
    public GameObject mWindow;
    public int iWindowID;
    public int iIndex;
    public Transform mParent;

    public string strText;
    public PrefabManager.WEAPON iWeaponID;

    public MissionCompeleteData(int window_id, Transform parent, string str)
    {
        init();
        iWindowID = window_id;
        strText = str;
        mParent = parent;
    }

    public MissionCompeleteData(int window_id, Transform parent, PrefabManager.WEAPON weapon_id, string str)
    {
        init();
        iWindowID = window_id;
        strText = str;
        mParent = parent;
        iWeaponID = weapon_id;
    }

    /// <summary>
    /// Resets index, window, id and text; both constructors call it before assigning their own
    /// values.
    /// </summary>
    public void init()
    {
        iIndex = -1;
        mWindow = null;
        iWindowID = 0;
        strText = null;
    }
}

public class MissionCompleteBarManager : MonoBehaviour
{
    /// <summary>
    /// Capacity of the queue; when the lowest slot is used, new bars are dropped and addWindow
    /// returns -1.
    /// </summary>
    private const int MAX_POPUP = 15;

    public const int ID_MISSION_BAR = 1;
    public const int ID_LEVELUP_BAR = 2;
    public const int ID_REPAIR_BAR = 3;

    private MissionCompeleteData[] mPopupWindow;

    private void Awake()
    {
        // A second instance destroys its own object, so only the first one, kept across scene
        // loads, receives bars.
        if (Instance != null)
        {
            Destroy(this.gameObject);
            return;
        }

        mPopupWindow = new MissionCompeleteData[MAX_POPUP];

        Instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    private static MissionCompleteBarManager Instance;

    public static MissionCompleteBarManager GetInstance()
    {
        return Instance;
    }

    public int addWindow(MissionCompeleteData bar_data)
    {
        int index = getLastIndex();

        if ((mPopupWindow != null) && (index != -1))
        {
            mPopupWindow[index] = bar_data;
            mPopupWindow[index].iIndex = index;
            return index;
        }

        return -1;
    }

    public void deleteWindow(int index)
    {
        mPopupWindow[index] = null;
    }

    /// <summary>
    /// Entries fill downward from the top slot: it returns the slot just below the lowest occupied
    /// one, or 14 when all are empty. With slots 14 and 13 taken it returns 12; once slot 0 is
    /// taken it returns -1. Because Update handles the highest occupied slot, bars appear in
    /// arrival order.
    /// </summary>
    private int getLastIndex()
    {
        for (int a = 0; a < MAX_POPUP; a++)
        {
            if (mPopupWindow[a] != null)
            {
                return a - 1;
            }
        }
        return MAX_POPUP - 1;
    }

    private void makePopupWindow(MissionCompeleteData window_data)
    {
        GameObject mPopup = null;

        int window_id = window_data.iWindowID;

        switch (window_id)
        {
            case ID_MISSION_BAR:
                mPopup = Resources.Load("Prefabs/Mission/MissionCompleteBar") as GameObject;
                // Each closure captures window_data and clears its slot by iIndex when the bar's
                // timer ends.
                window_data.mWindow = Instantiate(mPopup, window_data.mParent);
                window_data.mWindow.SetActive(true);
                window_data.mWindow.GetComponent<MissionCompleteBar>().SetMission(window_data.strText, () =>
                {
                    mPopupWindow[window_data.iIndex] = null;
                });

                window_data.mWindow.transform.SetAsLastSibling();
                break;

            case ID_LEVELUP_BAR:
                mPopup = Resources.Load("Prefabs/Weapon/LevelUpCompleteBar") as GameObject;
                window_data.mWindow = Instantiate(mPopup, window_data.mParent);
                window_data.mWindow.SetActive(true);
                window_data.mWindow.GetComponent<MissionCompleteBar>().SetWeapon(window_data.iWeaponID, window_data.strText, () =>
                {
                    mPopupWindow[window_data.iIndex] = null;
                });
                window_data.mWindow.transform.SetAsLastSibling();
                break;

            case ID_REPAIR_BAR:
                mPopup = Resources.Load("Prefabs/Weapon/RepairCompleteBar") as GameObject;
                window_data.mWindow = Instantiate(mPopup, window_data.mParent);
                window_data.mWindow.SetActive(true);
                window_data.mWindow.GetComponent<MissionCompleteBar>().SetWeapon(window_data.iWeaponID, window_data.strText, () =>
                {
                    mPopupWindow[window_data.iIndex] = null;
                });
                window_data.mWindow.transform.SetAsLastSibling();
                break;

        }
    }

    void Update()
    {
        // Nothing is created until the main menu has started; entries added before then wait in
        // their slots.
        if (mPopupWindow != null && MainHandlerMgr.isMainMenuStarted())
        {
            // Scans from the top slot, which holds the oldest entry, and stops at the first
            // occupied one whether or not its bar was just created.
            for (int a = (MAX_POPUP - 1); a >= 0; a--)
            {
                if (mPopupWindow[a] != null)
                {
                    if (mPopupWindow[a].mWindow == null)
                    {
                        makePopupWindow(mPopupWindow[a]);
                    }

                    //팝업 창을 생성하면 열린 순서대로 열리지 않고 같이 열려 Break;
                    break;
                }
            }
        }
    }

    public void showMissionCompleteBar(Transform parent, int mission_id, int mission_goal_count)
    {
        // A scene object named ToastHandler, when present, replaces the given parent.
        if (GameObject.Find("ToastHandler") != null)
        {
            parent = GameObject.Find("ToastHandler").transform;
        }

        // The source text's %s is replaced with the mission text for this id and goal count.
        string str = MenuString.loadSourceText(10, 28);
        str = str.Replace("%s", MenuString.getMissionText(mission_id, mission_goal_count));

        addWindow(new MissionCompeleteData(MissionCompleteBarManager.ID_MISSION_BAR, parent, str));
    }

    public void showLevelUpCompeleteBar(Transform parent, PrefabManager.WEAPON weapon_id, int weapon_level)
    {
        if (GameObject.Find("ToastHandler") != null)
        {
            parent = GameObject.Find("ToastHandler").transform;
        }

        // The level number is appended to a fixed prefix.
        string str = "等级提升至 "+weapon_level;

        addWindow(new MissionCompeleteData(MissionCompleteBarManager.ID_LEVELUP_BAR, parent, weapon_id, str));
    }

    public void showRepairCompeleteBar(Transform parent, PrefabManager.WEAPON weapon_id)
    {
        if (GameObject.Find("ToastHandler") != null)
        {
            parent = GameObject.Find("ToastHandler").transform;
        }

        string str = "修理成功！";

        addWindow(new MissionCompeleteData(MissionCompleteBarManager.ID_REPAIR_BAR, parent, weapon_id, str));
    }
}
