/*
 * Holds one stage's progress (state, play count, rank and loss count), each wrapped in a CInt, and
 * reads and writes it through a SaveDataHandler. save writes a header sized by getSaveSize, then
 * the four values in a fixed order. load reads them back in that same order, so load, save and
 * getSaveSize must change together. Getters fall back to 0 or RANK.NOTHING, and setters do
 * nothing, once the values have been freed.
 */
using UnityEngine;

public class StageDataUnit : SaveBehavior
{
    // 세이브 버전
    private const int SAVE_VERSION = 1;



	// 스테이지 상태
	private CInt			iState;



	// 플레이 횟수
	private CInt			iPlayCount;

	// 랭크
	private CInt			iRank;

	// 패배 횟수
	private CInt			iLostCount;

    // 저장 핸들러
    private SaveDataHandler mSaveHandler;



	// 생성자
	public StageDataUnit ()
	{
		mSaveHandler = new SaveDataHandler();
	}
	/// <summary>
	/// Builds a unit straight from a save stream; the handler is created first because load uses
	/// it.
	/// </summary>
	public StageDataUnit(DataQueue queue)
	{
		mSaveHandler = new SaveDataHandler();
		load(queue);
	}



    // 해지
    public void release()
	{
		free();
	}
	// 인자 해지
	public void free()
	{
		// Releases each CInt and nulls it; until init runs again, getters return defaults and
		// setters are ignored.
		if(iState != null)
		{
			iState.release();
		}
		iState = null;


		if(iPlayCount != null)
		{
			iPlayCount.release();
		}
		iPlayCount = null;

		if(iRank != null)
		{
			iRank.release();
		}
		iRank = null;

		if(iLostCount != null)
		{
			iLostCount.release();
		}
		iLostCount = null;
	}



    // 복사
    public void copy(StageDataUnit data)
	{
		// Copies by value through the getters into new CInt objects, so the two units share no
		// state.
		init(data.getState(), data.getPlayCount(), data.getRank(), data.getLoseCount());
	}
	// 초기화
	public void init(int state, int play_count, GameResultData.RANK rank, int lose_count)
	{
		free();

		iState = new CInt(state);

		iPlayCount = new CInt(play_count);

		iRank = new CInt((int)rank);

		iLostCount = new CInt(lose_count);
	}
	public void init()
	{
        // Default stage: state -1, no plays, RANK.NOTHING, no losses.
        init(-1, 0, GameResultData.RANK.NOTHING, 0 );
	}
	// 세이브 데이터 로딩
	public void load(DataQueue queue)
	{
        int version;
        if (queue != null)
        {
            free();
            // init runs before reading, so every field holds a CInt even when the version is below
            // 1 and nothing is read.
            init();
            version = mSaveHandler.loadHeader(queue);
            if (version >= 1)
            {
                // Each read passes the current CInt to the handler and keeps the one it returns.
                iState          = mSaveHandler.load(queue, iState);
                iPlayCount      = mSaveHandler.load(queue, iPlayCount);
                iRank           = mSaveHandler.load(queue, iRank);
                iLostCount      = mSaveHandler.load(queue, iLostCount);
            }

            // A negative loss count from the save is clamped to 0.
            if( iLostCount.get() < 0 )
            {
                iLostCount.set(0);
            }

            mSaveHandler.setOffset(queue);
        }
    }
	// 세이브 용량
	public int getSaveSize()
	{
		int version = SAVE_VERSION;

		// 세이브 정보
		{
			// The size is the header plus each field, counted in the same order save writes them.
			mSaveHandler.setHeaderSize();


			if(version >= 1)
			{
				mSaveHandler.addSize(iState);
				mSaveHandler.addSize(iPlayCount);
				mSaveHandler.addSize(iRank);
				mSaveHandler.addSize(iLostCount);
			}
		}


		return mSaveHandler.getSaveSize();
	}
	// 세이브 데이터 저장
	public void save(DataQueue queue)
	{
		if(queue != null)
		{
			int version = SAVE_VERSION;


			// 세이브 정보
			{
				// The header carries the total from getSaveSize and the version that load checks.
				mSaveHandler.saveHeader(queue, getSaveSize(), version);


				if(version >= 1)
				{
					mSaveHandler.save(queue, iState);
					mSaveHandler.save(queue, iPlayCount);
					mSaveHandler.save(queue, iRank);
					mSaveHandler.save(queue, iLostCount);
				}
			}
		}
	}



	// 스테이지 상태 설정
	public void setState(int state)
	{
		if(iState != null)
		{
			iState.set(state);
		}
	}
	// 스테이지 상태 얻기
	public int getState()
	{
		if(iState != null)
		{
			return iState.get();
		}

		return 0;
	}



	// 플레이 횟수 설정
	public void setPlayCount(int count)
	{
		if(iPlayCount != null)
		{
			iPlayCount.set(count);
		}
	}
	// 플레이 횟수 얻기
	public int getPlayCount()
	{
		if(iPlayCount != null)
		{
			return iPlayCount.get();
		}

		return 0;
	}
	// 플레이 횟수 설정
	public void plusPlayCount(int count)
	{
		if(iPlayCount != null)
		{
			iPlayCount.plus(count);
		}
	}



	// 랭크 설정
	public void setRank(GameResultData.RANK rank)
	{
		if(iRank != null)
		{
            iRank.set((int)rank);
		}
	}
    // 랭크 수정
    public void setHigherRank(GameResultData.RANK rank)
    {
        if (iRank != null)
        {
            // The rank changes only when compareRank returns 1 for the new rank against the
            // current one; any other result keeps the old rank.
            if (StageDefine.compareRank(rank, getRank()) == 1)
            {
                setRank(rank);
            }
        }
    }
	// 랭크 얻기
	public GameResultData.RANK getRank()
	{
		if(iRank != null)
		{
			return (GameResultData.RANK)iRank.get();
		}

		return GameResultData.RANK.NOTHING;
	}



	// 스테이지 패배 횟수 추가
	public void addLoseCount()
	{
		if(iLostCount != null)
		{
			// Each call adds one loss; initLoseCount sets the count back to 0.
			iLostCount.plus(1);
		}
	}
    // 스테이지 패배 횟수 초기화
    public void initLoseCount()
    {
        if (iLostCount != null)
        {
            iLostCount.set(0);
        }
    }
	// 스테이지 패배 횟수 얻기
	public int getLoseCount()
	{
		if(iLostCount != null)
		{
			return iLostCount.get();
		}

		return 0;
	}
	// 로그
	public void log(string tag)
	{
			
	}
}
