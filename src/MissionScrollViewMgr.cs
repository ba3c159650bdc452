/*
 * Fills the mission list for the current tab and reacts to reward claims. LoadData collects
 * mission records from the save data into tableData in a fixed group order, redraws the table, and
 * shows the claim-all button when any mission is complete. Each row gets this object as its
 * listener, so a single claim reaches onRewardRecvResult, which opens a reward window. Closing
 * either reward window returns through onRewardWindowClose, which rebuilds the list and refreshes
 * the mission mark.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public class MissionScrollViewMgr : TableViewController<MissionCellData>,MissionCellListener, RewardWindowListener
{
    [SerializeField]
    private GameObject Cell;

    private MainHandlerMgr mMainHandler;

    [SerializeField]
    private GameObject ReceiveAllButton;

    private float CellWidth;
    private float CellHeight;

    private int iCurrentTabIndex;

    private MissionSaveData mMissionSaveData;

    private const int ID_RECEIVE_WINDOW = 1;
    private const int ID_RECEIVE_ALL_WINDOW = 2;


    protected override void Awake()
    {
        base.Awake();

        mMainHandler = GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();

        mMissionSaveData = GlobalData.getMissionHandler();
    }

    protected override void Start()
    {
        base.Start();

        // Cell serves only as the template that getCellObject returns for every row, so the
        // template itself is hidden.
        Cell.SetActive(false);
    }

    public void LoadData(int tab_index)
    {
        // Every row uses the template's fixed size, which CellWidthAtIndex and CellHeightAtIndex
        // return for any index.
        CellWidth = Cell.GetComponent<MissionCellMgr>().CELL_WIDTH;
        CellHeight = Cell.GetComponent<MissionCellMgr>().CELL_HEIGHT;

        iCurrentTabIndex = tab_index;
        tableData = new List<MissionCellData>();

        // Tab 0 lists types 1 and 2, type 1 before type 2 within each group: complete and
        // unclaimed first, then incomplete, then complete and claimed. For the incomplete passes
        // recv_state keeps its earlier false value.
        if (tab_index == 0)
        {
            bool goal_reached = false;
            bool recv_state = false;
            int type = 1;
            for (int a = 0; a < 6; a++)
            {
                if(a == 0)
                {
                    type = 1;
                    goal_reached = true;
                    recv_state = false;
                }
                else if (a == 1)
                {
                    type = 2;
                    goal_reached = true;
                    recv_state = false;
                }
                else if (a == 2)
                {
                    type = 1;
                    goal_reached = false;
                }
                else if (a == 3)
                {
                    type = 2;
                    goal_reached = false;
                }
                else if (a == 4)
                {
                    type = 1;
                    goal_reached = true;
                    recv_state = true;
                }
                else if (a == 5)
                {
                    type = 2;
                    goal_reached = true;
                    recv_state = true;
                }

                addMissionListUnits(type, goal_reached, recv_state);
            }

        }
        else
        {
            // Any other tab lists only type 3, in the same three groups.
            bool goal_reached = false;
            bool recv_state = false;
            int type = 3;
            for (int a = 0; a < 3; a++)
            {
                if (a == 0)
                {
                    goal_reached = true;
                    recv_state = false;
                }
                else if (a == 1)
                {
                    goal_reached = false;
                }
                else if (a == 2)
                {
                    goal_reached = true;
                    recv_state = true;
                }

                addMissionListUnits(type, goal_reached, recv_state);
            }
        }

        UpdateContents();
        setScrollPos(1);

        GameObject receive_all_button = MainHandlerMgr.GetTransformInChildren(gameObject, "ReceiveAllButton").gameObject;
        if (receive_all_button != null)
        {
            // The claim-all button is shown only while the save data counts at least one complete
            // mission.
            if (mMissionSaveData.getCompleteCount() > 0)
            {
                receive_all_button.SetActive(true);
            }
            else
            {
                receive_all_button.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Destroys the current cells before rebuilding, so the table is drawn from fresh data after a
    /// claim.
    /// </summary>
    public void reLoadData(int tab_index)
    {
        destoryAllCells();

        tableData.Clear();
        LoadData(tab_index);
    }

    /// <summary>
    /// Complete missions are read by position within their group. Incomplete ones come through
    /// setIDBySort, which fills the id and index arrays. Entries with an id of 0 or less, or a
    /// deleted id, are skipped, so a group can add fewer rows than count.
    /// </summary>
    private void addMissionListUnits(int mission_type, bool mission_complete, bool recv_state)
    {
        int count = mMissionSaveData.getCountByType(mission_type, mission_complete, recv_state);

        if (mission_complete)
        {
            for (int a = 0; a < count; a++)
            {
                MissionDataUnit requestData = mMissionSaveData.getMissionDataByIndex(mission_type, mission_complete, recv_state, a);
                MissionCellData cellData = new MissionCellData();
                cellData.setMissionDataUnit(requestData);
                cellData.SetHomeworkUnitListener(this);
                tableData.Add(cellData);
            }
        }
        else
        {

            int[] id = new int[count];
            int[] index = new int[count];

            mMissionSaveData.setIDBySort(mission_type, id, index, count);

            for (int a = 0; a < count; a++)
            {
                if (id[a] > 0 && !MissionDefine.isDeleted(id[a]))
                {
                    MissionDataUnit unit = mMissionSaveData.getMissionDataByID(id[a], index[a]);
                    MissionCellData cellData = new MissionCellData();
                    cellData.setMissionDataUnit(unit);
                    cellData.SetHomeworkUnitListener(this);
                    tableData.Add(cellData);
                }
            }
            id = null;
            index = null;
        }
    }

    protected override float CellWidthAtIndex(int index)
    {
        return CellWidth;
    }

    protected override float CellHeightAtIndex(int index)
    {
        return CellHeight;
    }
    protected override GameObject getCellObject(int index)
    {
        return Cell;
    }

    public void onReceiveAllButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_ASSET);

        if (mMainHandler != null)
        {
            // The list window's close handler routes back to onRewardWindowClose with
            // ID_RECEIVE_ALL_WINDOW, so the list window is destroyed and the list reloaded.
            mMainHandler.makeRewardListWindow(2, 1, () =>
            {
                onRewardWindowClose(ID_RECEIVE_ALL_WINDOW);
            });
        }
    }

    public void onRewardRecvResult(MissionDataUnit mission_data,int result,int reward_type, int reward_count)
    {
        // Only result 1 is handled; MissionCellMgr passes 1 after it has already granted and saved
        // the reward.
        if (result == 1)
        {
            GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_ASSET);

            MissionDataUnit d = mission_data;
            MissionRewardData reward_data = new MissionRewardData(d.getGoalCount(), 0, d.getID(), reward_type, reward_count);

            // Text 24 is used for type 3 missions and 25 for the rest; its %s is turned into a
            // format slot that takes the mission text.
            int text_id = 25;
            if(MissionDefine.getTypeByID(reward_data.getMissionID()) == 3)
            {
                text_id = 24;
            }

            string asset_txt = string.Format(
                            MenuString.loadText(6, text_id).Replace("%s", "{0}"),
                            MenuString.getMissionText(reward_data.getMissionID(),reward_data.getMissionState())
                            );

            string reward_text = MenuString.getAssetString(reward_type, reward_count);
            // The window gets ID_RECEIVE_WINDOW, the id onRewardWindowClose checks before
            // destroying it, and this object as its listener.
            mMainHandler.makeRewardWindow(ID_RECEIVE_WINDOW, asset_txt, reward_text, this);

            Log.Print("GlobalData.getBossHandler().getBossCount() = " + GlobalData.getBossHandler().getBossCount());

            mMainHandler.updateTopMenu();
        }
    }

    public void onRewardWindowClose(int window_id)
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

        if (window_id == ID_RECEIVE_ALL_WINDOW)
        {
            mMainHandler.destroyRewardListWindow();
        }
        else if (window_id == ID_RECEIVE_WINDOW)
        {
            mMainHandler.destroyRewardWindow();
        }

        // The list is rebuilt after either window closes so claimed rows move to their new group,
        // and the parent window's mark is refreshed.
        reLoadData(iCurrentTabIndex);
        GetComponentInParent<MissionWindowMgr>().setMark();
    }
}
