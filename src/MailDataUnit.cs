/*
 * Holds one mail, which has a reward type and count, optional card reward fields, a message given
 * either as text or as a text id, and an expiry time, and stores them as one versioned save block.
 * The four data constructors differ only in which of these they fill, all going through init,
 * while the queue constructor rebuilds the mail from saved data. save calls getSaveSize first so
 * the header holds the block size, and load reads the fields in the exact order save writes them,
 * which differs from the order they are declared in.
 */
using UnityEngine;

public class MailDataUnit : SaveBehavior
{
    //-------------------
    //		セーブ
    //-------------------
    private const int SAVE_VERSION = 1;

    /// <summary>
    /// The getters return 0 when one of these holders is null, as after free, except the card type,
    /// which has its own fallback.
    /// </summary>
    private CInt iRewardType;
    private CInt iRewardCount;
    private CInt iRewardCardType;
    private CInt iRewardCardClassLevel;
    private CInt iRewardCardLevel;
    private string strText;
    private CLong lExpireDate;
    /// <summary>
    /// Stays a plain int and is -1 whenever the mail was built with a literal text.
    /// </summary>
    private int iTextID;

    private SaveDataHandler mSaveHandler;

    public MailDataUnit(int type, int count, string text, long date)
    {
        mSaveHandler = new SaveDataHandler();
        // Mails built without card fields get 0 for card type, class level and card level.
        init(type, count, 0, 0, 0, text, -1, date);
    }
    public MailDataUnit(int type, int count, int text_id, long date)
    {
        mSaveHandler = new SaveDataHandler();
        init(type, count, 0, 0, 0, null, text_id, date);
    }
    public MailDataUnit(int type, int count, int card_type, int card_class_level, int card_level, string text, long date)
    {
        mSaveHandler = new SaveDataHandler();
        init(type, count, card_type, card_class_level, card_level, text, -1, date);
    }
    public MailDataUnit(int type, int count, int card_type, int card_class_level, int card_level, int text_id, long date)
    {
        mSaveHandler = new SaveDataHandler();
        init(type, count, card_type, card_class_level, card_level, null, text_id, date);
    }
    public MailDataUnit( DataQueue queue )
    {
        mSaveHandler = new SaveDataHandler();
        load( queue );
    }
    public void release()
    {
        free();
    }
    public void free()
    {
        // free leaves iTextID alone, so it keeps its value until init or load sets it.
        if (iRewardType != null)
		{
            iRewardType.release();
			iRewardType = null;
		}
        if (iRewardCount != null)
		{
            iRewardCount.release();
			iRewardCount = null;
		}
        if (iRewardCardType != null)
        {
            iRewardCardType.release();
            iRewardCardType = null;
        }
        if (iRewardCardClassLevel != null)
        {
            iRewardCardClassLevel.release();
            iRewardCardClassLevel = null;
        }
        if (iRewardCardLevel != null)
        {
            iRewardCardLevel.release();
            iRewardCardLevel = null;
        }
        strText = null;
        if ( lExpireDate != null )
        {
            lExpireDate.release();
            lExpireDate = null;
        }

    }
    public void init(int type, int count, int card_type, int card_class_level, int card_level, string text, int text_id, long date)
    {
        iRewardType = new CInt(type);
        iRewardCount = new CInt(count);
        iRewardCardType = new CInt(card_type);
        iRewardCardClassLevel = new CInt(card_class_level);
        iRewardCardLevel = new CInt(card_level);
        strText = null;
        if (text != null)
        {
            strText = text;
        }
        iTextID = text_id;
        lExpireDate = new CLong(date);
    }
    public void init()
    {
        // Defaults: every number 0, no text, and text id -1.
        init(0, 0, 0, 0, 0, null, -1, 0);
    }

    public void load( DataQueue queue )
    {
        if( queue == null )     return;

        // free and then init run before reading, so if the stored version is below 1 the mail is
        // left with those defaults instead of old values.
        free();
        init();

        int ver = mSaveHandler.loadHeader(queue);
        if( ver >= 1 )
        {
            // Read order is type, count, text, expiry, card type, class level, card level, text
            // id, matching save; reordering either side shifts every later field.
            iRewardType = mSaveHandler.load(queue,iRewardType);
            iRewardCount = mSaveHandler.load(queue,iRewardCount);
            strText = mSaveHandler.load(queue,strText);
            lExpireDate = mSaveHandler.load(queue,lExpireDate);
            iRewardCardType = mSaveHandler.load(queue, iRewardCardType);
            iRewardCardClassLevel = mSaveHandler.load(queue, iRewardCardClassLevel);
            iRewardCardLevel = mSaveHandler.load(queue, iRewardCardLevel);
            iTextID = mSaveHandler.load(queue, iTextID);
        }
        mSaveHandler.setOffset(queue);
    }
    public int getSaveSize()
    {
        int ver = 1;
        mSaveHandler.setHeaderSize();
        if( ver >= 1 )
        {
            // The fields added here match the fields save writes, because save puts this total in
            // its header before the fields.
            mSaveHandler.addSize( iRewardType );
            mSaveHandler.addSize( iRewardCount );
            mSaveHandler.addSize( strText );
            mSaveHandler.addSize( lExpireDate );
            mSaveHandler.addSize(iRewardCardType);
            mSaveHandler.addSize(iRewardCardClassLevel);
            mSaveHandler.addSize(iRewardCardLevel);
            mSaveHandler.addSize(iTextID);
        }
        return mSaveHandler.getSaveSize();
    }

    public void save(DataQueue queue)
    {
        if( queue == null )     return;

        int ver = 1;

        mSaveHandler.saveHeader(queue,getSaveSize(),ver);
        if( ver >= 1 )
        {
            mSaveHandler.save(queue,iRewardType);
            mSaveHandler.save(queue,iRewardCount);
            mSaveHandler.save(queue,strText);
            mSaveHandler.save(queue,lExpireDate);
            mSaveHandler.save(queue, iRewardCardType);
            mSaveHandler.save(queue, iRewardCardClassLevel);
            mSaveHandler.save(queue, iRewardCardLevel);
            mSaveHandler.save(queue, iTextID);
        }
    }
    public int getRewardType()
    {
        if (iRewardType != null)
        {
            return iRewardType.get();
        }
        return 0;
    }
    public int getRewardCount()
    {
        if (iRewardCount != null)
        {
            return iRewardCount.get();
        }
        return 0;
    }
    public CardDefine.CARD_ID getRewardCardType()
    {
        if (iRewardCardType != null)
        {
            return (CardDefine.CARD_ID)iRewardCardType.get();
        }
        // With no holder the card type falls back to NORMAL_SLASH, not to 0.
        return CardDefine.CARD_ID.NORMAL_SLASH;
    }
    public int getRewardCardClassLevel()
    {
        if (iRewardCardClassLevel != null)
        {
            return iRewardCardClassLevel.get();
        }
        return 0;
    }
    public int getRewardCardLevel()
    {
        if (iRewardCardLevel != null)
        {
            return iRewardCardLevel.get();
        }
        return 0;
    }
    public string getText()
    {
        if (strText != null)
        {
            return strText;
        }
        return null;
    }
    public int getTextID()
    {
        return iTextID;
    }
    public long getExpireDate()
    {
        // An expiry of 0 is what MailSaveData treats as a mail that never expires.
        if (lExpireDate != null)
        {
            return lExpireDate.get();
        }
        return 0;
    }
}
