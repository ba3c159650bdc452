using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Saved stage progress for all areas. Each area holds a list of StageDataUnit, and iStageCount[i]
/// must match the length of mStageList[i].
/// </summary>
public class StageSaveData : SaveBehavior 
{
    /************************************** Variable **************************************/
    // 세이브 버전
	private const int SAVE_VERSION = 1;



	// 선택한 모드
	private int						iModeIndex;

	// 마지막 스테이지 인덱스
	private int						iLastPlayIndex;

	// 스테이지 리스트
	private List< StageDataUnit >[]	mStageList;

    // 지역 갯수
    private int iAreaCount;
    // 스테이지 카운트
    private int[] iStageCount;

	// 다음 스테이지를 오픈 처리했다
	private bool					bOpenedNextStage;


    // 보상을 받은 마지막 챕터 인덱스
    private int iRewardAreaIndex;
    // 보상을 받은 마지막 스테이지 인덱스
    private int iRewardStageIndex;


    // 저장 핸들러
    private SaveDataHandler mSaveHandler;




    /************************************** Alloc Function **************************************/
    // 생성자
    public StageSaveData()
	{
		mSaveHandler = new SaveDataHandler();
	}



    /************************************** Memory Function **************************************/
    // 해지
    public void release()
	{
		free();
	}
	// 인자 해지
	public void free()
	{
		iStageCount = null;

		mStageList = null;

		// 마지막 플레이 한 스테이지 인덱스에 0 대입
		iLastPlayIndex = 0;
	}
	// 초기화
	public void init()
	{
		free();


		iModeIndex = 0;


		// 마지막 플레이 한 스테이지 인덱스에 0 대입
		iLastPlayIndex = 0;


        iRewardAreaIndex = 0;
        iRewardStageIndex = 0;


        iAreaCount = 1;
        // 스테이지 카운트
        iStageCount = new int[iAreaCount];
        // 스테이지 리스트
        mStageList = new List<StageDataUnit>[iAreaCount];

        // 스테이지 갯수 만큼 반복
        for (int i = 0; i < iAreaCount; i++)
        {
            // 스테이지 카운트에 스테이지 갯수 대입
            iStageCount[i] = StageDefine.getStageCount(i);

            // 스테이지 리스트 할당
            mStageList[i] = new List<StageDataUnit>();

            // 스테이지 갯수 만큼 반복
            int stage_count = iStageCount[i];
            for(int j = 0; j < stage_count; ++j)
            {
                // 스테이지 데이터 할당
                StageDataUnit data = new StageDataUnit();

                // 스테이지 데이터 초기화
                data.init((i == 0 && j == 0) ? StageDefine.OPENED : StageDefine.CLOSED, 0, GameResultData.RANK.NOTHING, 0);

                // 스테이지 데이터 리스트에 추가
                mStageList[i].Add(data);
            }
        }
    }
    /// <summary>
    /// Opens every stage in 30 areas with rank A. If the last ranked stage of area 9 is index 19,
    /// area 10 is added and its first stage is opened.
    /// </summary>
    private void stageOpen()
    {
        iAreaCount = 30;
        // 스테이지 카운트
        iStageCount = new int[iAreaCount];
        // 스테이지 리스트
        mStageList = new List<StageDataUnit>[iAreaCount];

        // 스테이지 갯수 만큼 반복
        for (int i = 0; i < iAreaCount; i++)
        {
            // 스테이지 카운트에 스테이지 갯수 대입
            iStageCount[i] = StageDefine.getStageCount(i);

            // 스테이지 리스트 할당
            mStageList[i] = new List<StageDataUnit>();

            // 스테이지 갯수 만큼 반복
            for( int j = 0; j < iStageCount[i]; j++ )
            {
                // 스테이지 데이터 할당
                StageDataUnit data = new StageDataUnit();

                // 스테이지 데이터 초기화
                data.init(StageDefine.OPENED, 0, GameResultData.RANK.RANK_A, 0);

                // 스테이지 데이터 리스트에 추가
                mStageList[i].Add(data);
            }
        }
        if ( iAreaCount == 30 && getLastRankedStageIndex(9) == 19 )
        {
            addAreaProc();
            getStageData(10, 0).init(StageDefine.OPENED, 0, GameResultData.RANK.NOTHING, 0);
        }
    }



    /************************************** Save Data Function **************************************/
    // 세이브 데이터 로딩
    public void load(DataQueue queue)
	{
        if (queue != null)
        {
            free();

            // The field order below must match save: mode, last play index, area count, per-area
            // stage counts, then each area's list length and units, then the reward indices.
            int version = mSaveHandler.loadHeader(queue);
            if (version >= 1)
            {
                iModeIndex = mSaveHandler.load(queue, iModeIndex);
                iLastPlayIndex = mSaveHandler.load(queue, iLastPlayIndex);

                // 지역 갯수 얻기
                iAreaCount = queue.GetInt();

                // 스테이지 카운트 할당
                iStageCount = new int[iAreaCount];
                // 지역 갯수 만큼 반복
                for (int i = 0; i < iAreaCount; i++)
                {
                    // 스테이지 갯수 저장
                    iStageCount[i] = queue.GetInt();
                }

                // 스테이지 리스트 할당
                mStageList = new List<StageDataUnit>[iAreaCount];
                // 지역 갯수 만큼 반복
                for (int i = 0; i < iAreaCount; i++)
                {
                    mStageList[i] = new List<StageDataUnit>();

                    // 스테이지 갯수 만큼 반복
                    int count = queue.GetInt();
                    for (int j = 0; j < count; j++)
                    {
                        // Each unit reads its own header, so units saved with a different size are
                        // still stepped over correctly.
                        mStageList[i].Add(new StageDataUnit(queue));
                    }
                }

                iRewardAreaIndex = queue.GetInt();
                iRewardStageIndex = queue.GetInt();
            }

            // Jumps to the end of this record using the header size, whatever was read above.
            mSaveHandler.setOffset(queue);


            if (mStageList != null)
            {
                // 스테이지 리스트 반복
                for (int i = 0; i < iAreaCount; i++)
                {
                    // 하나가 null라면 할당
                    if (mStageList[i] == null)
                    {
                        mStageList[i] = new List<StageDataUnit>();
                    }

                    // 스테이지 갯수 얻기
                    int stage_count = StageDefine.getStageCount(i);
                    // 스테이지 카운터와 스테이지 리스트의 갯수가 다르다면
                    if (iStageCount[i] != mStageList[i].Count)
                    {
                        // 스테이지 갯수 보정
                        iStageCount[i] = mStageList[i].Count;
                    }

                    // 스테이지 카운터가 얻은 스테이지 갯수보다 작다면
                    if (iStageCount[i] < stage_count)
                    {
                        // 부족한 갯수 계산
                        int fix_count = stage_count - iStageCount[i];

                        // 스테이지 갯수 보정
                        iStageCount[i] = stage_count;

                        // 부족한 갯수 만큼 반복
                        for (int j = 0; j < fix_count; j++)
                        {
                            // 스테이지 데이터 할당
                            StageDataUnit data = new StageDataUnit();

                            // 스테이지 데이터 처기화
                            data.init(StageDefine.CLOSED, 0, GameResultData.RANK.NOTHING, 0);

                            // 스테이지 정보 추가
                            mStageList[i].Add(data);
                        }
                    }
                }
            }
        }
    }

    // 세이브 용량
    public int getSaveSize()
	{
		int version = SAVE_VERSION;

		// 세이브 정보
		{
			mSaveHandler.setHeaderSize();


			if(version >= 1)
			{
				mSaveHandler.addSize(iModeIndex);
				mSaveHandler.addSize(iLastPlayIndex);


                // 지역 크기
                mSaveHandler.addSize(iAreaCount);
                // 지역 갯수 만큼 반복
                for(int i = 0; i < iAreaCount; i++)
                {
                    // 스테이지 카운트
                    mSaveHandler.addSize(iStageCount[i]);
                }

                // 지역 갯수 만큼 반복
                for(int j = 0; j < iAreaCount; j++)
                {
                    int stage_list_count = mStageList[j].Count;

                    // 스테이지 리스트 갯수
                    mSaveHandler.addSize(stage_list_count);

                    // 스테이지 리스트 갯수 만큼 반복
                    for (int i = 0; i < stage_list_count; i++)
                    {
                        // Each unit's size includes its own header, so this adds the unit's full
                        // size rather than a field size.
                        mSaveHandler.add(mStageList[j][i].getSaveSize());
                    }
                }

                mSaveHandler.addSize(iRewardAreaIndex);
                mSaveHandler.addSize(iRewardStageIndex);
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
				mSaveHandler.saveHeader(queue, getSaveSize(), version);


				if(version >= 1)
				{
					mSaveHandler.save(queue, iModeIndex);
					mSaveHandler.save(queue, iLastPlayIndex);


                    // 지역 갯수 저장
                    mSaveHandler.save(queue, iAreaCount);
					for(int i = 0; i < iAreaCount; i++)
					{
						// 스테이지 카운트 저장
						queue.Add(iStageCount[i]);
					}
			
					// 스테이지 리스트 반복
					for(int j = 0; j < iAreaCount; j++)
					{
						int stage_list_count = mStageList[j].Count;
						mSaveHandler.save(queue, stage_list_count);

						for(int i = 0; i < stage_list_count; i++)
						{
							mStageList[j][i].save(queue);
						}
					}

                    mSaveHandler.save(queue, iRewardAreaIndex);
                    mSaveHandler.save(queue, iRewardStageIndex);
                }
			}
		}
	}



	// 모드 인덱스 설정
	public int getModeIndex()
	{
		return iModeIndex;
	}



	// 스테이지 갯수 얻기
	public int getStageListCount(int area_index)
	{
		return mStageList[area_index].Count;
	}
	// 스테이지 정보 얻기
	public StageDataUnit getStageData(int area_index, int stage_index)
	{
        // Returns null for an index out of range or before the list exists, so callers must check
        // for null.
        if (mStageList != null && 0 <= area_index && area_index < iAreaCount && 0 <= stage_index && stage_index < iStageCount[area_index])
        {
            return mStageList[area_index][stage_index];
		}

		return null;
	}
	// 스테이지 클리어
	public void finishStage(int area_index, int stage_index)
	{
		// 스테이지 갯수
		int stageCount = StageDefine.getStageCount(area_index);


		// 스테이지 정보
		StageDataUnit data = getStageData(area_index, stage_index);
        StageDataUnit next_data = null;
        // The next stage is the next index in the same area. After the last stage it is stage 0 of
        // the next area, and an area is added first if none exists yet.
        if (stage_index < stageCount - 1)
        {
            next_data = getStageData(area_index, stage_index + 1);
        }
        else
        {
            if (area_index >= iAreaCount - 1 )
            {
                addAreaProc();
            }
            next_data = getStageData(area_index + 1, 0);
        }

		// 다음 스테이지가 있다면
		if(next_data != null)
		{
			// 아직 오픈 되지 않았다면
			if(next_data.getState() == StageDefine.CLOSED)
			{
				// 다음 스테이지 오픈 알림 출력 플래그 설정
				this.bOpenedNextStage = true;

				// 스테이지 초기화
				next_data.init(StageDefine.OPENED, 0, GameResultData.RANK.NOTHING, 0);
			}
		}
	}
	// 다음 스테이지 오픈 상태 설정
	public void setOpenedNextStage(bool state)
	{
		bOpenedNextStage = state;
	}
	// 다음 스테이지 오픈했나 얻기
	public bool isOpenedNextStage()
	{
		return bOpenedNextStage;
	}
    // S랭크인 챕터 갯수 얻기
    public int countSRank()
    {
        int sRankCount = 0;

        // 스테이지 리스트가 null이 아니라면
        if (mStageList != null)
        {
            // 스테이지 지역 만큼 반복
            for (int i = 0; i < iAreaCount; i++)
            {
                // 챕터 갯수 만큼 반복
                int count = getStageListCount(i);
                for (int j = 0; j < count; j++)
                {
                    // 스테이지 데이터 얻기
                    StageDataUnit data = mStageList[i][j];
                    // 사용 가능한 데이터라면
                    if (data != null)
                    {
                        // S랭크인 경우
                        if (data.getRank() == GameResultData.RANK.RANK_S)
                        {
                            ++sRankCount;
                        }
                    }
                }
            }
        }
        return sRankCount;
    }

    /// <summary>
    /// 지역의 개수를 반환한다
    /// </summary>
    /// <returns></returns>
    public int getAreaCount()
    {
        return iAreaCount;
    }

    /// <summary>
    /// Grows the area array by one. Existing areas keep their saved counts and copied units; the
    /// new area takes its count from the table and starts fully locked.
    /// </summary>
    public void addAreaProc()
    {
        int areaCount = iAreaCount + 1;
        int[] stageCount = new int[areaCount];
        List<StageDataUnit>[] tempStageList;

        //지역 개수가 더 생겼기 때문에 해당 지역의 챕터 갯수를 가져온다.
        // 갯수만큼 반복
        for (int i = 0; i < areaCount; i++)
        {
            //기존 메모리에 참조하던 챕터 갯수가 있다면 해당 정보를 가져오고
            //기존 메모리에 참조하던 챕터 갯수가 없다면 테이블 정보를 가져온다.
            if( i < iAreaCount )
            {
                stageCount[i] = iStageCount[i];
            }
            else
            {
                stageCount[i] = StageDefine.getStageCount(i);
            }
        }

        //임시 데이터 정보 메모리 할당
        tempStageList = new List<StageDataUnit>[areaCount];

        for (int i = 0; i < areaCount; i++)
        {
            tempStageList[i] = new List<StageDataUnit>();

            // 만큼 반복
            for (int j = 0; j < stageCount[i]; j++)
            {
                // 스테이지 데이터 할당
                StageDataUnit data = new StageDataUnit();

                //기존 메모리에 참조하던 챕터 정보가 있으면 복사하고
                //기존 메모리에 참조하던 챠퍼 정보가 없으면 초기화 한다.
                if (i < iAreaCount)
                {
                    // Copies through a temporary list so the new arrays hold separate units from
                    // the old ones.
                    data.copy(mStageList[i][j]);
                }
                else
                {
                    data.init(StageDefine.CLOSED, 0, GameResultData.RANK.NOTHING, 0);
                }

                // 스테이지 데이터 리스트에 추가
                tempStageList[i].Add( data );
            }
        }

        //기존 지역 정보 참조 해지
        if (iStageCount != null)
        {
            iStageCount = null;
        }
        if (mStageList != null)
        {
            int length = mStageList.Length;
            for (int i = 0; i < length; i++)
            {
                if (mStageList[i] != null)
                {
                    mStageList[i] = null;
                }
            }

            mStageList = null;
        }


        //새로운 지역 정보 만들기
        iAreaCount = areaCount;

        iStageCount = new int[areaCount];
        for (int i = 0; i < areaCount; i++)
        {
            iStageCount[i] = stageCount[i];
        }

        mStageList = new List<StageDataUnit>[areaCount];
        for (int i = 0; i < areaCount; i++)
        {
            // 스테이지 리스트 할당
            mStageList[i] = new List<StageDataUnit>();

            // 스테이지 갯수 만큼 반복
            for (int j = 0; j < iStageCount[i]; j++)
            {
                // 스테이지 데이터 할당
                StageDataUnit data = new StageDataUnit();

                // 스테이지 데이터 복사 초기화
                data.copy(tempStageList[i][j]);

                // 스테이지 데이터 리스트에 추가
                mStageList[i].Add(data);
            }
        }


        //임시 데이터 메모리 해지
        stageCount = null;

        if (tempStageList != null)
        {
            int length = tempStageList.Length;
            for (int i = 0; i < length; i++)
            {
                if (tempStageList[i] != null)
                {
                    tempStageList[i] = null;
                }
            }

            tempStageList = null;
        }
    }

    /// <summary>
    /// 해당 지역의 마지막 잠금 풀린 챕터의 인덱스를 반환한다. 모두 잠겨 있으면 0 반환
    /// </summary>
    /// <param name="area_index"></param>
    /// <returns></returns>
    public int getLastStageIndex(int area_index)
    {
        // A negative area_index is not guarded here. For an area with no open stage the result is
        // 0, the same as when stage 0 is the last open stage.
        if (mStageList != null && area_index < iAreaCount)
        {
            int find_count = 0;
            if (mStageList[area_index] != null)
            {
                int maxCount = mStageList[area_index].Count - 1;

                //역순으로 반복
                for (int i = maxCount; i >= 0; i--)
                {
                    StageDataUnit data = mStageList[area_index][i];
                    //사용가능하고 잠금 해제된 챕터일 경우
                    if (data != null && data.getState() == StageDefine.OPENED )
                    {
                        // maxCount - find_count is just i. For example, with 20 stages and index
                        // 17 the last open one, the result is 19 - 2 = 17.
                        return maxCount - find_count;
                    }

                    ++find_count;
                }
            }
            
        }

        return 0;
    }

    /// <summary>
    /// 가장 마지막에 잠금 해제된 지역의 인덱스를 반환한다.
    /// </summary>
    /// <returns></returns>
    public int getLastOpenAreaIndex()
    {
        if (mStageList != null)
        {
            //역순으로 반복
            for (int i = iAreaCount - 1; i >= 0; i--)
            {
                if (mStageList[i] != null)
                {
                    //역순으로 반복
                    for (int j = mStageList[i].Count - 1; j >= 0; j--)
                    {
                        //잠금이 해제된 챕터인 경우
                        if (mStageList[i][j].getState() == StageDefine.OPENED)
                        {
                            return i;
                        }
                    }
                }
            }
        }


        return 0;
    }

    /// <summary>
    /// 가장 마지막에 잠금 해제된 스테이지의 인덱스를 반환한다.
    /// 해당 인덱스는 모든 스테이지를 일렬로 세웠을 때의 인덱스이다.
    /// </summary>
    /// <returns></returns>
    public int getLastOpenStageIndex()
    {
        if (mStageList != null)
        {
            // total_count starts at the number of all stages and drops by one for each stage
            // passed. The result is the 1-based position across all areas, so 0 means none open.
            int total_count = 0;

            //스테이지 최대 갯수를 구한다.
            //역순으로 반복
            for (int i = iAreaCount - 1; i >= 0; i--)
            {
                if (mStageList[i] != null)
                {
                    total_count += mStageList[i].Count;
                }

            }

            //역순으로 반복
            for (int i = iAreaCount - 1; i >= 0; i--)
            {
                if (mStageList[i] != null)
                {
                    //역순으로 반복
                    for (int j = mStageList[i].Count - 1; j >= 0; j--)
                    {
                        //잠금이 해제된 챕터인 경우
                        if (mStageList[i][j].getState() == StageDefine.OPENED)
                        {
                            return total_count;
                        }

                        --total_count;
                    }
                }
            }
        }


        return 0;
    }

    /// <summary>
    /// 해당 지역의 마지막 지역의 인덱스를 반환한다. 없으면 0 반환
    /// 랭크가 있고 잠금 해제된 마지막 챕터의 인덱스를 반환
    /// </summary>
    /// <returns></returns>
    public int getLastRankedAreaIndex()
    {
        if (mStageList != null)
        {
            //역순으로 반복
            for (int i = iAreaCount - 1; i >= 0; i--)
            {
                if (mStageList[i] != null)
                {
                    //역순으로 반복
                    for (int j = mStageList[i].Count - 1; j >= 0; j--)
                    {
                        StageDataUnit data = mStageList[i][j];

                        //최소 랭크 이상이고 잠금 해제된 챕터일 경우
                        if (data.getState() == StageDefine.OPENED && (int)data.getRank() > (int)GameResultData.RANK.NOTHING)
                        {
                            return i;
                        }
                    }
                }
            }
        }


        return 0;
    }

    /// <summary>
    /// 해당 지역의 마지막 챕터의 인덱스를 반환한다. 없으면 0 반환
    /// 랭크가 있고 잠금 해제된 마지막 챕터의 인덱스를 반환
    /// </summary>
    /// <param name="area_index"></param>
    /// <returns></returns>
    public int getLastRankedStageIndex(int area_index)
    {
        if (mStageList != null && area_index < iAreaCount)
        {
            int find_count = 0;
            if (mStageList[area_index] != null)
            {
                int maxCount = mStageList[area_index].Count - 1;

                //역순으로 반복
                for (int i = maxCount; i >= 0; i--)
                {
                    StageDataUnit data = mStageList[area_index][i];
                    //사용가능하고 잠금 해제된 챕터이며 최소 랭크 이상일 경우
                    if (data != null && data.getState() == StageDefine.OPENED && (int)data.getRank() > (int)GameResultData.RANK.NOTHING)
                    {
                        return maxCount - find_count;
                    }

                    ++find_count;
                }
            }

        }

        return 0;
    }

    /// <summary>
    /// 보상을 받은 마지막 챕터 정보를 설정한다.
    /// </summary>
    /// <param name="area_index"></param>
    /// <param name="stage_index"></param>
    public void setRewardAreaStageIndex(int area_index, int stage_index)
    {
        iRewardAreaIndex = area_index;
        iRewardStageIndex = stage_index;
    }
    /// <summary>
    /// 보상을 받은 마지막 챕터 지역 정보를 설정한다.
    /// </summary>
    /// <param name="area_index"></param>
    public void setRewardAreaIndex( int area_index)
    {
        iRewardAreaIndex = area_index;
    }
    /// <summary>
    /// 보상을 받은 마지막 챕터 지역 정보를 반환한다.
    /// </summary>
    /// <returns></returns>
    public int getRewardAreaIndex()
    {
        return iRewardAreaIndex;
    }
    /// <summary>
    /// 보상을 받은 마지막 챕터 스테이지 정보를 설정한다.
    /// </summary>
    /// <param name="stage_index"></param>
    public void setRewardStageIndex(int stage_index)
    {
        iRewardStageIndex = stage_index;
    }
    /// <summary>
    /// 보상을 받은 마지막 챕터 스테이지 정보를 반환한다.
    /// </summary>
    /// <returns></returns>
    public int getRewardStageIndex()
    {
        return iRewardStageIndex;
    }

    // 로그
    public void log(string tag)
	{
	}
}
