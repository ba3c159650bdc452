/*
 * Draws one mission row and handles its reward claim. UpdateContent fills the icon, progress bar,
 * labels, status overlays and reward preview from the row's mission record. It also keeps the row
 * data for onRecvButtonClick, which grants the reward, updates and saves the mission record, and
 * then reports the grant to the row's listener.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionCellMgr : TableViewCell<MissionCellData>
{
    public float CELL_WIDTH;
    public float CELL_HEIGHT;

    [SerializeField]
    private Image mMarkImage;

    [SerializeField]
    private Image mBarImage;

    [SerializeField]
    private Text mTitleLabel;

    [SerializeField]
    private Text mCountLabel;

    [SerializeField]
    private Image mPriceImage;

    [SerializeField]
    private Text mPriceLabel;

    [SerializeField]
    private GameObject mReadyBoardImage;

    [SerializeField]
    private GameObject mCompleteBoardImage;

    [SerializeField]
    private GameObject mReadyButtonImage;

    [SerializeField]
    private GameObject mCompleteButtonImage;

    /// <summary>
    /// Row data from the last UpdateContent; onRecvButtonClick reads it, so content must be set
    /// before a click arrives.
    /// </summary>
    MissionCellData mMissionData;

    public override void UpdateContent(MissionCellData itemData)
    {
        mMissionData = itemData;

        int type = itemData.getMissionData().getType();
        mMarkImage.sprite = SpriteSheetManager.GetSpriteByName(SpriteMgr.getMissionMarkPath(), SpriteMgr.getMissionMarkName(type));

        int record_count = itemData.getMissionData().getRecordCount();
        int goal_count = itemData.getMissionData().getGoalCount();
        float ratio = (float)record_count / (float)goal_count;
        // Image.fillAmount is clamped to 0..1, so 3 of 10 gives 0.3 and any record above the goal
        // shows a full bar.
        mBarImage.fillAmount = ratio;

        mTitleLabel.text = MenuString.getMissionText(itemData.getMissionData().getID(), itemData.getMissionData().getGoalCount());
        mCountLabel.text = string.Format("{0} / {1}", record_count, goal_count);

        // All four overlays are cleared first so a cell filled with new data never keeps the
        // previous row's state. Then at most one pair is turned back on, and the claim button is
        // usable only for a complete, unclaimed mission.
        mReadyBoardImage.SetActive(false);
        mReadyButtonImage.SetActive(false);
        mCompleteBoardImage.SetActive(false);
        mCompleteButtonImage.SetActive(false);
        GameObject btn_obj = MainHandlerMgr.GetTransformInChildren(gameObject, "ReceiveButton").gameObject;
        if (btn_obj != null)
        {
            btn_obj.GetComponent<Button>().interactable = itemData.getMissionData().isComplete() && itemData.getMissionData().getRecvState() == false;
        }
        if (itemData.getMissionData().isComplete())
        {
            if (itemData.getMissionData().getRecvState() == false)
            {
                mReadyBoardImage.SetActive(true);
                mReadyButtonImage.SetActive(true);
            }
            else
            {
                mCompleteBoardImage.SetActive(true);
                mCompleteButtonImage.SetActive(true);
            }
        }

        int reward_type = MissionDefine.getRewardType(itemData.getMissionData().getID());
        int reward_count = MissionDefine.getRewardCount(itemData.getMissionData().getID(), itemData.getMissionData().getIndex());
        mPriceImage.sprite = SpriteSheetManager.GetSpriteByName(SpriteMgr.getAssetPath(reward_type), SpriteMgr.getAssetName(reward_type));
        mPriceLabel.text = string.Format("x {0}", reward_count);
    }

    public void onRecvButtonClick()
    {
        // Ignores clicks unless the goal is reached and the reward is unclaimed, the same
        // condition as the button's interactable state.
        if (!mMissionData.getMissionData().isComplete() || mMissionData.getMissionData().getRecvState())
        {
            return;
        }
        int ASSET_ID = MissionDefine.getRewardType(mMissionData.getMissionData().getID());
        int r_count = MissionDefine.getRewardCount(mMissionData.getMissionData().getID(), mMissionData.getMissionData().getIndex());
        int ASSET_MONEY = r_count;

        int multi = 1;
        int remain_count = 0;
        // Type 2 missions pay once per full goal reached: with record 25, goal 10 and reward 5,
        // multi is 2, the grant is 10 and 5 carries over.
        if (mMissionData.getMissionData().getType() == 2)
        {
            multi = mMissionData.getMissionData().getRecordCount() / mMissionData.getMissionData().getGoalCount();
            remain_count = mMissionData.getMissionData().getRecordCount() % mMissionData.getMissionData().getGoalCount();
        }

        int assetType = ASSET_ID;
        int assetCount = ASSET_MONEY * multi;

        RewardSaveData.saveReward(
            assetType,
            assetCount
            );

        // For type 2 the record becomes the carried remainder, setSumGoalCount runs and the
        // received flag returns to false so the mission can be claimed again. Other types stay
        // marked as received. The save follows these changes.
        mMissionData.getMissionData().setRecvState(true);
        if (mMissionData.getMissionData().getType() == 2)
        {
            mMissionData.getMissionData().setRecordCount(remain_count);
            mMissionData.getMissionData().setSumGoalCount();
            mMissionData.getMissionData().setRecvState(false);
        }
        DataStoreHandler.save();

        if (mMissionData.getHomeworkUnitListener() != null)
        {
            mMissionData.getHomeworkUnitListener().onRewardRecvResult(mMissionData.getMissionData(), 1, assetType, assetCount);
        }

    }
}
