/*
 * Tracks progress for one mission, which has a type, id, index, recorded count, goal and a flag
 * for whether the reward was received, and stores them as one versioned save block. Record counts
 * are capped at the goal for every type but 2. For that type the count keeps growing,
 * setSumGoalCount turns it into the next multiple of the goal, and isSumGoalCountComplete tests
 * against that. load recomputes the target after reading, and it reads the fields in the order
 * save writes them, with the index last.
 */
using UnityEngine;

public class MissionDataUnit : SaveBehavior
{
    //---------------------------------
    //				セーブ
    //---------------------------------
    private const int SAVE_VERSION = 1;

    // Mission types, as MissionDefine numbers them (the repeat missions are TYPE_MISSION).
    public const int TYPE_DAILY = MissionDefine.TYPE_DAILY;
    public const int TYPE_MISSION = MissionDefine.TYPE_REPEAT;
    public const int TYPE_ACHIEVEMENT = MissionDefine.TYPE_ACHIEVEMENT;

    private CInt iType;
    private CInt iID;
    private CInt iIndex;
    private CInt iRecordCount;
    private CInt iGoalCount;
    /// <summary>
    /// This flag and iSumGoalCount are plain fields that release leaves unchanged.
    /// </summary>
    private bool bRecvState;
    /// <summary>
    /// Cached target from setSumGoalCount; only that method changes it, and load calls it, so later
    /// changes to record or goal do not move it by themselves.
    /// </summary>
    private int iSumGoalCount;

    private SaveDataHandler mSaveHandler;

    //============================================================
    //		memberFunc
    //============================================================
    public MissionDataUnit( int type, int mission_id, int index, int record_count, int goal_count, bool recv_state )
    {
        mSaveHandler = new SaveDataHandler();
        init(type,mission_id,index,record_count,goal_count,recv_state);
    }
    public MissionDataUnit(DataQueue queue)
    {
        mSaveHandler = new SaveDataHandler();
        load(queue);
    }
    public void release()
    {
        if( iType != null )
        {
            iType.release();
            iType = null;
        }
        if( iID != null )
        {
            iID.release();
            iID = null;
        }
        if( iIndex != null )
        {
            iIndex.release();
            iIndex = null;
        }
        if( iRecordCount != null )
        {
            iRecordCount.release();
            iRecordCount = null;
        }
        if( iGoalCount != null )
        {
            iGoalCount.release();
            iGoalCount = null;
        }
    }
    public void init( int type, int mission_id, int index, int record_count, int goal_count, bool recv_state )
    {
        iType = new CInt( type );
        iID = new CInt( mission_id );
        iIndex = new CInt( index );
        iRecordCount = new CInt( record_count );
        iGoalCount = new CInt( goal_count );
        bRecvState = recv_state;
    }
    public void init()
    {
        init(0,0,0,0,0,false);
    }
    public void load( DataQueue queue )
    {
        if( queue != null )
        {
            // init runs first so every holder exists and holds zero, which is what remains if the
            // stored version is below 1.
            init();

            int ver = mSaveHandler.loadHeader(queue);
            if( ver >= 1 )
            {
                iType           = mSaveHandler.load(queue,iType);
                iID             = mSaveHandler.load(queue,iID);
                iRecordCount    = mSaveHandler.load(queue,iRecordCount);
                iGoalCount      = mSaveHandler.load(queue,iGoalCount);
                bRecvState      = mSaveHandler.load(queue,bRecvState);
                iIndex          = mSaveHandler.load(queue,iIndex);
            }
            mSaveHandler.setOffset(queue);
        }
        // Runs even when the queue is null; a unit with no goal holder reads its goal as 0 and its
        // target becomes 0.
        setSumGoalCount();
    }
    public int getSaveSize()
    {
        int ver = 1;

        mSaveHandler.setHeaderSize();
        if( ver >= 1 )
        {
            mSaveHandler.addSize( iType );
            mSaveHandler.addSize( iID );
            mSaveHandler.addSize( iRecordCount );
            mSaveHandler.addSize( iGoalCount );
            mSaveHandler.addSize( bRecvState );
            mSaveHandler.addSize( iIndex );
        }
        return mSaveHandler.getSaveSize();
    }
    public void save( DataQueue queue )
    {
        if( queue == null ) return;

        int ver = 1;

        mSaveHandler.saveHeader(queue,getSaveSize(),ver);
        if( ver >= 1 )
        {
            mSaveHandler.save(queue,iType);
            mSaveHandler.save(queue,iID);
            mSaveHandler.save(queue,iRecordCount);
            mSaveHandler.save(queue,iGoalCount);
            mSaveHandler.save(queue,bRecvState);
            mSaveHandler.save(queue,iIndex);
        }
    }
    public int getType()
    {
        if( iType != null )
        {
            return iType.get();
        }
        return 0;
    }
    public int getID()
    {
        if( iID != null )
        {
            return iID.get();
        }
        return 0;
    }
    public int getIndex()
    {
        if( iIndex != null )
        {
            return iIndex.get();
        }
        // A missing index reads as -1, unlike the other getters, which return 0.
        return -1;
    }
    public int getRecordCount()
    {
        if( iRecordCount != null )
        {
            return iRecordCount.get();
        }
        return 0;
    }
    public void addRecordCount( int count )
    {
        if( iRecordCount != null )
        {
            iRecordCount.plus(count);
            // Type 2 skips the cap, so its count can pass several multiples of the goal.
            if( getType() != 2 )
            {
                setMAXRecordCount();
            }
        }
    }
    public void setRecordCount( int count )
    {
        if( iRecordCount != null )
        {
            iRecordCount.set(count);
            if( getType() != 2 )
            {
                setMAXRecordCount();
            }
        }
    }
    public void setMAXRecordCount()
    {
        if( iRecordCount != null )
        {
            int max_count = getGoalCount();
            // Clamps down only; a count below the goal is left as it is, while with goal 10 a
            // record of 14 becomes 10.
            if( getRecordCount() > max_count )
            {
                iRecordCount.set( max_count );
            }
        }
    }
    public int getGoalCount()
    {
        if( iGoalCount != null )
        {
            return iGoalCount.get();
        }
        return 0;
    }
    public void setGoalCount( int count )
    {
        if( iGoalCount != null )
        {
             iGoalCount.set(count);
        }
    }
    public bool isComplete()
    {
        // With a goal of 0, any record of 0 or more counts as complete.
        if( getRecordCount() >= getGoalCount() )    return true;
        return false;
    }
    public void setSumGoalCount()
    {
        // A goal of 0 or less sets the target to 0, which also keeps the division below from
        // dividing by zero.
        if( getGoalCount() <= 0 )
        {
            iSumGoalCount = 0;
            return;
        }
        // Integer division gives the number of whole goals reached, and the target is the next
        // multiple: goal 10 with record 25 gives level 2 and target 30, and record 30 gives level
        // 3 and target 40.
        int level = getRecordCount() / getGoalCount();
        iSumGoalCount = getGoalCount() * (level + 1);
    }
    public int getSumGoalCount()
    {
        return iSumGoalCount;
    }
    public bool isSumGoalCountComplete()
    {
        if( getRecordCount() >= getSumGoalCount() ) return true;
        return false;
    }
    public bool getRecvState()
    {
        return bRecvState;
    }
    public void setRecvState( bool state )
    {
        bRecvState = state;
    }
}
