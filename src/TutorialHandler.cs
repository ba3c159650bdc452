using UnityEngine;

/// <summary>
/// Singleton that tracks the tutorial step. iState runs from STEP1_0 to STEP_FINISH; any value
/// outside that range means the tutorial is over.
/// </summary>
public class TutorialHandler : SaveBehavior 
{
    // 세이브 버전
	private const int		SAVE_VERSION = 1;



	// STEP1
	// 서문
	public const int		STEP1_0 = 0;
	// 240초 기다림
	public const int		STEP1_1 = 1;
	// 튜토리얼 해병 등장
	public const int		STEP1_2 = 2;
	// 그레네이드 위치
	public const int		STEP1_3 = 3;
	// 그레네이드 사용
	public const int		STEP1_4 = 4;


	// STEP2
	// 곧 스폰될거라는 알림
	public const int		STEP2_0 = 5;
	// 대형 30%에 화살표
	public const int		STEP2_1 = 6;
	// 빠른 몹을 대형 35%에 트리거 스폰시키기
	public const int		STEP2_2 = 7;
	/// <summary>
	/// STEP2_3 is skipped by the restore logic in load, which sends every step below STEP3_5 back
	/// to STEP2_0.
	/// </summary>
	public const int		STEP2_3 = 8;


	// STEP3
	// 적을 물리치라는 텍스트
	public const int		STEP3_0 = 9;
	// 빠른 몹을 대형 35%에 트리거 스폰시키기
	public const int		STEP3_1 = 10;
	// 재보다 넘어가면 락킹 시키기
	public const int		STEP3_2 = 11;
	// 재보다 넘어갓을때 튜토리얼 끄기, 텍스트 끄기, 자동 세팅
	public const int		STEP3_3 = 12;
	// 캐릭터를 이용해서 몬스터를 잡으세요
	public const int		STEP3_4 = 13;
	// 레벨 103초로 감, 킬타임 80초제한
	public const int		STEP3_5 = 14;


	// STEP4
	// 요새 생명력 감소 표시
	public const int		STEP4_0 = 15;
	// 요새 트리거 스폰
	public const int		STEP4_1 = 16;
	// 트리거가 500% 벌지고나서 리젠
	public const int		STEP4_2 = 17;
	// 스킬 사용 이펙트 출력
	public const int		STEP4_3 = 18;


	// STEP5
	public const int		STEP5_0 = 19;


	// 튜토리얼 종료 상태
	public const int		STEP_FINISH = STEP5_0;



    // 자신 인스턴스
    private static TutorialHandler instance;



    // 현재 상태
    private int iState;
    // 현재 프레임 값
    private int iFrame;
    // 튜토리얼 카드 종료
    private bool bTutorialCard;

    //PVP에서 튜토리얼이 수행중인지 여부를 나타냄
    private bool bTutorialPvP;
    //Survival에서 튜토리얼이 수행중인지 여부를 나타냄
    private bool bTutorialSurvival;

    // 저장 핸들러
    private SaveDataHandler mSaveHandler;



    // 생성자
    private TutorialHandler()
	{
		mSaveHandler = new SaveDataHandler();
	}
	// 자신 인스턴스 얻기
	public static TutorialHandler getInstance()
    {
        if (instance == null)
        {
            instance = new TutorialHandler();
        }

        return instance;
    }
	// 해지
	public static void destory()
	{
		instance = null;
	}



    // 튜토리얼 상태 설정
    public void setState(int state)
	{	
		iState = state;

		resetFrame();
	}
	// 다음 튜토리얼 상태 설정
	public void setNextState()
	{
		// 다음 튜토리얼 상태로 설정
		iState++;

		resetFrame();
	}

	// 스테이지 모드 종료
	public void setFinishStage()
	{
		// 다음 튜토리얼 상태로 설정
		iState = STEP5_0 + 1;

		resetFrame();
	}
	// 현재 튜토리얼 상태 얻기
	public int getState()
	{
		return iState;
	}



    // 현재 튜토리얼 프레임 설정
    public void setFrame(int frame)
	{
		iFrame = frame;
	}
	// 현재 튜토리얼 프레임 초기화
	public void resetFrame()
	{
		iFrame = 0;
	}
	// 현재 튜토리얼 프레임 초기화 확인
	public bool isResetFrame()
	{
		if(iFrame == 0)
			return true;

		return false;
	}




    // 튜토리얼 종료 확인
    public bool isTutorialEnd()
	{
		// A negative state also counts as ended, not only a state past STEP_FINISH.
		if(STEP1_0 <= iState && iState <= STEP_FINISH)
			return false;

		return true;
	}



	// 튜토리얼 카드 종료 설정
	public void setTutorialCard(bool state)
	{
		bTutorialCard = state;
	}
	// 튜토리얼 카드 종료 확인
	public bool getTutorialCard()
	{
		return bTutorialCard;
	}




    public void setTutorialPvP(bool state)
    {
        bTutorialPvP = state;
    }

    public bool getTutorialPvP()
    {
        return bTutorialPvP;
    }

    public void setTutorialSurvival(bool state)
    {
        bTutorialSurvival = state;
    }

    public bool getTutorialSurvival()
    {
        return bTutorialSurvival;
    }

    // 메모리 해제
    public void free()
	{
	}
	// 초기화
	public void init()
	{
		iState = TutorialHandler.STEP1_0;


		bTutorialCard = false;

        bTutorialPvP = false;
        bTutorialSurvival = false;
    }
	// 세이브 데이터 로딩
	public void load(DataQueue queue)
	{
		if(queue != null)
        {
            free();

            int version = mSaveHandler.loadHeader(queue);
            if (version >= 1)
            {
                iState = mSaveHandler.load(queue, iState);

                bTutorialCard = queue.GetBoolean();
                bTutorialPvP  = queue.GetBoolean();
                bTutorialSurvival = queue.GetBoolean();
            }

            mSaveHandler.setOffset(queue);
        }

        // The steps below run even when queue is null, so the state from init or from an earlier
        // run is still snapped back.
        Log.Print("#############");
        Log.Print("교정전 iState = " + iState);

        // A save made mid-tutorial resumes at the start of its section, and weapon and boss data
        // are reset to match that section. States past STEP4_3 + 1 are left as they are.
        if (iState < TutorialHandler.STEP1_4)
        {
            iState = TutorialHandler.STEP1_0;
        }
        else if (iState < TutorialHandler.STEP3_5)
        {
            iState = TutorialHandler.STEP2_0;

            // Puts the weapon setup back to what STEP2_0 expects: IZH_43 unequipped with state 1,
            // K_9 and COLT1911 at level 1 with no level-up running, and COLT1911 equipped.
            resetTutorialWeapon();
        }
        else if (iState <= TutorialHandler.STEP4_2)
        {
            iState = TutorialHandler.STEP4_0;

            // Resuming at STEP4_0 expects K_9 at level 2 and the boss data reset.
            levelupTutorialWeapon();

            reestBossTicket();
        }
        else if ( iState <= TutorialHandler.STEP4_3 + 1 )
        {
            iState = TutorialHandler.STEP4_3 + 1;
        }

        Log.Print("교정후 iState = " + iState);

    }

    private void resetTutorialWeapon()
    {
        // 무기 상태 반복
        WeaponSaveData waeponData = GlobalData.getWeaponHandler();

        // 미리 설정한 무기 정보 데이터 가져오기
        WeaponDataUnit preData =  waeponData.getWeaponDataByID(PrefabManager.WEAPON.IZH_43);

        waeponData.moveUnequip(preData.getID());
        preData.setEquip(false);

        preData.setState(1);

        preData = waeponData.getWeaponDataByID(PrefabManager.WEAPON.K_9);
        preData.setLevel(1);
        preData.setLevelUpEndTime(0);

        preData = waeponData.getWeaponDataByID(PrefabManager.WEAPON.COLT1911);
        preData.setLevel(1);
        preData.setLevelUpEndTime(0);

        waeponData.moveEquip(preData.getID());
        preData.setEquip(true);
    }


    private void levelupTutorialWeapon()
    {
        // 미리 설정한 무기 정보 데이터 가져오기
        WeaponDataUnit preData = GlobalData.getWeaponHandler().getWeaponDataByID(PrefabManager.WEAPON.K_9);
        preData.setLevel(2);
        preData.setLevelUpEndTime(0);
    }

    private void reestBossTicket()
    {
        GlobalData.getBossHandler().init(0, 1, 0, 0, 0);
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
				mSaveHandler.addSize(iState);

                // Counts three bytes for the three bools, matching the three save calls and the
                // three GetBoolean reads.
                mSaveHandler.add(2);     //bTutorialCard, bTutorialPvP
                mSaveHandler.add(1);     //bTutorialSurvival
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
					mSaveHandler.save(queue, iState);

                    mSaveHandler.save(queue, bTutorialCard);
                    mSaveHandler.save(queue, bTutorialPvP  );
                    mSaveHandler.save(queue, bTutorialSurvival);
                }
			}
		}
	}
}
