/*
 * Fills one mail row in the table view and forwards its receive-button press. UpdateContent can be
 * called again for a reused cell. On each call it rebuilds the icon, title, reward text and
 * remaining-time label from the MailCellData it is given, and keeps that data so the click handler
 * can report the row's index to the listener.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailCellMgr : TableViewCell<MailCellData>
{
    public float CELL_WIDTH = 740f;
    public float CELL_HEIGHT = 90f;

    [SerializeField]
    private Image mIconImage;

    [SerializeField]
    private Text mTitleLabel;

    [SerializeField]
    private Text mContentLabel;

    [SerializeField]
    private Text mTimeLabel;
    
	private MailCellData mMailCellData;
    
    public override void UpdateContent(MailCellData itemData)
    {
		// The button label is set on every update, so the child path "ReceiveButton/Text" has to
		// exist in the cell.
		TextHelper.SetText(transform.Find("ReceiveButton/Text").GetComponent<Text>(), new Vector2(0f, 10f), new Vector2(200f, 80f), "领取", 60, "NanumGothic"); 

		mMailCellData = itemData;

        MailDataUnit mailData = itemData.getMailData();

        mIconImage.sprite = SpriteSheetManager.GetSpriteByName(SpriteMgr.getAssetPath(mailData.getRewardType()), SpriteMgr.getAssetName(mailData.getRewardType()));
        // A text id of -1 means the mail has no localized title, so its stored text is shown.
        if (mailData.getTextID() != -1)
        {
            mTitleLabel.text = MenuString.loadText(11, mailData.getTextID());
        }
        else
        {
            mTitleLabel.text = mailData.getText();
        }

		string reward_content;

		// Reward type 10 uses a different template; both templates are filled by replacing "*00"
		// with the asset name and "*01" with the comma-formatted count.
		if (mailData.getRewardType() == 10)
		{
			reward_content = MenuString.loadText(11, 23);
		}
		else
		{
			reward_content = MenuString.loadText(11, 20);
		}

        reward_content = reward_content.Replace("*00", MenuString.getAssetTypeName(mailData.getRewardType()));

        reward_content = reward_content.Replace("*01", StaticTools.getNumberCommaString(mailData.getRewardCount()));

		// Display Mail Content
        mContentLabel.text = reward_content;

        long nowTime = Times.getNowTime();

        // An expire date of 0 means the mail never expires; mails already past expiry also hide
        // the label.
        if (mailData.getExpireDate() != 0L && mailData.getExpireDate() > nowTime)
        {
            //SET THE TIME;
            long expire_time = mailData.getExpireDate() - nowTime;

            Debug.Log("limit_time = " + expire_time);

            int language_text_index = 0;

            long remainingTime = 0;

            // The largest unit the remaining time exceeds is chosen, and integer division
            // truncates it, e.g. 90,000,000 ms is more than 86,400,000, so text 16 is shown with
            // 1.
            if (expire_time > 24 * 3600 * 1000L)
            {
                language_text_index = 16;

                remainingTime = (expire_time / (24 * 3600 * 1000L));
            }
            else if (expire_time > 3600 * 1000L)
            {
                language_text_index = 17;

                remainingTime = (expire_time / (3600 * 1000L));
            }
            else if (expire_time > 60 * 1000L)
            {
                language_text_index = 18;

                remainingTime = (expire_time / (60 * 1000L));
            }
            else
            {
                language_text_index = 19;

                remainingTime = (expire_time / (1000L));
            }

            string remainingTimeText = MenuString.loadText(11, language_text_index).Replace("%d", remainingTime.ToString());

            mTimeLabel.text = remainingTimeText;

            mTimeLabel.gameObject.SetActive(true);
        }
        else
        {
            mTimeLabel.gameObject.SetActive(false);
        }
    }

    public void onReceiveButtonClick()
    {
        if (mMailCellData != null && mMailCellData.getMailCellListener() != null)
        {
            mMailCellData.getMailCellListener().onRecvMail(mMailCellData.getIndex());
        }
    }
}
