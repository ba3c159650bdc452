/*
 * Holds the player's whole persistent game state in static fields and turns it into a DataQueue
 * byte stream and back. Init allocates every sub-store and counter wrapper, then reset fills in
 * new-player defaults. load, save and getSaveSize must then walk the fields in one fixed order,
 * because the stream carries no field tags and each reader simply consumes the next bytes. Most
 * counters sit in CInt or CLong wrappers whose accessors return 0 (or -1 for the membership index)
 * while the wrapper is null, so reads before Init do not throw. calPrice and savePresent send
 * typed costs and rewards to the matching balance.
 */
using UnityEngine;

/// <summary>
/// Init must run before reset, load or save. reset dereferences the sub-stores without null checks,
/// and load and save quietly skip any null field, which would shift every later value in the
/// stream.
/// </summary>
public static class GlobalData
{
	/// <summary>
	/// Created by Init and cleared by reset like the others, but neither save nor load touches it,
	/// so its contents are not carried through this stream.
	/// </summary>
	private static CharacterSaveData mCharacterData;
	private static WeaponSaveData mWeaponData;
	private static CardSaveData mCardData;
	private static StageSaveData mStageData;
	private static ItemDataUnit mItemDataUnit;
	private static MissionSaveData mMissionSaveData;
	private static MailSaveData mMailSaveData;
	private static OptionSaveData mOptionSaveData;
	private static GamePlayDataUnit mGamePlayData;
	/// <summary>
	/// reset initialises it with init(0, 1, 0f, 0f, 0). In the stream it sits between the user id
	/// string and the attendance counters.
	/// </summary>
	private static BossHandler mBossHandler;

	/// <summary>
	/// A plain long rather than a wrapper. It is the first value after the version int in the
	/// stream, and neither Init nor reset changes it.
	/// </summary>
	private static long lConnectTimeMillis;
	/// <summary>
	/// The accumulated level points; getLevel turns this total into a level through
	/// LevelPoint.getLevel.
	/// </summary>
	private static CLong lLevelPoint;
	/// <summary>
	/// reset starts this balance at 100. calPrice type 2 spends from it and savePresent type 2 adds
	/// to it.
	/// </summary>
	private static CLong lDiamondCount;
	/// <summary>
	/// reset starts this balance at 5000. Price or present type 3 is routed here.
	/// </summary>
	private static CLong lCoinCount;
	/// <summary>
	/// Written by setUserID and stored as a string right after the stage data; reset does not clear
	/// it.
	/// </summary>
	private static string strName;
	private static CInt iAttendanceCount;			// 누적 출석 횟수
	private static CInt iContinueAttendanceCount;   // 연속 출석 횟수
	private static CInt iBuyPaidItemCount;          // 유료 아이템 누적 구매 횟수
	private static CInt iBuyMembershipCount;         // 맴버십 누적 구매 횟수
	private static CLong lMembershipExpiredDate;             // 맴버십 만료 일자 ( millisecond )
	private static CInt iCardTicketCount;            // 강화 티켓 보유 개수
	private static CInt iCardPremiumTicketCount; 	// 정예 강화 티켓 보유 개수
	private static CInt iFriendCount;               // 친구 수
	private static CLong lFirstPlayDate;                     // 최초 게임 플레이 일자 ( millisecond )
	private static CLong lLastBuyPaidItemDate;               // 유료 아이템 최근 구매 일자 ( millisecond )
	private static CLong lLastLevelUpDate;                   // 최근 레벨업 일자 ( millisecond )
	/// <summary>
	/// These six per-mode counters are plain ints chosen by GameDefine.GAMETYPE in the get, set and
	/// add methods. The stage and survival pairs are written early in the stream, while the PvP
	/// pair is written much later, after the game play count.
	/// </summary>
	private static int iDailyPlayCountState; 		// 일일 모드별 플레이 횟수 ( 스테이지모드 )
	private static int iDailyPlayCountSurvival; 	// 일일 모드별 플레이 횟수 ( 서바이벌모드 )
	private static int iDailyPlayCountPvP; 		// 일일 모드별 플레이 횟수 (PvP모드)
	private static int iOncePlayCountState; 		// 일일 모드별 1회 플레이 횟수 ( 스테이지모드 )
	private static int iOncePlayCountSurvival; 	// 일일 모드별 1회 플레이 횟수 ( 서바이벌모드 )
	private static int iOncePlayCountPvP; 		// 일일 모드별 1회 플레이 횟수 (PvP모드)
	private static long lAppPlayDate = 0;			// 앱 플레이 날짜
	private static int iFacebookInviteCount = 0;	// 페이스북 초대 횟수
	private static int iFacebookShareCount = 0;	// 페이스북 공유 횟수
	private static bool bLoginGoogle = false;		// 구글 로그인 유무 ( 업적 )
	private static bool bLoginFacebook = false;	// 페이스 북 로그인 유무 ( 업적 )
	private static bool bGoogleLoginState = false; // 구글 로그인 유무 ( 뉴비버튼 시스템 )
	private static bool bAlarmNotice = false;		// 알림 설정 여부
	/// <summary>
	/// Spent by calPrice type 20. calAutoPlayCount clamps it so that it never stays below 0.
	/// </summary>
	private static CInt iAutoPlayCount;				// 자동 플레이 할 수 있는 횟수
	/// <summary>
	/// Starts at -1 in both Init and reset, and getMembershipIndex also reports -1 while the
	/// wrapper is null, so -1 is this field's empty value.
	/// </summary>
	private static CInt iMembershopIndex;
	private static EventAlarmData mEventAlarmData = null;	// 이벤트 알림 데이터
	private static CLong lAttendanceStartTime;			// 출석 시작 시간
	private static CInt iAttendanceDays;				// 출석 진행 일자
	private static CInt iAttendanceFinishCount;		// 출석 보상 수령자
	private static CLong lSurvivalRank;				// 서바이벌 랭킹 ( 현재 주 )
	private static CLong lSurvivalPoint;				// 서바이벌 랭킹 포인트 ( 현재 주 )
	private static CLong lPrevSurvivalRank;			// 서바이벌 전주 랭킹
	private static CLong lPrevSurvivalPoint;			// 서바이벌 전주 랭킹 포인트
	private static CInt iSurvivalState;				// 서바이벌 진행 상태
	private static CLong lSurvivalTotalCount;			// 서바이벌 랭킹 참여자 수
	private static CLong lPrevSurvivalTotalCount;		// 서바이벌 전주 랭킹 참여자 수
	private static CLong lPvPRank;					// PvP 랭킹 ( 현재 주 )
	private static CLong lPvPPoint;					// PvP 랭킹 포인트 ( 현재 주 )
	private static CLong lPrevPvPRank;				// PvP 전주 랭킹
	private static CLong lPrevPvPPoint;				// PvP 전주 랭킹 포인트
	private static CInt iPvPState;					// PvP 진행 상태
	private static CLong lPvPTotalCount;				// PvP 랭킹 참여자 수
	private static CLong lPrevPvPTotalCount;			// PvP 전주 랭킹 참여자 수
	private static CInt iAdPlayCount;					// 광고 시청 횟수
	private static CInt iNormalGachaCount;			// 일반 뽑기 횟수
	private static CInt iPremiumGachaCount;			// 프리미엄 뽑기 횟수
	/// <summary>
	/// These wrappers are null until Init allocates them, and their accessors return 0 until then.
	/// </summary>
	private static CInt iSurvivalRankWeek = null;		// 서바이벌 랭킹 기준 주
	private static CInt iPvPRankWeek = null;			// PvP 랭킹 기준 주
	/// <summary>
	/// calPvpPlayLevel adds a signed change to this and clamps the result at 0.
	/// </summary>
	private static CInt iPvpPlayLevel = null;			// PvP 플레이 승급 단계 ( 승급 포인트와 관계되어 있음 )
	private static CLong lGamePlayCount;				// 게임 플레이 횟수
	/// <summary>
	/// Written to the stream as a single raw byte.
	/// </summary>
	private static byte byPreviewWindow;				// 미리보기 여부
	/// <summary>
	/// reset sets this to 10, not 0, and Init also creates it with 10.
	/// </summary>
	private static CInt iBonusPlayCount;				// 보너스 게임 플레이 할 수 있는 횟수
	private static int iGoogleSignInFalseDays;			// 구글 로그인 해제 유지 일
	/// <summary>
	/// Written into the stream after the tutorial block; reset sets it back to null.
	/// </summary>
	private static string strSaveFileName;				// 세이브 파일 명

	/// <summary>
	/// Fetched from TutorialHandler.getInstance() rather than created here, so the init call in
	/// reset acts on that shared instance.
	/// </summary>
	private static TutorialHandler mTutorialHandler;	// 튜토리얼 진행 여부

	/// <summary>
	/// calPvPBotLevel clamps this at 0 after each signed change.
	/// </summary>
	private static CInt iPvPBotLevel = null;			// PvP 봇레벨

	private static CInt iSurvivalRewardWeek = null;		// 서바이벌 보상 기준 주
	private static CInt iSurvivalRewardCount = null;		// 서바이벌 보상 수령 횟수

	private static CInt iPvPRewardWeek = null;			// PvP 보상 기준 주
	private static CInt iPvPRewardCount = null;			// PvP 보상 수령 횟수

	/// <summary>
	/// A stored player value set through setLastVersion. It is separate from SAVE_VERSION, which
	/// alone decides the stream layout.
	/// </summary>
	private static CInt iLastVersion;

	/// <summary>
	/// A plain int written near the end of the version-1 block.
	/// </summary>
	private static int iDoubleBonus = 0;
	private static bool bAttendanceUpdate = false;		// 출석 업데이트 여부

	/// <summary>
	/// The only value in the version-2 block. load reads it only when the stored version is at
	/// least 2, so an older save leaves its current value in place.
	/// </summary>
	private static CInt ilMembershipReceiveCount;

	/// <summary>
	/// These six flags live only at runtime: save, load and reset never touch them, so they keep
	/// their values across a reset and start false in each run.
	/// </summary>
	private static bool bRecvLoginReward = false;
	private static bool bLevelUp = false;
	private static bool bEndGame = false;
	private static bool bSurvivalReward = false;		// 서바이벌 보상 받기 가능 여부
	private static bool bPvPReward = false;				// PvP 보상 받기 가능 여부
	private static bool bGameLoad = false;

	// 데이터 저장 버전
	private const int SAVE_VERSION = 2;

	/// <summary>
	/// Allocates every sub-store and wrapper, giving a few their starting values directly
	/// (membership index -1, bonus play count 10), then calls reset so all values match a fresh
	/// player. A second call replaces every instance, so references handed out earlier stop
	/// tracking the live data.
	/// </summary>
	public static void Init()
	{
		Log.Print("GlobalData.Init()");

		// Sub-stores are created empty here; each one's own init, run from reset below, sets its
		// contents.
		mCharacterData = new CharacterSaveData();
		mWeaponData = new WeaponSaveData();
		mCardData = new CardSaveData();
		mStageData = new StageSaveData();
		mItemDataUnit = new ItemDataUnit();
		mMissionSaveData = new MissionSaveData();
		mMailSaveData = new MailSaveData();
		mOptionSaveData = new OptionSaveData();
		mGamePlayData = new GamePlayDataUnit();
		mBossHandler = new BossHandler();

		lLevelPoint = new CLong();
		lDiamondCount = new CLong();
		lCoinCount = new CLong();

		iAttendanceCount = new CInt();
		iContinueAttendanceCount = new CInt();
		iBuyPaidItemCount = new CInt();
		iBuyMembershipCount = new CInt();
		lMembershipExpiredDate = new CLong();
		ilMembershipReceiveCount = new CInt();
		iCardTicketCount = new CInt();
		iCardPremiumTicketCount = new CInt();
		iFriendCount = new CInt();
		lFirstPlayDate = new CLong();
		lLastBuyPaidItemDate = new CLong();
		lLastLevelUpDate = new CLong();

		iDailyPlayCountState = 0;
		iDailyPlayCountSurvival = 0;
		iDailyPlayCountPvP = 0;
		iOncePlayCountState = 0;
		iOncePlayCountSurvival = 0;
		iOncePlayCountPvP = 0;
		lAppPlayDate = 0;
		iFacebookInviteCount = 0;
		iFacebookShareCount = 0;
		bLoginGoogle = false;
		bLoginFacebook = false;
		bGoogleLoginState = false;
		bAlarmNotice = false;

		iAutoPlayCount = new CInt();
		// -1 here matches the fallback value of getMembershipIndex.
		iMembershopIndex = new CInt( -1 );
		mEventAlarmData = new EventAlarmData();

		lAttendanceStartTime = new CLong();
		iAttendanceDays = new CInt();
		iAttendanceFinishCount = new CInt();

		lSurvivalRank = new CLong();
		lSurvivalPoint = new CLong();
		lPrevSurvivalRank = new CLong();
		lPrevSurvivalPoint = new CLong();
		iSurvivalState = new CInt();
		lSurvivalTotalCount = new CLong();
		lPrevSurvivalTotalCount = new CLong();

		iAdPlayCount = new CInt();
		iNormalGachaCount = new CInt();
		iPremiumGachaCount = new CInt();

		iSurvivalRankWeek = new CInt();
		iPvPRankWeek = new CInt();
		iPvpPlayLevel = new CInt();

		lPvPRank = new CLong();
		lPvPPoint = new CLong();
		lPrevPvPRank = new CLong();
		lPrevPvPPoint = new CLong();
		iPvPState = new CInt();
		lPvPTotalCount = new CLong();
		lPrevPvPTotalCount = new CLong();

		lGamePlayCount = new CLong();
		byPreviewWindow = 0;

		// The bonus play count is created already holding 10, the same value reset assigns.
		iBonusPlayCount = new CInt( 10 );

		iGoogleSignInFalseDays = 0;
		strSaveFileName = null;
		// The tutorial handler is shared rather than owned, so reset and load affect the same
		// object other code sees through getInstance.
		mTutorialHandler = TutorialHandler.getInstance();

		iPvPBotLevel = new CInt();

		iSurvivalRewardWeek = new CInt();
		iSurvivalRewardCount = new CInt();

		iPvPRewardWeek = new CInt();
		iPvPRewardCount = new CInt();

		iLastVersion = new CInt();

		bAttendanceUpdate = false;

		iDoubleBonus = 0;

		// reset needs every object created above, because it calls init and set on most of them
		// without a null check.
		reset();
	}


	/// <summary>
	/// Returns every saved value to new-player defaults without reallocating anything, so
	/// references from the get...Data accessors stay valid. The connect time, the user id and the
	/// six runtime flags declared last are left as they are. It must follow Init, since the first
	/// calls dereference the sub-stores unguarded.
	/// </summary>
	public static void reset()
	{
		Log.Print( "GlobalData : reset()" );

		mCharacterData.init();
		mWeaponData.init();
		mCardData.init();
		mStageData.init();
		mItemDataUnit.init();
		mMissionSaveData.init();
		mMailSaveData.init();
		mOptionSaveData.init();
		mGamePlayData.init();

		lLevelPoint.set( 0 );
		// Starting balances are 0 level points, 100 diamonds and 5000 coins.
		lDiamondCount.set( 100 );
		lCoinCount.set( 5000 );

		mCardData.init();
		mItemDataUnit.init();
		mMailSaveData.init();
		mGamePlayData.init();
		mBossHandler.init( 0, 1, 0f, 0f, 0 );

		iAttendanceCount.set( 0 );
		iContinueAttendanceCount.set( 0 );
		iBuyPaidItemCount.set( 0 );
		iBuyMembershipCount.set( 0 );
		lMembershipExpiredDate.set( 0 );
		ilMembershipReceiveCount.set( 0 );
		iCardTicketCount.set( 0 );
		iCardPremiumTicketCount.set( 0 );
		iFriendCount.set( 0 );
		// Both dates are stamped with the current time rather than 0; load applies the same rule
		// when it finds a stored value of 0 or less.
		lFirstPlayDate.set( Times.getNowTime() );
		lLastBuyPaidItemDate.set( 0 );
		lLastLevelUpDate.set( Times.getNowTime() );

		iDailyPlayCountState = 0;
		iDailyPlayCountSurvival = 0;
		iDailyPlayCountPvP = 0;
		iOncePlayCountState = 0;
		iOncePlayCountSurvival = 0;
		iOncePlayCountPvP = 0;
		lAppPlayDate = 0;
		iFacebookInviteCount = 0;
		iFacebookShareCount = 0;
		bLoginGoogle = false;
		bLoginFacebook = false;
		bGoogleLoginState = false;
		bAlarmNotice = false;

		iAutoPlayCount.set( 0 );
		// -1 again, the same empty value Init uses.
		iMembershopIndex.set( -1 );
		mEventAlarmData.init( 0 );

		lAttendanceStartTime.set( 0 );
		iAttendanceDays.set( 0 );
		iAttendanceFinishCount.set( 0 );

		lSurvivalRank.set( 0 );
		lSurvivalPoint.set( 0 );
		lPrevSurvivalRank.set( 0 );
		lPrevSurvivalPoint.set( 0 );
		iSurvivalState.set( 0 );
		lSurvivalTotalCount.set( 0 );
		lPrevSurvivalTotalCount.set( 0 );

		iAdPlayCount.set( 0 );
		iNormalGachaCount.set( 0 );
		iPremiumGachaCount.set( 0 );

		iSurvivalRankWeek.set( 0 );
		iPvPRankWeek.set( 0 );
		iPvpPlayLevel.set( 0 );

		lPvPRank.set( 0 );
		lPvPPoint.set( 0 );
		lPrevPvPRank.set( 0 );
		lPrevPvPPoint.set( 0 );
		iPvPState.set( 0 );
		lPvPTotalCount.set( 0 );
		lPrevPvPTotalCount.set( 0 );

		lGamePlayCount.set( 0 );
		byPreviewWindow = 0;

		// The bonus play count goes back to 10, not 0.
		iBonusPlayCount.set( 10 );
		iGoogleSignInFalseDays = 0;
		if ( mTutorialHandler != null )
		{
			mTutorialHandler.init();
		}
		strSaveFileName = null;

		if ( iPvPBotLevel != null )
		{
			iPvPBotLevel.set( 0 );
		}

		if ( iSurvivalRewardWeek != null )
		{
			iSurvivalRewardWeek.set( 0 );
		}
		if ( iSurvivalRewardCount != null )
		{
			iSurvivalRewardCount.set( 0 );
		}

		if ( iPvPRewardWeek != null )
		{
			iPvPRewardWeek.set( 0 );
		}
		if ( iPvPRewardCount != null )
		{
			iPvPRewardCount.set( 0 );
		}

		if ( iLastVersion != null )
		{
			iLastVersion.set( 0 );
		}

		bAttendanceUpdate = false;

		iDoubleBonus = 0;

		// Runs after the weapon store has been reset. It records the current weapon count under
		// mission record 26, passing true as the third argument.
		if ( mMissionSaveData != null )
		{
			mMissionSaveData.setRecordCount( 26, mWeaponData.getHaveWeaponCount(), true );
		}
	}


	/// <summary>
	/// The data getters hand out the live instances, so callers change the shared state directly.
	/// These references stay the same across reset but are replaced if Init runs again.
	/// </summary>
	public static CharacterSaveData getCharacterData()
	{
		return mCharacterData;
	}

	public static WeaponSaveData getWeaponHandler()
	{
		return mWeaponData;
	}

	public static CardSaveData getCardData()
	{
		return mCardData;
	}

	public static StageSaveData getStageHandler()
	{
		return mStageData;
	}

	public static ItemDataUnit getItemData()
	{
		return mItemDataUnit;
	}

	public static MissionSaveData getMissionHandler()
	{
		return mMissionSaveData;
	}

	public static MailSaveData getMailData()
	{
		return mMailSaveData;
	}

	public static OptionSaveData getOptionData()
	{
		return mOptionSaveData;
	}

	public static GamePlayDataUnit getGamePlayData()
	{
		return mGamePlayData;
	}


	/// <summary>
	/// Stored as a raw long with no wrapper and no null guard; save writes it right after the
	/// version.
	/// </summary>
	public static void setConnectTime( long time )
	{
		lConnectTimeMillis = time;
	}

	public static long getConnectTime()
	{
		return lConnectTimeMillis;
	}


	/// <summary>
	/// Returns 0 until Init has created the wrapper. The other wrapped getters in this class follow
	/// the same pattern.
	/// </summary>
	public static long getLevelPoint()
	{
		if ( lLevelPoint != null )
		{
			return lLevelPoint.get();
		}
		return 0;
	}

	/// <summary>
	/// cal applies a signed change, as calAutoPlayCount(-price) in calPrice shows, so negative
	/// points lower the total. No clamp is applied here.
	/// </summary>
	public static void calLevelPoint( long point )
	{
		if ( lLevelPoint != null )
		{
			lLevelPoint.cal( point );
		}
	}

	public static void setLevelPoint( long point )
	{
		if ( lLevelPoint != null )
		{
			lLevelPoint.set( point );
		}
	}


	public static long getDiamondCount()
	{
		if ( lDiamondCount != null )
		{
			return lDiamondCount.get();
		}
		return 0;
	}

	/// <summary>
	/// No balance comparison happens here. calPrice compares the balance first and calls this only
	/// when the amount is covered.
	/// </summary>
	public static void minusDiamondCount( long count )
	{
		if ( lDiamondCount != null )
		{
			lDiamondCount.minus( count );
		}
	}

	public static void plusDiamondCount( long count )
	{
		if ( lDiamondCount != null )
		{
			lDiamondCount.plus( count );
		}
	}

	/// <summary>
	/// Takes a signed amount, whereas plusDiamondCount and minusDiamondCount are given the size of
	/// the change.
	/// </summary>
	public static void calDiamondCount( long count )
	{
		if ( lDiamondCount != null )
		{
			lDiamondCount.cal( count );
		}
	}


	public static long getCoinCount()
	{
		if ( lCoinCount != null )
		{
			return lCoinCount.get();
		}
		return 0;
	}

	public static void minusCoinCount( long coin )
	{
		if ( lCoinCount != null )
		{
			lCoinCount.minus( coin );
		}
	}

	public static void plusCoinCount( long coin )
	{
		if ( lCoinCount != null )
		{
			lCoinCount.plus( coin );
		}
	}

	public static void calCoinCount( long coin )
	{
		if ( lCoinCount != null )
		{
			lCoinCount.cal( coin );
		}
	}


	/// <summary>
	/// Stored in strName, the string that load reads right after the stage data.
	/// </summary>
	public static void setUserID( string user_id )
	{
		strName = user_id;
	}

	public static string getUserID()
	{
		return strName;
	}


	public static BossHandler getBossHandler()
	{
		return mBossHandler;
	}


	/// <summary>
	/// The cumulative count only ever rises by one here. The continuous count below can also be set
	/// back to 0.
	/// </summary>
	public static void addAttendanceCount()
	{
		if ( iAttendanceCount != null )
		{
			iAttendanceCount.plus( 1 );
		}
	}

	public static int getAttendanceCount()
	{
		if ( iAttendanceCount != null )
		{
			return iAttendanceCount.get();
		}
		return 0;
	}


	/// <summary>
	/// Zeroes only the continuous count; the cumulative count kept by addAttendanceCount is
	/// untouched.
	/// </summary>
	public static void resetContinueAttendanceCount()
	{
		if ( iContinueAttendanceCount != null )
		{
			iContinueAttendanceCount.set( 0 );
		}
	}

	public static void addContinueAttendanceCount()
	{
		if ( iContinueAttendanceCount != null )
		{
			iContinueAttendanceCount.plus( 1 );
		}
	}

	public static int getContinueAttendanceCount()
	{
		if ( iContinueAttendanceCount != null )
		{
			return iContinueAttendanceCount.get();
		}
		return 0;
	}


	public static void addBuyPaidItemCount()
	{
		if ( iBuyPaidItemCount != null )
		{
			iBuyPaidItemCount.plus( 1 );
		}
	}

	public static int getBuyPaidItemCount()
	{
		if ( iBuyPaidItemCount != null )
		{
			return iBuyPaidItemCount.get();
		}
		return 0;
	}


	public static void addBuyMembershipCount()
	{
		if ( iBuyMembershipCount != null )
		{
			iBuyMembershipCount.plus( 1 );
		}
	}

	public static int getBuyMembershipCount()
	{
		if ( iBuyMembershipCount != null )
		{
			return iBuyMembershipCount.get();
		}
		return 0;
	}

	public static void setMembershipExpiredDate( long date )
	{
		if ( lMembershipExpiredDate != null )
		{
			lMembershipExpiredDate.set( date );
		}
	}

	public static long getMembershipExpiredDate()
	{
		if ( lMembershipExpiredDate != null )
		{
			return lMembershipExpiredDate.get();
		}
		return 0;
	}

	public static void setMembershipReceiveCount( int count )
	{
		if ( ilMembershipReceiveCount != null )
		{
			ilMembershipReceiveCount.set( count );
		}
	}

	/// <summary>
	/// Goes through cal, so a negative count lowers the stored value.
	/// </summary>
	public static void addMembershipReceiveCount( int count )
	{
		if ( ilMembershipReceiveCount != null )
		{
			ilMembershipReceiveCount.cal( count );
		}
	}

	public static int getMembershipReceiveCount()
	{
		if ( ilMembershipReceiveCount != null )
		{
			return ilMembershipReceiveCount.get();
		}
		return 0;
	}


	/// <summary>
	/// calPrice types 17 and 18 call these two minus methods only after checking the balance with
	/// &gt;=.
	/// </summary>
	public static void minusCardTicketCount( int count )
	{
		if ( iCardTicketCount != null )
		{
			iCardTicketCount.minus( count );
		}
	}

	public static void addCardTicketCount( int count )
	{
		if ( iCardTicketCount != null )
		{
			iCardTicketCount.plus( count );
		}
	}

	public static int getCardTicketCount()
	{
		if ( iCardTicketCount != null )
		{
			return iCardTicketCount.get();
		}
		return 0;
	}

	public static void minusCardPremiumTicketCount( int count )
	{
		if ( iCardPremiumTicketCount != null )
		{
			iCardPremiumTicketCount.minus( count );
		}
	}

	public static void addCardPremiumTicketCount( int count )
	{
		if ( iCardPremiumTicketCount != null )
		{
			iCardPremiumTicketCount.plus( count );
		}
	}

	public static int getCardPremiumTicketCount()
	{
		if ( iCardPremiumTicketCount != null )
		{
			return iCardPremiumTicketCount.get();
		}
		return 0;
	}

	public static void setFriendCount( int count )
	{
		if ( iFriendCount != null )
		{
			iFriendCount.set( count );
		}
	}

	public static int getFriendCount()
	{
		if ( iFriendCount != null )
		{
			return iFriendCount.get();
		}
		return 0;
	}


	/// <summary>
	/// load replaces a stored value of 0 or less with the current time, so this date is never left
	/// at 0 after a load.
	/// </summary>
	public static void setFirstPlayDate( long date )
	{
		if ( lFirstPlayDate != null )
		{
			lFirstPlayDate.set( date );
		}
	}

	public static long getFirstPlayDate()
	{
		if ( lFirstPlayDate != null )
		{
			return lFirstPlayDate.get();
		}
		return 0;
	}

	/// <summary>
	/// load only corrects negative values, setting them to 0, so a stored 0 stays 0.
	/// </summary>
	public static void setLastBuyPaidItemDate( long date )
	{
		if ( lLastBuyPaidItemDate != null )
		{
			lLastBuyPaidItemDate.set( date );
		}
	}

	public static long getLastBuyPaidItemDate()
	{
		if ( lLastBuyPaidItemDate != null )
		{
			return lLastBuyPaidItemDate.get();
		}
		return 0;
	}

	public static void setLastLevelUpDate( long date )
	{
		if ( lLastLevelUpDate != null )
		{
			lLastLevelUpDate.set( date );
		}
	}

	public static long getLastLevelUpDate()
	{
		if ( lLastLevelUpDate != null )
		{
			return lLastLevelUpDate.get();
		}
		return 0;
	}


	/// <summary>
	/// Picks the counter for the given mode. Any mode other than STAGE, SURVIVAL or PVP gets 0.
	/// </summary>
	public static int getDailyPlayCount( GameDefine.GAMETYPE type )
	{
		if ( type == GameDefine.GAMETYPE.STAGE )
		{
			return iDailyPlayCountState;
		}
		else if ( type == GameDefine.GAMETYPE.SURVIVAL )
		{
			return iDailyPlayCountSurvival;
		}
		else if ( type == GameDefine.GAMETYPE.PVP )
		{
			return iDailyPlayCountPvP;
		}
		return 0;
	}

	/// <summary>
	/// Modes other than the three handled are ignored without any error.
	/// </summary>
	public static void setDailyPlayCount( GameDefine.GAMETYPE type, int count )
	{
		if ( type == GameDefine.GAMETYPE.STAGE )
		{
			iDailyPlayCountState = count;
		}
		else if ( type == GameDefine.GAMETYPE.SURVIVAL )
		{
			iDailyPlayCountSurvival = count;
		}
		else if ( type == GameDefine.GAMETYPE.PVP )
		{
			iDailyPlayCountPvP = count;
		}
	}

	/// <summary>
	/// Pre-increments the mode's plain int, with no upper bound.
	/// </summary>
	public static void addDailyPlayCount( GameDefine.GAMETYPE type )
	{
		if ( type == GameDefine.GAMETYPE.STAGE )
		{
			++iDailyPlayCountState;
		}
		else if ( type == GameDefine.GAMETYPE.SURVIVAL )
		{
			++iDailyPlayCountSurvival;
		}
		else if ( type == GameDefine.GAMETYPE.PVP )
		{
			++iDailyPlayCountPvP;
		}
	}


	/// <summary>
	/// The same per-mode dispatch as getDailyPlayCount, applied to the once counters.
	/// </summary>
	public static int getOncePlayCount( GameDefine.GAMETYPE type )
	{
		if ( type == GameDefine.GAMETYPE.STAGE )
		{
			return iOncePlayCountState;
		}
		else if ( type == GameDefine.GAMETYPE.SURVIVAL )
		{
			return iOncePlayCountSurvival;
		}
		else if ( type == GameDefine.GAMETYPE.PVP )
		{
			return iOncePlayCountPvP;
		}
		return 0;
	}

	public static void setOncePlayCount( GameDefine.GAMETYPE type, int count )
	{
		if ( type == GameDefine.GAMETYPE.STAGE )
		{
			iOncePlayCountState = count;
		}
		else if ( type == GameDefine.GAMETYPE.SURVIVAL )
		{
			iOncePlayCountSurvival = count;
		}
		else if ( type == GameDefine.GAMETYPE.PVP )
		{
			iOncePlayCountPvP = count;
		}
	}

	public static void addOncePlayCount( GameDefine.GAMETYPE type )
	{
		if ( type == GameDefine.GAMETYPE.STAGE )
		{
			++iOncePlayCountState;
		}
		else if ( type == GameDefine.GAMETYPE.SURVIVAL )
		{
			++iOncePlayCountSurvival;
		}
		else if ( type == GameDefine.GAMETYPE.PVP )
		{
			++iOncePlayCountPvP;
		}
	}


	public static void setAppPlayDate( long date )
	{
		lAppPlayDate = date;
	}

	public static long getAppPlayDate()
	{
		return lAppPlayDate;
	}


	/// <summary>
	/// The Facebook counters are plain ints. addFacebookInviteCount raises this one by one, and
	/// initFacebookInviteCount sets it back to 0.
	/// </summary>
	public static int getFacebookInviteCount()
	{
		return iFacebookInviteCount;
	}

	public static void addFacebookInviteCount()
	{
		++iFacebookInviteCount;
	}

	public static void initFacebookInviteCount()
	{
		iFacebookInviteCount = 0;
	}


	public static int getFacebookShareCount()
	{
		return iFacebookShareCount;
	}

	public static void addFacebookShareCount()
	{
		++iFacebookShareCount;
	}

	public static void initFacebookShareCount()
	{
		iFacebookShareCount = 0;
	}


	/// <summary>
	/// Two Google flags exist, this one and bGoogleLoginState. save writes them in the order
	/// bLoginGoogle, bLoginFacebook, bGoogleLoginState.
	/// </summary>
	public static bool isLoginGoogle()
	{
		return bLoginGoogle;
	}

	public static void setLoginGoogle( bool state )
	{
		bLoginGoogle = state;
	}


	public static bool isLoginFacebook()
	{
		return bLoginFacebook;
	}

	public static void setLoginFacebook( bool state )
	{
		bLoginFacebook = state;
	}


	public static bool isGoogleLoginState()
	{
		return bGoogleLoginState;
	}

	public static void setGoogleLoginState( bool state )
	{
		bGoogleLoginState = state;
	}


	public static void setAlarmNotice( bool state )
	{
		bAlarmNotice = state;
	}

	public static bool getAlarmNotice()
	{
		return bAlarmNotice;
	}


	public static void setAutoPlayCount( int count )
	{
		if ( iAutoPlayCount != null )
		{
			iAutoPlayCount.set( count );
		}
	}

	public static int getAutoPlayCount()
	{
		if ( iAutoPlayCount != null )
		{
			return iAutoPlayCount.get();
		}
		return 0;
	}

	/// <summary>
	/// Adds a signed change, then clamps at 0. For example, with 3 runs left, calAutoPlayCount(-5)
	/// gives -2, which is replaced by 0.
	/// </summary>
	public static void calAutoPlayCount( int count )
	{
		if ( iAutoPlayCount != null )
		{
			iAutoPlayCount.cal( count );

			if ( getAutoPlayCount() < 0 )
			{
				setAutoPlayCount( 0 );
			}
		}
	}


	public static void setMembershipIndex( int index )
	{
		if ( iMembershopIndex != null )
		{
			iMembershopIndex.set( index );
		}
	}

	/// <summary>
	/// Returns -1, not 0, while the wrapper is null, matching the value Init and reset store.
	/// </summary>
	public static int getMembershipIndex()
	{
		if ( iMembershopIndex != null )
		{
			return iMembershopIndex.get();
		}
		return -1;
	}


	public static EventAlarmData getEventAlarmData()
	{
		return mEventAlarmData;
	}

	/// <summary>
	/// The attendance start time is written to the stream before the attendance day count and the
	/// premium ticket count.
	/// </summary>
	public static long getAttendanceStartTime()
	{
		if ( lAttendanceStartTime != null )
		{
			return lAttendanceStartTime.get();
		}
		return 0;
	}

	public static void setAttendanceStartTime( long time )
	{
		if ( lAttendanceStartTime != null )
		{
			lAttendanceStartTime.set( time );
		}
	}

	public static int getAttendanceDays()
	{
		if ( iAttendanceDays != null )
		{
			return iAttendanceDays.get();
		}
		return 0;
	}

	public static void setAttendanceDays( int day )
	{
		if ( iAttendanceDays != null )
		{
			iAttendanceDays.set( day );
		}
	}

	/// <summary>
	/// Goes through cal, so the day count can move by any signed amount.
	/// </summary>
	public static void addAttendaceDays( int day )
	{
		if ( iAttendanceDays != null )
		{
			iAttendanceDays.cal( day );
		}
	}

	public static int getAttendanceFinishCount()
	{
		if ( iAttendanceFinishCount != null )
		{
			return iAttendanceFinishCount.get();
		}
		return 0;
	}

	public static void setAttendanceFinishCount( int count )
	{
		if ( iAttendanceFinishCount != null )
		{
			iAttendanceFinishCount.set( count );
		}
	}

	public static void addAttendanceFinishCount( int count )
	{
		if ( iAttendanceFinishCount != null )
		{
			iAttendanceFinishCount.cal( count );
		}
	}

	/// <summary>
	/// Unlike the runtime flags declared last, this one is saved and restored, and reset sets it to
	/// false.
	/// </summary>
	public static void setAttendanceUpdate( bool state )
	{
		bAttendanceUpdate = state;
	}

	public static bool getAttendanceUpdate()
	{
		return bAttendanceUpdate;
	}


	/// <summary>
	/// Current-week and previous-week values are separate wrappers. Nothing in this class copies
	/// one into the other, so callers set both.
	/// </summary>
	public static long getSurvivalRank()
	{
		if ( lSurvivalRank != null )
		{
			return lSurvivalRank.get();
		}
		return 0;
	}

	public static void setSurvivalRank( long count )
	{
		if ( lSurvivalRank != null )
		{
			lSurvivalRank.set( count );
		}
	}

	public static void setPrevSurvivalRank( long rank )
	{
		if ( lPrevSurvivalRank != null )
		{
			lPrevSurvivalRank.set( rank );
		}
	}

	public static long getPrevSurvivalRank()
	{
		if ( lPrevSurvivalRank != null )
		{
			return lPrevSurvivalRank.get();
		}
		return 0;
	}


	public static long getSurvivalPoint()
	{
		if ( lSurvivalPoint != null )
		{
			return lSurvivalPoint.get();
		}
		return 0;
	}

	public static void setSurvivalPoint( long count )
	{
		if ( lSurvivalPoint != null )
		{
			lSurvivalPoint.set( count );
		}
	}

	public static void setPrevSurvivalPoint( long point )
	{
		if ( lPrevSurvivalPoint != null )
		{
			lPrevSurvivalPoint.set( point );
		}
	}

	public static long getPrevSurvivalPoint()
	{
		if ( lPrevSurvivalPoint != null )
		{
			return lPrevSurvivalPoint.get();
		}
		return 0;
	}


	/// <summary>
	/// Stores the state as a raw int. The meaning of each value is decided by the code that sets
	/// and reads it.
	/// </summary>
	public static void setSurvivalState( int state )
	{
		if ( iSurvivalState != null )
		{
			iSurvivalState.set( state );
		}
	}

	public static int getSurvivalState()
	{
		if ( iSurvivalState != null )
		{
			return iSurvivalState.get();
		}
		return 0;
	}


	public static void setSurvivalTotalCount( long count )
	{
		if ( lSurvivalTotalCount != null )
		{
			lSurvivalTotalCount.set( count );
		}
	}

	public static long getSurvivalTotalCount()
	{
		if ( lSurvivalTotalCount != null )
		{
			return lSurvivalTotalCount.get();
		}
		return 0;
	}

	public static void setPrevSurvivalTotalCount( long count )
	{
		if ( lPrevSurvivalTotalCount != null )
		{
			lPrevSurvivalTotalCount.set( count );
		}
	}

	public static long getPrevSurvivalTotalCount()
	{
		if ( lPrevSurvivalTotalCount != null )
		{
			return lPrevSurvivalTotalCount.get();
		}
		return 0;
	}


	/// <summary>
	/// setAdPlayCount replaces the count, while addAdPlayCount below changes it through cal by a
	/// signed amount.
	/// </summary>
	public static void setAdPlayCount( int count )
	{
		if ( iAdPlayCount != null )
		{
			iAdPlayCount.set( count );
		}
	}

	public static void addAdPlayCount( int count )
	{
		if ( iAdPlayCount != null )
		{
			iAdPlayCount.cal( count );
		}
	}

	public static int getAdPlayCount()
	{
		if ( iAdPlayCount != null )
		{
			return iAdPlayCount.get();
		}
		return 0;
	}


	public static void setNormalGachaCount( int count )
	{
		if ( iNormalGachaCount != null )
		{
			iNormalGachaCount.set( count );
		}
	}

	public static void addNormalGachaCount( int count )
	{
		if ( iNormalGachaCount != null )
		{
			iNormalGachaCount.cal( count );
		}
	}

	public static int getNormalGachaCount()
	{
		if ( iNormalGachaCount != null )
		{
			return iNormalGachaCount.get();
		}
		return 0;
	}


	public static void setPremiumGachaCount( int count )
	{
		if ( iPremiumGachaCount != null )
		{
			iPremiumGachaCount.set( count );
		}
	}

	public static void addPremiumGachaCount( int count )
	{
		if ( iPremiumGachaCount != null )
		{
			iPremiumGachaCount.cal( count );
		}
	}

	public static int getPremiumGachaCount()
	{
		if ( iPremiumGachaCount != null )
		{
			return iPremiumGachaCount.get();
		}
		return 0;
	}


	/// <summary>
	/// The rank week and the reward week further down are kept in separate wrappers and are set
	/// independently.
	/// </summary>
	public static void setSurvivalRankWeek( int week )
	{
		if ( iSurvivalRankWeek != null )
		{
			iSurvivalRankWeek.set( week );
		}
	}

	public static int getSurvivalRankWeek()
	{
		if ( iSurvivalRankWeek != null )
		{
			return iSurvivalRankWeek.get();
		}
		return 0;
	}


	public static void setPvPRankWeek( int week )
	{
		if ( iPvPRankWeek != null )
		{
			iPvPRankWeek.set( week );
		}
	}

	public static int getPvPRankWeek()
	{
		if ( iPvPRankWeek != null )
		{
			return iPvPRankWeek.get();
		}
		return 0;
	}


	public static void setPvpPlayLevel( int level )
	{
		if ( iPvpPlayLevel != null )
		{
			iPvpPlayLevel.set( level );
		}
	}

	/// <summary>
	/// For example, a level of 2 given point -5 becomes -3, which is clamped to 0. Positive points
	/// are added with no upper limit.
	/// </summary>
	public static void calPvpPlayLevel( int point )
	{
		if ( iPvpPlayLevel != null )
		{
			iPvpPlayLevel.cal( point );
			if ( iPvpPlayLevel.get() < 0 )
			{
				iPvpPlayLevel.set( 0 );
			}
		}
	}

	public static int getPvpPlayLevel()
	{
		if ( iPvpPlayLevel != null )
		{
			return iPvpPlayLevel.get();
		}
		return 0;
	}


	/// <summary>
	/// The PvP rank values mirror the survival ones, with separate current-week, previous-week and
	/// total-count wrappers.
	/// </summary>
	public static long getPvPRank()
	{
		if ( lPvPRank != null )
		{
			return lPvPRank.get();
		}
		return 0;
	}

	public static void setPvPRank( long count )
	{
		if ( lPvPRank != null )
		{
			lPvPRank.set( count );
		}
	}

	public static void setPrevPvPRank( long rank )
	{
		if ( lPrevPvPRank != null )
		{
			lPrevPvPRank.set( rank );
		}
	}

	public static long getPrevPvPRank()
	{
		if ( lPrevPvPRank != null )
		{
			return lPrevPvPRank.get();
		}
		return 0;
	}


	public static long getPvPPoint()
	{
		if ( lPvPPoint != null )
		{
			return lPvPPoint.get();
		}
		return 0;
	}

	public static void setPvPPoint( long count )
	{
		if ( lPvPPoint != null )
		{
			lPvPPoint.set( count );
		}
	}

	public static void setPrevPvPPoint( long point )
	{
		if ( lPrevPvPPoint != null )
		{
			lPrevPvPPoint.set( point );
		}
	}

	public static long getPrevPvPPoint()
	{
		if ( lPrevPvPPoint != null )
		{
			return lPrevPvPPoint.get();
		}
		return 0;
	}


	public static void setPvPState( int state )
	{
		if ( iPvPState != null )
		{
			iPvPState.set( state );
		}
	}

	public static int getPvPState()
	{
		if ( iPvPState != null )
		{
			return iPvPState.get();
		}
		return 0;
	}


	public static void setPvPTotalCount( long count )
	{
		if ( lPvPTotalCount != null )
		{
			lPvPTotalCount.set( count );
		}
	}

	public static long getPvPTotalCount()
	{
		if ( lPvPTotalCount != null )
		{
			return lPvPTotalCount.get();
		}
		return 0;
	}

	public static void setPrevPvPTotalCount( long count )
	{
		if ( lPrevPvPTotalCount != null )
		{
			lPrevPvPTotalCount.set( count );
		}
	}

	public static long getPrevPvPTotalCount()
	{
		if ( lPrevPvPTotalCount != null )
		{
			return lPrevPvPTotalCount.get();
		}
		return 0;
	}


	/// <summary>
	/// Writes lGamePlayCount, the same counter that addGamePlayCount and getGamePlayCount use.
	/// </summary>
	public static void setGamePlayerCount( long count )
	{
		if ( lGamePlayCount != null )
		{
			lGamePlayCount.set( count );
		}
	}

	/// <summary>
	/// The int argument is widened to long for the cal on the long counter.
	/// </summary>
	public static void addGamePlayCount( int count )
	{
		if ( lGamePlayCount != null )
		{
			lGamePlayCount.cal( count );
		}
	}

	public static long getGamePlayCount()
	{
		if ( lGamePlayCount != null )
		{
			return lGamePlayCount.get();
		}
		return 0;
	}


	/// <summary>
	/// The byte is stored as is, with no range check.
	/// </summary>
	public static void setPreviewWindow( byte state )
	{
		byPreviewWindow = state;
	}

	public static byte getPreviewWindow()
	{
		return byPreviewWindow;
	}


	//---------------------------------------------------------------------------------------------
	// 미니게임 보너스 플레이
	//---------------------------------------------------------------------------------------------

	public static void setBonusPlayCount( int count )
	{
		// set replaces the bonus play count; add below changes it through cal by a signed amount
		// with no clamp.
		if ( iBonusPlayCount != null )
		{
			iBonusPlayCount.set( count );
		}
	}

	public static void addBonusPlayCount( int count )
	{
		if ( iBonusPlayCount != null )
		{
			iBonusPlayCount.cal( count );
		}
	}

	public static int getBonusPlayCount()
	{
		if ( iBonusPlayCount != null )
		{
			return iBonusPlayCount.get();
		}
		return 0;
	}


	//---------------------------------------------------------------------------------------------
	// 구글
	//---------------------------------------------------------------------------------------------

	public static void setGoogleSignInFalseDays( int days )
	{
		iGoogleSignInFalseDays = days;
	}

	/// <summary>
	/// Adds to a plain int with no bounds, so a negative value lowers it.
	/// </summary>
	public static void addGoogleSignInFalseDays( int days )
	{
		iGoogleSignInFalseDays += days;
	}

	public static int getGoogleSignInFalseDays()
	{
		return iGoogleSignInFalseDays;
	}


	//---------------------------------------------------------------------------------------------
	// tutorial
	//---------------------------------------------------------------------------------------------

	public static TutorialHandler getTutorialHandler()
	{
		// Returns the singleton captured in Init; it is null before Init runs.
		return mTutorialHandler;
	}


	//---------------------------------------------------------------------------------------------
	// save file
	//---------------------------------------------------------------------------------------------

	public static void setSaveFileName( string name )
	{
		// The name is kept as is, including null, and save writes it as a string.
		strSaveFileName = name;
	}

	public static string getSaveFileName()
	{
		return strSaveFileName;
	}


	//==============================================================================
	// PvP BOT LEVEL
	//==============================================================================

	public static void setPvPBotLevel( int level )
	{
		if ( iPvPBotLevel != null )
		{
			iPvPBotLevel.set( level );
		}
	}

	/// <summary>
	/// For example, a bot level of 1 given -3 becomes -2, which is clamped to 0.
	/// </summary>
	public static void calPvPBotLevel( int level )
	{
		if ( iPvPBotLevel != null )
		{
			iPvPBotLevel.cal( level );
			if ( iPvPBotLevel.get() < 0 )
			{
				iPvPBotLevel.set( 0 );
			}
		}
	}

	public static int getPvPBotLevel()
	{
		if ( iPvPBotLevel != null )
		{
			return iPvPBotLevel.get();
		}
		return 0;
	}

	
	//-----------------------------------------------------------------
	// 랭킹 보상
	//-----------------------------------------------------------------

	// SR

	public static void setSurvivalRewardWeek( int week )
	{
		// The survival reward week and reward count are written to the stream right after the PvP
		// bot level.
		if ( iSurvivalRewardWeek != null )
		{
			iSurvivalRewardWeek.set( week );
		}
	}

	public static int getSurvivalRewardWeek()
	{
		if ( iSurvivalRewardWeek != null )
		{
			return iSurvivalRewardWeek.get();
		}
		return 0;
	}


	/// <summary>
	/// setSurvivalRewardCount replaces the count; addSurvivalRewardCount changes it through cal.
	/// </summary>
	public static void setSurvivalRewardCount( int count )
	{
		if ( iSurvivalRewardCount != null )
		{
			iSurvivalRewardCount.set( count );
		}
	}

	public static void addSurvivalRewardCount( int count )
	{
		if ( iSurvivalRewardCount != null )
		{
			iSurvivalRewardCount.cal( count );
		}
	}

	public static int getSurvivalRewardCount()
	{
		if ( iSurvivalRewardCount != null )
		{
			return iSurvivalRewardCount.get();
		}
		return 0;
	}


	// PvP

	public static void setPvPRewardWeek( int week )
	{
		// The PvP reward pair follows the survival reward pair in the stream and works the same
		// way.
		if ( iPvPRewardWeek != null )
		{
			iPvPRewardWeek.set( week );
		}
	}

	public static int getPvPRewardWeek()
	{
		if ( iPvPRewardWeek != null )
		{
			return iPvPRewardWeek.get();
		}
		return 0;
	}


	public static void setPvPRewardCount( int count )
	{
		if ( iPvPRewardCount != null )
		{
			iPvPRewardCount.set( count );
		}
	}

	public static void addPvPRewardCount( int count )
	{
		if ( iPvPRewardCount != null )
		{
			iPvPRewardCount.cal( count );
		}
	}

	public static int getPvPRewardCount()
	{
		if ( iPvPRewardCount != null )
		{
			return iPvPRewardCount.get();
		}
		return 0;
	}


	//-----------------------------------------------------------------
	// 마지막 버젼
	//-----------------------------------------------------------------

	public static void setLastVersion( int version )
	{
		// Stored in the stream after the PvP reward count; reset sets it to 0.
		if ( iLastVersion != null )
		{
			iLastVersion.set( version );
		}
	}

	public static int getLastVersion()
	{
		if ( iLastVersion != null )
		{
			return iLastVersion.get();
		}
		return 0;
	}

	/// <summary>
	/// A plain int written by save just before the option data.
	/// </summary>
	public static void setDoubleBonus( int count )
	{
		iDoubleBonus = count;
	}

	public static int getDoubleBonus()
	{
		return iDoubleBonus;
	}

	public static int check()
	{
		return 1;
	}


	/// <summary>
	/// A runtime flag that is never saved or reset.
	/// </summary>
	public static void setRecvLoginReward( bool state )
	{
		bRecvLoginReward = state;
	}

	public static bool isRecvLoginReward()
	{
		return bRecvLoginReward;
	}


	//---------------------------------------------------------------------------
	// 레벨 업
	//---------------------------------------------------------------------------

	public static bool isLevelUp()
	{
		// A runtime flag, kept only for the current run.
		return bLevelUp;
	}

	public static void setLevelUp( bool state )
	{
		bLevelUp = state;
	}


	//---------------------------------------------------------------------------
	// 게임 종료
	//---------------------------------------------------------------------------

	public static bool isEndGame()
	{
		return bEndGame;
	}

	public static void setEndGame( bool state )
	{
		bEndGame = state;
	}


	//---------------------------------------------------------------------------
	// 서바이벌 보상
	//---------------------------------------------------------------------------

	public static void setSurvivalReward( bool state )
	{
		bSurvivalReward = state;
	}

	public static bool getSurvivalReward()
	{
		return bSurvivalReward;
	}


	//---------------------------------------------------------------------------
	// PvP 보상
	//---------------------------------------------------------------------------

	public static void setPvPReward( bool state )
	{
		bPvPReward = state;
	}

	public static bool getPvPReward()
	{
		return bPvPReward;
	}


	/// <summary>
	/// Tries to pay price in the currency chosen by price_type. It returns 1 when paid, 0 when
	/// diamonds or coins are short, and -1 when tickets or auto-play runs are short or the type is
	/// not handled. Type 1 succeeds without deducting anything. For example, with 80 diamonds,
	/// calPrice(2, 100) returns 0 and leaves the balance alone, while calPrice(2, 50) leaves 30 and
	/// returns 1.
	/// </summary>
	public static int calPrice( int price_type, int price )
	{
		switch ( price_type )
		{
			case 1:
				return 1;

			case 2:
				// The balance is compared before the deduction, so a failed purchase changes
				// nothing.
				if ( getDiamondCount() < price )
				{
					return 0;
				}
				minusDiamondCount( price );
				return 1;

			case 3:
				if ( getCoinCount() < price )
				{
					return 0;
				}
				minusCoinCount( price );
				return 1;

			// The ticket and auto-play cases use >= and, on failure, break to the shared -1 rather
			// than returning 0 as the currency cases do.
			case 17:
				if ( getCardTicketCount() >= price )
				{
					minusCardTicketCount( price );
					return 1;
				}
				break;

			case 18:
				if ( getCardPremiumTicketCount() >= price )
				{
					minusCardPremiumTicketCount( price );
					return 1;
				}
				break;

			case 20:
				if ( getAutoPlayCount() >= price )
				{
					// The price is passed negated through cal. The clamp inside calAutoPlayCount
					// cannot trigger here, because the balance was checked first.
					calAutoPlayCount( -price );
					return 1;
				}
				break;
		}

		return -1;
	}


	/// <summary>
	/// Adds a reward to diamonds (type 2) or coins (type 3) and returns 1. Any other type returns 0
	/// and changes nothing. The count's sign is not checked.
	/// </summary>
	public static int savePresent( int present_type, int present_count )
	{
		switch ( present_type )
		{
			case 2:
				plusDiamondCount( present_count );
				return 1;

			case 3:
				plusCoinCount( present_count );
				return 1;
		}

		return 0;
	}

	/// <summary>
	/// Derived on each call from the stored level points rather than kept as its own field.
	/// </summary>
	public static int getLevel()
	{
		return LevelPoint.getLevel( getLevelPoint() );
	}


	//-----------------------------------------------------------------
	// 게임 로딩 완료
	//-----------------------------------------------------------------

	public static void setGameLoad( bool state )
	{
		// A runtime flag that is not part of the stream.
		bGameLoad = state;
	}

	public static bool isGameLoad()
	{
		return bGameLoad;
	}


	//--------------------------------------------------------------------------------------

	// SAVE .

	public static bool load( DataQueue queue )
	{
		// Reads back what save wrote, in exactly the same order, so any field added here must be
		// added at the same spot in save and getSaveSize. It needs at least 4 bytes for the
		// version int and returns false otherwise. The trailing length int that save appends is
		// never read.
		if ( queue != null && queue.mBufferSize >= 4 )
		{
			// The version int comes first, written by save as SAVE_VERSION.
			int version = queue.GetInt();
			Log.Print( "version = " + version );

			if ( version >= 1 )
			{
				lConnectTimeMillis = queue.GetLong();

				// Each wrapper and sub-store reads its own bytes. A null one is skipped here and
				// in save alike, so the two stay in step only while both sides see the same null
				// state.
				if ( lLevelPoint != null ) lLevelPoint.load( queue );
				if ( lDiamondCount != null ) lDiamondCount.load( queue );
				if ( lCoinCount != null ) lCoinCount.load( queue );

				if ( mWeaponData != null ) mWeaponData.load( queue );
				if ( mCardData != null ) mCardData.load( queue );
				if ( mItemDataUnit != null ) mItemDataUnit.load( queue );
				if ( mMailSaveData != null ) mMailSaveData.load( queue );
				if ( mStageData != null ) mStageData.load( queue );

				strName = queue.GetString();

				if ( mBossHandler != null ) mBossHandler.load( queue );

				if ( iAttendanceCount != null ) iAttendanceCount.load( queue );
				if ( iContinueAttendanceCount != null ) iContinueAttendanceCount.load( queue );
				if ( iBuyPaidItemCount != null ) iBuyPaidItemCount.load( queue );
				if ( iBuyMembershipCount != null ) iBuyMembershipCount.load( queue );
				if ( lMembershipExpiredDate != null ) lMembershipExpiredDate.load( queue );

				if ( iCardTicketCount != null ) iCardTicketCount.load( queue );
				if ( iFriendCount != null ) iFriendCount.load( queue );

				if ( mGamePlayData != null ) mGamePlayData.load( queue );

				if ( lFirstPlayDate != null ) lFirstPlayDate.load( queue );
				if ( lLastBuyPaidItemDate != null ) lLastBuyPaidItemDate.load( queue );
				if ( lLastLevelUpDate != null ) lLastLevelUpDate.load( queue );

				// The read order is stage daily, survival daily, stage once, survival once,
				// matching save rather than the order in which the fields are declared.
				iDailyPlayCountState = queue.GetInt();
				iDailyPlayCountSurvival = queue.GetInt();
				iOncePlayCountState = queue.GetInt();
				iOncePlayCountSurvival = queue.GetInt();
				lAppPlayDate = queue.GetLong();
				iFacebookInviteCount = queue.GetInt();
				iFacebookShareCount = queue.GetInt();
				bLoginGoogle = queue.GetBoolean();
				bLoginFacebook = queue.GetBoolean();
				bGoogleLoginState = queue.GetBoolean();

				if ( mMissionSaveData != null ) mMissionSaveData.load( queue );

				bAlarmNotice = queue.GetBoolean();

				if ( iAutoPlayCount != null ) iAutoPlayCount.load( queue );
				if ( iMembershopIndex != null ) iMembershopIndex.load( queue );
				if ( mEventAlarmData != null ) mEventAlarmData.load( queue );

				if ( lAttendanceStartTime != null ) lAttendanceStartTime.load( queue );
				if ( iAttendanceDays != null ) iAttendanceDays.load( queue );
				// The premium ticket count sits between attendance days and the attendance finish
				// count, far from the other ticket count.
				if ( iCardPremiumTicketCount != null ) iCardPremiumTicketCount.load( queue );
				if ( iAttendanceFinishCount != null ) iAttendanceFinishCount.load( queue );

				if ( lSurvivalRank != null ) lSurvivalRank.load( queue );
				if ( lSurvivalPoint != null ) lSurvivalPoint.load( queue );
				if ( lPrevSurvivalRank != null ) lPrevSurvivalRank.load( queue );
				if ( lPrevSurvivalPoint != null ) lPrevSurvivalPoint.load( queue );
				if ( iSurvivalState != null ) iSurvivalState.load( queue );
				if ( lSurvivalTotalCount != null ) lSurvivalTotalCount.load( queue );
				if ( lPrevSurvivalTotalCount != null ) lPrevSurvivalTotalCount.load( queue );

				if ( iAdPlayCount != null ) iAdPlayCount.load( queue );
				if ( iNormalGachaCount != null ) iNormalGachaCount.load( queue );
				if ( iPremiumGachaCount != null ) iPremiumGachaCount.load( queue );

				if ( iSurvivalRankWeek != null ) iSurvivalRankWeek.load( queue );
				if ( iPvpPlayLevel != null ) iPvpPlayLevel.load( queue );

				if ( lPvPRank != null ) lPvPRank.load( queue );
				if ( lPvPPoint != null ) lPvPPoint.load( queue );
				if ( lPrevPvPRank != null ) lPrevPvPRank.load( queue );

				if ( lPrevPvPPoint != null ) lPrevPvPPoint.load( queue );
				if ( iPvPState != null ) iPvPState.load( queue );
				if ( lPvPTotalCount != null ) lPvPTotalCount.load( queue );
				if ( lPrevPvPTotalCount != null ) lPrevPvPTotalCount.load( queue );
				if ( iPvPRankWeek != null ) iPvPRankWeek.load( queue );

				if ( lGamePlayCount != null ) lGamePlayCount.load( queue );

				// The PvP daily and once counters are read here, long after the other mode
				// counters.
				iDailyPlayCountPvP = queue.GetInt();
				iOncePlayCountPvP = queue.GetInt();

				byPreviewWindow = queue.GetByte();

				if ( iBonusPlayCount != null ) iBonusPlayCount.load( queue );

				iGoogleSignInFalseDays = queue.GetInt();

				if ( mTutorialHandler != null ) mTutorialHandler.load( queue );

				strSaveFileName = queue.GetString();

				if ( iPvPBotLevel != null ) iPvPBotLevel.load( queue );

				if ( iSurvivalRewardWeek != null ) iSurvivalRewardWeek.load( queue );
				if ( iSurvivalRewardCount != null ) iSurvivalRewardCount.load( queue );

				if ( iPvPRewardWeek != null ) iPvPRewardWeek.load( queue );
				if ( iPvPRewardCount != null ) iPvPRewardCount.load( queue );

				if ( iLastVersion != null ) iLastVersion.load( queue );

				// A bool, then the double bonus int, as save writes them.
				bAttendanceUpdate = queue.GetBoolean();

				iDoubleBonus = queue.GetInt();

				// These repairs run before the option data is read. They touch only memory, so the
				// stream position is unchanged. A first play date of 0 or less becomes the current
				// time.
				if ( lFirstPlayDate != null )
				{
					if ( lFirstPlayDate.get() <= 0 )
					{
						lFirstPlayDate.set( Times.getNowTime() );
					}
				}

				if ( lLastBuyPaidItemDate != null )
				{
					// Negative values become 0; a stored 0 is kept.
					if ( lLastBuyPaidItemDate.get() < 0 )
					{
						lLastBuyPaidItemDate.set( 0 );
					}
				}

				if ( lLastLevelUpDate != null )
				{
					if ( lLastLevelUpDate.get() <= 0 )
					{
						lLastLevelUpDate.set( Times.getNowTime() );
					}
				}

				// The option data is the last version-1 item, matching save, which writes it after
				// the double bonus.
				if ( mOptionSaveData != null ) mOptionSaveData.load( queue );
			}

			// A version-1 save ends before this block, so the membership receive count keeps
			// whatever value it held before load.
			if ( version >= 2 )
			{
				if ( ilMembershipReceiveCount != null ) ilMembershipReceiveCount.load( queue );
			}
			// Returns true for any stored version, even one below 1, where only the version int
			// was consumed.
			return true;
		}
		return false;
	}

	/// <summary>
	/// Adds up byte counts in the same field order as save: 4 for each raw int, 8 for each raw
	/// long, 1 for each bool or byte, the getSize or getSaveSize of each wrapper and sub-store, and
	/// StaticTools.getBufferLength for each string. It uses SAVE_VERSION, so both version blocks
	/// are always counted.
	/// </summary>
	public static int getSaveSize()
	{
		int version = SAVE_VERSION;
		// Starts at 4 for the version int that save writes first.
		int size = 4;

		// 버젼 1
		if ( version >= 1 )
		{
			// 8 bytes for the connect time long.
			size += 8;

			if ( lLevelPoint != null ) size += lLevelPoint.getSize();
			if ( lDiamondCount != null ) size += lDiamondCount.getSize();
			if ( lCoinCount != null ) size += lCoinCount.getSize();

			if ( mWeaponData != null ) size += mWeaponData.getSaveSize();
			if ( mCardData != null ) size += mCardData.getSaveSize();
			if ( mItemDataUnit != null ) size += mItemDataUnit.getSaveSize();
			if ( mMailSaveData != null ) size += mMailSaveData.getSaveSize();
			if ( mStageData != null ) size += mStageData.getSaveSize();

			// The string length comes from StaticTools.getBufferLength, so it follows whatever
			// encoding that helper counts for strName.
			size += StaticTools.getBufferLength( strName );

			if ( mBossHandler != null ) size += mBossHandler.getSaveSize();

			if ( iAttendanceCount != null ) size += iAttendanceCount.getSize();
			if ( iContinueAttendanceCount != null ) size += iContinueAttendanceCount.getSize();
			if ( iBuyPaidItemCount != null ) size += iBuyPaidItemCount.getSize();
			if ( iBuyMembershipCount != null ) size += iBuyMembershipCount.getSize();
			if ( lMembershipExpiredDate != null ) size += lMembershipExpiredDate.getSize();
			if ( iCardTicketCount != null ) size += iCardTicketCount.getSize();
			if ( iFriendCount != null ) size += iFriendCount.getSize();

			if ( mGamePlayData != null ) size += mGamePlayData.getSaveSize();

			if ( lFirstPlayDate != null ) size += lFirstPlayDate.getSize();
			if ( lLastBuyPaidItemDate != null ) size += lLastBuyPaidItemDate.getSize();
			if ( lLastLevelUpDate != null ) size += lLastLevelUpDate.getSize();

			// These seven cover the raw values written after the level-up date: four ints, the app
			// play date long and the two Facebook ints, for 4+4+4+4+8+4+4 = 32 bytes.
			size += 4;
			size += 4;
			size += 4;
			size += 4;
			size += 8;
			size += 4;
			size += 4;

			// One byte each for the three login flags.
			size += 1;
			size += 1;
			size += 1;

			if ( mMissionSaveData != null ) size += mMissionSaveData.getSaveSize();

			// The alarm notice bool.
			size += 1;

			if ( iAutoPlayCount != null ) size += iAutoPlayCount.getSize();
			if ( iMembershopIndex != null ) size += iMembershopIndex.getSize();
			if ( mEventAlarmData != null ) size += mEventAlarmData.getSaveSize();

			if ( lAttendanceStartTime != null ) size += lAttendanceStartTime.getSize();
			if ( iAttendanceDays != null ) size += iAttendanceDays.getSize();
			if ( iCardPremiumTicketCount != null ) size += iCardPremiumTicketCount.getSize();
			if ( iAttendanceFinishCount != null ) size += iAttendanceFinishCount.getSize();

			if ( lSurvivalRank != null ) size += lSurvivalRank.getSize();
			if ( lSurvivalPoint != null ) size += lSurvivalPoint.getSize();
			if ( lPrevSurvivalRank != null ) size += lPrevSurvivalRank.getSize();
			if ( lPrevSurvivalPoint != null ) size += lPrevSurvivalPoint.getSize();
			if ( iSurvivalState != null ) size += iSurvivalState.getSize();
			if ( lSurvivalTotalCount != null ) size += lSurvivalTotalCount.getSize();
			if ( lPrevSurvivalTotalCount != null ) size += lPrevSurvivalTotalCount.getSize();

			if ( iAdPlayCount != null ) size += iAdPlayCount.getSize();
			if ( iNormalGachaCount != null ) size += iNormalGachaCount.getSize();
			if ( iPremiumGachaCount != null ) size += iPremiumGachaCount.getSize();

			if ( iSurvivalRankWeek != null ) size += iSurvivalRankWeek.getSize();
			if ( iPvpPlayLevel != null ) size += iPvpPlayLevel.getSize();

			if ( lPvPRank != null ) size += lPvPRank.getSize();
			if ( lPvPPoint != null ) size += lPvPPoint.getSize();
			if ( lPrevPvPRank != null ) size += lPrevPvPRank.getSize();

			if ( lPrevPvPPoint != null ) size += lPrevPvPPoint.getSize();
			if ( iPvPState != null ) size += iPvPState.getSize();
			if ( lPvPTotalCount != null ) size += lPvPTotalCount.getSize();
			if ( lPrevPvPTotalCount != null ) size += lPrevPvPTotalCount.getSize();
			if ( iPvPRankWeek != null ) size += iPvPRankWeek.getSize();

			if ( lGamePlayCount != null ) size += lGamePlayCount.getSize();

			// The PvP daily and once ints.
			size += 4;
			size += 4;

			// The preview window byte.
			size += 1;

			if ( iBonusPlayCount != null ) size += iBonusPlayCount.getSize();

			// The Google sign-in days int.
			size += 4;

			if ( mTutorialHandler != null ) size += mTutorialHandler.getSaveSize();

			// The save file name string, sized by the same helper as the user id.
			size += StaticTools.getBufferLength( strSaveFileName );

			if ( iPvPBotLevel != null ) size += iPvPBotLevel.getSize();

			if ( iSurvivalRewardWeek != null ) size += iSurvivalRewardWeek.getSize();
			if ( iSurvivalRewardCount != null ) size += iSurvivalRewardCount.getSize();

			if ( iPvPRewardWeek != null ) size += iPvPRewardWeek.getSize();
			if ( iPvPRewardCount != null ) size += iPvPRewardCount.getSize();

			if ( iLastVersion != null ) size += iLastVersion.getSize();

			size += 1;

			size += 4;
			size += 4;
			size += 4;
			size += 8;

			if ( mOptionSaveData != null ) size += mOptionSaveData.getSaveSize();
		}

		if ( version >= 2 )
		{
			// Counted only for the version-2 block, as in save.
			if ( ilMembershipReceiveCount != null ) size += ilMembershipReceiveCount.getSize();
		}

		// version
		size += 4;
		return size;
	}

	/// <summary>
	/// Writes every field in the order load reads them, version first, and finishes with a length
	/// int. It does nothing when the queue is null.
	/// </summary>
	public static void save( DataQueue queue )
	{
		if ( queue != null )
		{
			// Always SAVE_VERSION, currently 2, so both blocks below run. The checks keep each
			// block's fields grouped by the version that added them.
			int version = SAVE_VERSION;

			// 버젼 1
			if ( version >= 1 )
			{
				// The version goes first so that load can decide which blocks follow.
				queue.Add( version );
				queue.Add( lConnectTimeMillis );

				if ( lLevelPoint != null ) lLevelPoint.save( queue );
				if ( lDiamondCount != null ) lDiamondCount.save( queue );
				if ( lCoinCount != null ) lCoinCount.save( queue );

				if ( mWeaponData != null ) mWeaponData.save( queue );
				if ( mCardData != null ) mCardData.save( queue );
				if ( mItemDataUnit != null ) mItemDataUnit.save( queue );
				if ( mMailSaveData != null ) mMailSaveData.save( queue );
				if ( mStageData != null ) mStageData.save( queue );

				queue.Add( strName );

				if ( mBossHandler != null ) mBossHandler.save( queue );

				if ( iAttendanceCount != null ) iAttendanceCount.save( queue );
				if ( iContinueAttendanceCount != null ) iContinueAttendanceCount.save( queue );
				if ( iBuyPaidItemCount != null ) iBuyPaidItemCount.save( queue );
				if ( iBuyMembershipCount != null ) iBuyMembershipCount.save( queue );
				if ( lMembershipExpiredDate != null ) lMembershipExpiredDate.save( queue );
				if ( iCardTicketCount != null ) iCardTicketCount.save( queue );
				if ( iFriendCount != null ) iFriendCount.save( queue );

				if ( mGamePlayData != null ) mGamePlayData.save( queue );

				if ( lFirstPlayDate != null ) lFirstPlayDate.save( queue );
				if ( lLastBuyPaidItemDate != null ) lLastBuyPaidItemDate.save( queue );
				if ( lLastLevelUpDate != null ) lLastLevelUpDate.save( queue );

				// The same mixed order load expects: stage daily, survival daily, stage once,
				// survival once.
				queue.Add( iDailyPlayCountState );
				queue.Add( iDailyPlayCountSurvival );
				queue.Add( iOncePlayCountState );
				queue.Add( iOncePlayCountSurvival );
				queue.Add( lAppPlayDate );
				queue.Add( iFacebookInviteCount );
				queue.Add( iFacebookShareCount );
				queue.Add( bLoginGoogle );
				queue.Add( bLoginFacebook );
				queue.Add( bGoogleLoginState );

				if ( mMissionSaveData != null ) mMissionSaveData.save( queue );

				queue.Add( bAlarmNotice );

				if ( iAutoPlayCount != null ) iAutoPlayCount.save( queue );
				if ( iMembershopIndex != null ) iMembershopIndex.save( queue );
				if ( mEventAlarmData != null ) mEventAlarmData.save( queue );

				if ( lAttendanceStartTime != null ) lAttendanceStartTime.save( queue );
				if ( iAttendanceDays != null ) iAttendanceDays.save( queue );
				if ( iCardPremiumTicketCount != null ) iCardPremiumTicketCount.save( queue );
				if ( iAttendanceFinishCount != null ) iAttendanceFinishCount.save( queue );

				if ( lSurvivalRank != null ) lSurvivalRank.save( queue );
				if ( lSurvivalPoint != null ) lSurvivalPoint.save( queue );
				if ( lPrevSurvivalRank != null ) lPrevSurvivalRank.save( queue );
				if ( lPrevSurvivalPoint != null ) lPrevSurvivalPoint.save( queue );
				if ( iSurvivalState != null ) iSurvivalState.save( queue );
				if ( lSurvivalTotalCount != null ) lSurvivalTotalCount.save( queue );
				if ( lPrevSurvivalTotalCount != null ) lPrevSurvivalTotalCount.save( queue );

				if ( iAdPlayCount != null ) iAdPlayCount.save( queue );
				if ( iNormalGachaCount != null ) iNormalGachaCount.save( queue );
				if ( iPremiumGachaCount != null ) iPremiumGachaCount.save( queue );

				if ( iSurvivalRankWeek != null ) iSurvivalRankWeek.save( queue );
				if ( iPvpPlayLevel != null ) iPvpPlayLevel.save( queue );

				if ( lPvPRank != null ) lPvPRank.save( queue );
				if ( lPvPPoint != null ) lPvPPoint.save( queue );
				if ( lPrevPvPRank != null ) lPrevPvPRank.save( queue );

				if ( lPrevPvPPoint != null ) lPrevPvPPoint.save( queue );
				if ( iPvPState != null ) iPvPState.save( queue );
				if ( lPvPTotalCount != null ) lPvPTotalCount.save( queue );
				if ( lPrevPvPTotalCount != null ) lPrevPvPTotalCount.save( queue );
				if ( iPvPRankWeek != null ) iPvPRankWeek.save( queue );

				if ( lGamePlayCount != null ) lGamePlayCount.save( queue );

				// The PvP counters come late in the stream, matching load.
				queue.Add( iDailyPlayCountPvP );
				queue.Add( iOncePlayCountPvP );

				queue.Add( byPreviewWindow );

				if ( iBonusPlayCount != null ) iBonusPlayCount.save( queue );

				queue.Add( iGoogleSignInFalseDays );

				if ( mTutorialHandler != null ) mTutorialHandler.save( queue );

				queue.Add( strSaveFileName );

				if ( iPvPBotLevel != null ) iPvPBotLevel.save( queue );

				if ( iSurvivalRewardWeek != null ) iSurvivalRewardWeek.save( queue );
				if ( iSurvivalRewardCount != null ) iSurvivalRewardCount.save( queue );

				if ( iPvPRewardWeek != null ) iPvPRewardWeek.save( queue );
				if ( iPvPRewardCount != null ) iPvPRewardCount.save( queue );

				if ( iLastVersion != null ) iLastVersion.save( queue );

				queue.Add( bAttendanceUpdate );

				queue.Add( iDoubleBonus );

				// The option data closes the version-1 block.
				if ( mOptionSaveData != null ) mOptionSaveData.save( queue );
			}

			if ( version >= 2 )
			{
				// The version-2 block holds only the membership receive count.
				if ( ilMembershipReceiveCount != null ) ilMembershipReceiveCount.save( queue );
			}

			// The length includes the int about to be written. For example, if the offset is 300
			// after the fields, 304 is appended.
			int size = queue.GetOffset() + 4;
			Log.Print( "#######size = " + size );
			queue.Add( size );
		}
	}



	public static void log()
	{
	}
}
