/*
 * Lists the stored mails as table cells and claims them one at a time or all at once. LoadData
 * adds one cell per stored mail, with this object as each cell's listener. A claim saves the
 * reward, removes the mail, persists the data and refreshes the top menu. Removing a mail shifts
 * the later indexes, so every claim ends in reLoadData, which rebuilds the cells from the save
 * list.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public class MailScrollViewMgr : TableViewController<MailCellData>, MailCellListener
{
    [SerializeField]
    private GameObject Cell;

    [SerializeField]
    private Text NoMailLabel;

    private float CellWidth;

    private float CellHeight;

    private MainHandlerMgr mMainHandler;

    private MailSaveData mMailSaveData;

    private int iCurrentIndex = 0;

    private int iReceivedCount;

    protected override void Awake()
    {
        base.Awake();

        // This needs a scene object named "MainHandler" that has a MainHandlerMgr.
        mMainHandler = GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();

        // The cell size is read once from the template prefab, and every row uses that same size.
        CellWidth = Cell.GetComponent<MailCellMgr>().CELL_WIDTH;
        CellHeight = Cell.GetComponent<MailCellMgr>().CELL_HEIGHT;

        mMailSaveData = GlobalData.getMailData();
    }

    protected override void Start()
    {
        base.Start();

        // HIDE THE CELL
        Cell.SetActive(false);
    }
	
    public void LoadData()
    {
        int mailCnt = mMailSaveData.getCount();

        if (mailCnt > 0)
        {
            for (int i = 0; i < mailCnt; ++i)
            {
                // Each cell keeps its position in the save list, which onRecvMail later uses to
                // fetch and remove the mail.
                tableData.Add(new MailCellData(i, mMailSaveData.get(i), this));
            }

            setScrollCenterByCellIndex(iCurrentIndex);

            UpdateContents();
        }

        GameObject btnObj = MainHandlerMgr.GetTransformInChildren(gameObject, "ReceiveAllButton").gameObject;
        if (btnObj != null)
        {
            if (mailCnt > 0) btnObj.SetActive(true);
            else btnObj.SetActive(false);
        }

        setNoLabelText();
    }

    /// <summary>
    /// The old cells and data are removed first, since LoadData appends to tableData.
    /// </summary>
    public void reLoadData()
    {
        destoryAllCells();

        tableData.Clear();

        LoadData();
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
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
        recvAll();
    }

    public void onRecvMail(int index)
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

        MailDataUnit mailData = mMailSaveData.get(index);
        if (mailData != null)
        {
            // A card reward (type 101) is claimed only if the card data allows it; otherwise the
            // method returns before the mail is removed or the list reloads.
            if (mailData.getRewardType() == 101)  // ermission should be on that card
            {
                if (GlobalData.getCardData().isPossible() == false)
                {
                    return;
                }
            }
                        
            RewardSaveData.saveReward(mailData.getRewardType(), mailData.getRewardCount(), mailData.getRewardCardType(), mailData.getRewardCardClassLevel(), mailData.getRewardCardLevel());

            mMailSaveData.remove(index);

            ++iReceivedCount;

            DataStoreHandler.save();

            // UPDATE TOP MENU
            mMainHandler.updateTopMenu();
        }

        // REINDEXING

        iCurrentIndex = index - 1;

        if (iCurrentIndex < 0) iCurrentIndex = 0;

        reLoadData();
    }

    /// <summary>
    /// Rewards are claimed only once every card-type mail has passed the card check, so a failed
    /// check claims nothing.
    /// </summary>
    private void recvAll()
    {
        if (mMailSaveData != null)
        {
            int mailCnt = mMailSaveData.getCount();

            if (mailCnt > 0)
            {
                bool bContinue = false;

                int reward_cnt = 0;

                for (reward_cnt = 0; reward_cnt < mailCnt; ++reward_cnt)
                {
                    MailDataUnit mailData = mMailSaveData.get(reward_cnt);

                    if (mailData != null)
                    {
                        if (mailData.getRewardType() == 101)  // 카드 단원은 카드가 따로 있어야 가능
                        {
                            if (GlobalData.getCardData().isPossible() == false)
                            {
                                // NO CARDS
                                return;
                            }
                        }
                    }
                }

                reward_cnt = 0;

                // A claimed mail is removed at reward_cnt without moving the index, because the
                // next mail shifts into that slot. Only null entries advance it. For example, with
                // three valid mails, get(0) is claimed three times until the count is 0.
                while (mailCnt > 0)
                {
                    MailDataUnit mailData = mMailSaveData.get(reward_cnt);

                    if (mailData != null)
                    {
                        // Claims through the same save as a single claim, card fields included.
                        RewardSaveData.saveReward(mailData.getRewardType(), mailData.getRewardCount(), mailData.getRewardCardType(), mailData.getRewardCardClassLevel(), mailData.getRewardCardLevel());

                        if (mailData.getRewardType() == 2)
                        {
                            // Item
                            bContinue = true;
                        }
                        else if (mailData.getRewardType() == 3)
                        {
                            // Gold                            
                            bContinue = true;
                        }

                        ++iReceivedCount;

                        mMailSaveData.remove(reward_cnt);
                    }
                    else
                    {
                        reward_cnt++;
                    }

                    mailCnt = mMailSaveData.getCount();
                }

                // The cells are rebuilt before saving, so the list already shows the emptied
                // state.
                reLoadData();

                DataStoreHandler.save();

                mMainHandler.updateTopMenu();
            }
        }
    }

    public void setNoLabelText()
    {
        if (mMailSaveData.getCount() > 0)
        {
            NoMailLabel.gameObject.SetActive(false);
        }
        else
        {
            NoMailLabel.gameObject.SetActive(true);

            NoMailLabel.text = MenuString.loadSourceText(11, 4);
        }
    }

    public int GetReceivedCount()
    {
        return iReceivedCount;
    }
}
