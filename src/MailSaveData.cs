/*
 * Keeps the player's mailbox as a list of MailDataUnit entries and stores it as one versioned save
 * block holding the mail count followed by each mail's own block. The add overloads turn a
 * relative lifetime into an absolute expiry time before storing a new mail, and
 * removeExpireMailData later drops the mails whose expiry has passed. get and remove work by list
 * position, so an index taken before a removal may point at a different mail afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

public class MailSaveData : SaveBehavior
{
    //-------------------
    //		セーブ
    //-------------------
    private const int SAVE_VERSION = 1;

    //有効期限は受け取った日から２日(期限の切れたものは削除される)
    public const long MAIL_LIMITDAYS        = ( 60 * 60 * 1000 ) * 24 * 2;  //172800000 ( この値は ミリ秒 )

    private SaveDataHandler mSaveHandler;

    private List<MailDataUnit> mMailList = new List<MailDataUnit>();

    public MailSaveData()
    {
        mSaveHandler = new SaveDataHandler();
    }
    public void init()
    {
        return;
    }
    public void free()
    {
        return;
    }
    public void load( DataQueue queue )
    {
        if( queue == null ){
            return;
        }
        free();

        int ver = mSaveHandler.loadHeader(queue);
        if( ver >= 1 ){
            // The list is replaced, not cleared, so mails held before the load are dropped; the
            // count read first tells how many mail blocks follow.
            mMailList = new List<MailDataUnit>();

            int mail_count = queue.GetInt();
            for( int i = 0 ; i < mail_count ; i++ ){
                mMailList.Add( new MailDataUnit(queue) );
            }
        }
        mSaveHandler.setOffset(queue);
    }
    public int getSaveSize()
    {
        int ver = 1;
        mSaveHandler.setHeaderSize();
        if( ver >= 1 )
        {
            int iMailCount = mMailList.Count;

            mSaveHandler.addSize(iMailCount);

            for( int i = 0 ; i < iMailCount ; i++ ){
                if( mMailList[i] != null ){
                    // Each mail adds its whole block, header included, as its own getSaveSize
                    // returns it.
                    mSaveHandler.add(mMailList[i].getSaveSize());
                }
            }
        }
        return mSaveHandler.getSaveSize();
    }

    public void save(DataQueue queue)
    {
        if( queue == null ){
            return;
        }

        int ver = 1;

        mSaveHandler.saveHeader(queue,getSaveSize(),ver);
        if( ver >= 1 )
        {
            int iMailCount = mMailList.Count;

            mSaveHandler.save(queue,iMailCount);

            for( int i = 0 ; i < iMailCount ; i++ ){
                if( mMailList[i] != null ){
                    mMailList[i].save(queue);
                }
            }

        }
    }
    //メールの数を返す
    public int getCount()
    {
        if (mMailList != null)
        {
            return mMailList.Count;
        }
        return 0;
    }

    //メールを生成する（文章はテキストの場合）
    public void add2(int type, int count, string text, long date)
    {
        if (mMailList != null)
        {
            // A positive date is a lifetime added to the current time, so a date of MAIL_LIMITDAYS
            // gives an expiry MAIL_LIMITDAYS after now; a date of 0 stays 0, and
            // removeExpireMailData never removes such a mail.
            if (date > 0)
            {
                date += Times.getNowTime();
            }
            mMailList.Add(new MailDataUnit(type, count, text, date));
        }
    }
    //メールを生成する（テキストはIDで管理している場合）
    public void add(int type, int count, int text_id, long date)
    {
        if (mMailList != null)
        {
            if (date > 0)
            {
                date += Times.getNowTime();
            }
            mMailList.Add(new MailDataUnit(type, count, text_id, date));
        }
    }
    //メールを生成する（報酬はカードで文章はテキストの場合）
    public void add(int type, int count, int card_type, int card_class_level, int card_level, string text, long date)
    {
        if (mMailList != null)
        {
            if (date > 0)
            {
                date += Times.getNowTime();
            }
            mMailList.Add(new MailDataUnit(type, count, card_type, card_class_level, card_level, text, date));
        }
    }
    //メールを生成する（報酬はカードで文章はIDで管理している場合）
    public void add(int type, int count, int card_type, int card_class_level, int card_level, int text_id, long date)
    {
        if (mMailList != null)
        {
            if (date > 0)
            {
                date += Times.getNowTime();
            }
            mMailList.Add(new MailDataUnit(type, count, card_type, card_class_level, card_level, text_id, date));
        }
    }

    //メールのデータを返す
    public MailDataUnit get(int index)
    {
        if (mMailList != null)
        {
            // There is no range check; an index outside the list makes the List indexer throw
            // ArgumentOutOfRangeException.
            return mMailList[index];
        }
        return null;
    }
    //メールのデータを削除する
    public bool remove(int index)
    {
        if (mMailList != null)
        {
            // As in get, an invalid index throws from RemoveAt.
            mMailList.RemoveAt(index);
            return true;
        }
        return false;
    }
    //期限切れになったデータを削除する
    public bool removeExpireMailData(long now_time)
    {
        bool bRemove = false;
        if (mMailList != null)
        {
            int iMailCount = getCount();
            // Each outer pass removes at most the first expired mail and restarts the scan, and
            // there are as many passes as mails at the start, so all expired mails go: with three
            // mails of which two are expired, two passes remove one each and the third finds none.
            for( int j=0; j<iMailCount; j++)
            {
                for( int i=0; i<getCount(); i++)
                {
                    MailDataUnit mailData = mMailList[i];
                    //データが終了期限は0以上、システムの現在の時刻が終了期限を上回ったら
                    if (mailData != null && mailData.getExpireDate() != 0 && mailData.getExpireDate() < now_time)
                    {
                        //削除する場合
                        remove(i);
                        bRemove = true;
                        break;
                    }
                }
            }
        }
        return bRemove;
    }
    //アイテムが受け取れるか
    public bool checkAbleRecv( int reward_type )
    {
        // Only the listed reward types can be received; 50, 51 and every unlisted type give false.
        switch(reward_type)
        {
        case 2   :
        case 3   :
        case 10  :
        case 11  :
        case 12  :
        case 13  :
        case 14  :
        case 15  :
        case 16  :
        case 17  :
        case 18  :
        case 19  :
        case 20  :
        case 21  :
        case 22  :
        case 23  :
        case 24  :
        case 101 :
            {
                return true;
            }
        case 50  :
        case 51  :
            {
                return false;
            }
        }

        return false;
    }

    //メールをログに表示する
    public void log()
    {

        // Writes one log line per mail listing every field, through Print.
        mMailList.ForEach(Print);
    }
    private void Print(MailDataUnit data)
    {
        Log.Print("iRewardType = " + data.getRewardType() + ", iRewardCount = " + data.getRewardCount() + ", iRewardCardType = " + data.getRewardCardType() + ", iRewardCardClassLevel = " + data.getRewardCardClassLevel() + ", iRewardCardLevel = " + data.getRewardCardLevel() + ", strText = " + data.getText() + ", lExpireDate = " + data.getExpireDate() + ", iTextID = " + data.getTextID());
    }
}
