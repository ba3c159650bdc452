/*
 * Keeps one counter per item slot, reached through ItemDefine's mapping from item id to slot
 * index, and stores the table as one versioned save block. init builds nine slots with starting
 * values, get, setItem, plusItemValue and calItemValue read or change single slots, and isMaxValue
 * gates plusItemValue. save calls getSaveSize first so its header carries the block size, and load
 * reads the slot count and then the array, in the order save writes them.
 */
using UnityEngine;

public class ItemDataUnit
{
    //-------------------
    //		セーブ
    //-------------------
    private const int SAVE_VERSION = 1;

    /// <summary>
    /// Slot count; the loops and the bounds check in setItem rely on it matching the length of
    /// mItem.
    /// </summary>
    private int iItemCount;
    private CInt[] mItem;
    private SaveDataHandler mSaveHandler;

    //==================================================================
    //	memberFunc
    //==================================================================
    public ItemDataUnit()
    {
        mSaveHandler = new SaveDataHandler();
    }
    public void release()
    {
        free();
    }
    public void free()
    {
        if( mItem != null )
        {
            for( int i=0;i<iItemCount;i++ )
            {
                if( mItem[i] != null )
                {
                    mItem[i].release();
                    mItem[i] = null;
                }
            }
            mItem = null;
        }
    }
    public void init()
    {
        // free runs first so the counters of an earlier table are released before the array is
        // replaced.
        free();
        iItemCount = 9;
        mItem = new CInt[iItemCount];
        if( mItem != null )
        {
            for( int i=0;i<iItemCount;i++ )
            {
                mItem[i] = new CInt(0);
                // Every slot starts at 0 except the slot ItemDefine maps id 4 to, which starts at
                // 1.
                if( ItemDefine.getItemIndex(4) == i )
                {
                    mItem[i].set(1);
                }
            }
        }

        // A second pass sets every level item to 1, so level items start at level 1 even where the
        // first pass left 0.
        for( int i=0;i<iItemCount;i++ )
        {
            if( ItemDefine.isLevelItem(ItemDefine.getItemID(i)) )
            {
                mItem[i].set(1);
            }
        }
    }
    public void load(DataQueue queue)
    {
        if( queue == null )     return;

        free();

        int ver = mSaveHandler.loadHeader(queue);
        if( ver >= 1 )
        {
            // The stored count replaces iItemCount before the array is read, because the array
            // reader is given that count.
            iItemCount  = mSaveHandler.load(queue,iItemCount);
            mItem       = mSaveHandler.load(queue,mItem,iItemCount);
        }
        mSaveHandler.setOffset(queue);
    }
    public int getSaveSize()
    {
        int ver = 1;
        mSaveHandler.setHeaderSize();
        if( ver >= 1 )
        {
            mSaveHandler.addSize(mItem, iItemCount);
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
            mSaveHandler.save(queue,mItem,iItemCount);
        }
    }
    public void setItem(int index, int value)
    {
        // The index here is a slot position, not an item id; positions outside 0 to iItemCount - 1
        // are ignored.
        if ((index < 0) || (index > iItemCount - 1)) return;

        mItem[index].set(value);
    }
    public int getLevel(int item_id)
    {
        int iLevel = 0;
        if (ItemDefine.isLevelItem(item_id))
        {
            iLevel = get(item_id);
        }
        return iLevel;
    }
    public bool isMaxValue(int item_id)
    {
        // The value is read through get, which returns 0 for an id with no slot.
        int iNowValue = 0;

        iNowValue = get(item_id);

        // Items 1, 2 and 3 are treated as full once they reach 1000 or more.
        if ((item_id == ItemDefine.HEALTHLEVEL) && (iNowValue >= ItemDefine.MAX_HEALTH_LEVEL) ||
            (item_id == ItemDefine.POWERLEVEL) && (iNowValue >= ItemDefine.MAX_POWER_LEVEL) ||
            (item_id == ItemDefine.POINTLEVEL) && (iNowValue >= 1000))
        {
            return true;
        }

        return false;
    }
    public bool plusItemValue(int item_id, int count)
    {
        int iItemIndex = ItemDefine.getItemIndex(item_id);
        bool bMaxValue = isMaxValue(item_id);
        // Returns false and changes nothing when the id has no slot, the value is already at its
        // limit, or no table exists.
        if ((iItemIndex != -1) && !bMaxValue && (mItem != null))
        {
            mItem[iItemIndex].plus(count);
            return true;
        }
        return false;
    }
    public int get(int item_id)
    {
        int value = 0;
        int iItemIndex = ItemDefine.getItemIndex(item_id);
        if ((iItemIndex != -1) && (mItem != null))
        {
            value = mItem[iItemIndex].get();
        }
        return value;
    }
    public void calItemValue(int item_id, int value)
    {
        int iItemIndex = ItemDefine.getItemIndex(item_id);
        if( ( iItemIndex != -1 ) && ( mItem != null ) )
        {
            Log.Print("BBBBBBBBBBBBBBBB");
            mItem[iItemIndex].cal(value);
            // Whatever cal does, a result below 0 is set back to 0, so a slot never stays negative
            // after this call.
            if (mItem[iItemIndex].get() < 0)
            {
                mItem[iItemIndex].set(0);
            }
        }
    }
}
