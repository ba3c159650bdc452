/*
 * Runs the startup sequence as a state machine that advances once per step call. It signs in when
 * the sign-in file allows it, loads saved data, applies daily and per-launch bookkeeping, saves,
 * then registers store products and reports TITLE_FINISH to the listener. Each state's work runs
 * once, guarded by iStateFrame, and setState clears that guard for the next state. Loading waits
 * for onLoadResult, saving for onSaveResult and sign-in for its callback before moving on.
 * sendFunction reports a completed purchase to the server and, on success, shows a popup and
 * refreshes the top menu.
 */
using UnityEngine;

public class TitleHandler : DataSaveListener, DataLoadListener
{
	public static bool	SIGNIN_FAIL	= false;
	static bool bInAppInit = false;

	private const int STATE_CONNECT_SERVER	= 2;
	private const int STATE_SIGNIN_GOOGLE	= 3;
	private const int STATE_LOAD_SAVEDATA	= 4;
	private const int STATE_CHECK_GIFT		= 5;
	private const int STATE_GET_RANKINGS	= 6;
	private const int STATE_CHECK_SAVEDATA	= 7;
	private const int STATE_SAVE_SAVEDATA	= 8;
	private const int STATE_END				= 9;

	public const int TITLE_FINISH	= 3;
	public const int TITLE_DAYOVER	= 4;
	public const int TITLE_ERROR	= 5;
	public const int TITLE_LOAD		= 6;

	private const int SHOP_SPECIAL	= 3;
	private const int SHOP_DIAMOND	= 1;

	/// <summary>
	/// iState is the current state. iStateFrame is 0 until that state's one-time work has started
	/// and 1 afterwards, so later frames in a waiting state do nothing.
	/// </summary>
	int iState	 = 0;
	int iStateFrame= 0;
	TitleHandlerListener mTitleHandlerListener;

	public TitleHandler(TitleHandlerListener listener) {
		mTitleHandlerListener = listener;
		setState (STATE_CONNECT_SERVER);
	}

	public void setState(int state) {
		iState = state;
		iStateFrame = 0;
	}

	public void step()
	{
		Log.Print("TitleHandler : iState = " + iState);
		switch (iState)
		{
		case STATE_CONNECT_SERVER:
			if (iStateFrame == 0) {
				// setState resets the guard straight away, so the next step call runs the sign-in
				// state.
				iStateFrame = 1;
				setState(STATE_SIGNIN_GOOGLE);
			}
			break;
		case STATE_SIGNIN_GOOGLE:
			if (iStateFrame == 0)
			{
				iStateFrame = 1;
				Log.Print ("STATE_SIGNIN_GOOGLE : 1");
				// Without a stored sign-in, loading starts at once.
				if (LoginSaveFileHandler.isSignIn ()) {
					Log.Print ("STATE_SIGNIN_GOOGLE : 2");
					SocialMgr.SignIn (
						(bool success)=> {
							Log.Print ("STATE_SIGNIN_GOOGLE : success = " + success);
							if (success == false) {
								// A failed sign-in records 0 through saveSignInFile. Loading goes
								// ahead either way.
								LoginSaveFileHandler.saveSignInFile (0);
							}
							setState (STATE_LOAD_SAVEDATA);
						}
					);
				} else {
					setState (STATE_LOAD_SAVEDATA);
				}
			}
			break;
		case STATE_LOAD_SAVEDATA:
			if (iStateFrame == 0) {
				iStateFrame = 1;
				// Passes itself as the listener, so the machine stays in this state until
				// onLoadResult arrives.
				DataStoreHandler.load (this);
			}
			break;
		case STATE_CHECK_GIFT:
			if (iStateFrame == 0) 
			{
				iStateFrame = 1;
				// Does no work of its own and moves straight to the save-data check.
				setState(STATE_CHECK_SAVEDATA);
			}
			break;
		case STATE_GET_RANKINGS:
			if (iStateFrame == 0) 
			{
				iStateFrame = 1;
				setState(STATE_CHECK_SAVEDATA);
			}
			break;
		case STATE_CHECK_SAVEDATA:
			if (iStateFrame == 0) 
			{
				iStateFrame = 1;
				checkSaveData();
			}
			break;
		case STATE_SAVE_SAVEDATA:
			if (iStateFrame == 0) 
			{
				iStateFrame = 1;
				// Waits here until onSaveResult moves the machine to the end state.
				DataStoreHandler.save (this);
			}
			break;
		case STATE_END:
			if (iStateFrame == 0) {
				iStateFrame = 1;
				// Store products are registered only after the save, just before the finish is
				// reported.
				initInApp ();
				if (mTitleHandlerListener != null) {
					mTitleHandlerListener.onTitleHandler (TITLE_FINISH);
				}
			}
			break;
		}
	}

	public void initInApp() {
		// The purchase callback turns a product id into a shop type and index. The membership id
		// gives SHOP_SPECIAL with index 0, and each diamond id gives SHOP_DIAMOND with an index
		// from 1 to 6 in list order, so "pzh_diamond_1200" gives index 3.
		InApp.Init(
			new string[]{"pzh_membership_15", "pzh_diamond_200", "pzh_diamond_550", "pzh_diamond_1200", "pzh_diamond_3600", "pzh_diamond_6800", "pzh_diamond_15000"},
			null,
			null,
			(string productId, InApp.RESULT result)=>{
				if (result == InApp.RESULT.SUCCESS) {
					int shop_type = 0;
					int shop_index = 0;

					if (productId.Equals ("pzh_membership_15")) {
						shop_type = SHOP_SPECIAL;
						shop_index = 0;
					} else {
						shop_type = SHOP_DIAMOND;
						if (productId.Equals ("pzh_diamond_200")) {
							shop_index = 1;
						} else if (productId.Equals ("pzh_diamond_550")) {
							shop_index = 2;
						} else if (productId.Equals ("pzh_diamond_1200")) {
							shop_index = 3;
						} else if (productId.Equals ("pzh_diamond_3600")) {
							shop_index = 4;
						} else if (productId.Equals ("pzh_diamond_6800")) {
							shop_index = 5;
						} else if (productId.Equals ("pzh_diamond_15000")) {
							shop_index = 6;
						}
					}
					// A shop_type of 0 means no mapping was made, so nothing is sent.
					if (shop_type != 0) {
						sendFunction (shop_type, shop_index);
					}
				}
			}
		);
	}

	public void sendFunction(int shop_type, int shop_index) {
		DataQueue dq = new DataQueue(125);
		BuyShopItemPacket packet = new BuyShopItemPacket();
		if(shop_type == SHOP_SPECIAL) {
			packet.send(21, shop_index, true, dq);
		} else if(shop_type == SHOP_DIAMOND) {
			packet.send(2, shop_index, true, dq);
		}
		// The result is read from dq right after send returns. Only 1 counts as success; any other
		// value is just logged.
		int nResult = dq.GetInt();
		Log.Print("result = " + nResult);
		if (nResult == 1) {
			PopupWindowData popupData = new PopupWindowData(10);
			PopupWindowHandler.getInstance().addWindow(popupData, 
				(GameObject window)=>{
					// The popup text puts the name from getIAppName on the first line and the
					// loaded menu text on the second.
					string name = getIAppName(shop_type, shop_index);
					string text = string.Format("{0}\n{1}", name, MenuString.loadText(6, 14));
					window.GetComponent<TimerWindowMgr>().set(0, text);
				}
			);

			// Refreshes the top menu after a successful purchase.
			MainHandlerMgr.getInstance ().updateTopMenu ();
		}
	}

	/// <summary>
	/// Builds the label for the purchase popup. SHOP_SPECIAL gives the same label for any index,
	/// and any other combination, such as SHOP_DIAMOND with index 0, gives null.
	/// </summary>
	public static string getIAppName(int shop_type, int shop_index) {
		if(shop_type == SHOP_SPECIAL) {
			return "SPECIAL 15 ";
		} else if(shop_type == SHOP_DIAMOND) {
			if(shop_index == 1)
				return "DIAMOND 200";
			else if(shop_index == 2)
				return "DIAMOND 550";
			else if(shop_index == 3)
				return "DIAMOND 1200";
			else if(shop_index == 4)
				return "DIAMOND 3600";
			else if(shop_index == 5)
				return "DIAMOND 6800";
			else if(shop_index == 6)
				return "DIAMOND 15000";
		}
		return null;
	}

	private void checkSaveData()
	{
		EventAlarmHandler eventAlarmHandler	= new EventAlarmHandler();

		int		iDiffDay	= 0;
		
		// If no connect time is stored (0 or less), the gap counts as one day, so a first launch
		// also gets the daily resets.
		if(GlobalData.getConnectTime() > 0)
			iDiffDay = StaticTimes.getDifferenceOfDate(GlobalData.getConnectTime(), Times.getNowTime());
		else
			iDiffDay = 1;

		Log.Print2("*******************");
		Log.Print2("diff_day = " + iDiffDay + ",  " + GlobalData.getConnectTime() + ", " + Times.getNowTime());
		// Stored right after the gap is computed, so the next launch measures its gap from now.
		GlobalData.setConnectTime(Times.getNowTime());

		// The daily block runs only when at least one day has passed; a relaunch on the same day
		// skips to the per-launch resets below.
		if(iDiffDay >= 1)
		{
			GlobalData.getCardData().checkAttendance();
			GlobalData.getMissionHandler().resetDailyMission();

			GlobalData.addAttendanceCount();
			// A gap of exactly one day extends the streak, and any longer gap resets it. For a gap
			// of 3, the total attendance count still goes up but the streak resets.
			if(iDiffDay == 1)
				GlobalData.addContinueAttendanceCount();
			else if(iDiffDay > 1)
				GlobalData.resetContinueAttendanceCount();

			GlobalData.getMailData().add(
				20,
				5,
				26,
				StaticTimes.ONE_DAY_TIME * 2
			);		
			GlobalData.setBonusPlayCount (10);

			// Daily membership mail needs a set expiry that is still in the future and fewer than
			// 15 deliveries so far. Each delivery adds 1 to the receive count, and coin mail is
			// added only when the daily coin amount is above 0.
			if (GlobalData.getMembershipExpiredDate() != 0 &&
				GlobalData.getMembershipExpiredDate() > Times.getNowTime () && 
				GlobalData.getMembershipReceiveCount() < 15) {
				int type = GlobalData.getMembershipIndex ();
				GlobalData.getMailData ().add (2, ChargeData.getSpecialDiamondDaily (type), 1, StaticTimes.ONE_DAY_TIME * 2);					 
				GlobalData.getMailData ().add (20, ChargeData.getSpecialAutoPlayDaily (type), 1, StaticTimes.ONE_DAY_TIME * 2);					 
				if(ChargeData.getSpecialCoinDaily(type) > 0) {
					GlobalData.getMailData ().add (3, ChargeData.getSpecialCoinDaily (type), 1, StaticTimes.ONE_DAY_TIME * 2);					 
				}
				GlobalData.getMailData ().add (11, ChargeData.getSpecialGrenadeDaily (type), 1, StaticTimes.ONE_DAY_TIME * 2);					 
				GlobalData.getMailData ().add (16, ChargeData.getSpecialMagazineDaily (type), 1, StaticTimes.ONE_DAY_TIME * 2);					 
				GlobalData.getMailData ().add (14, ChargeData.getSpecialExpUpDaily (type), 1, StaticTimes.ONE_DAY_TIME * 2);					 
				GlobalData.addMembershipReceiveCount (1);
			}

			// Clears the membership once the remaining time divided by ONE_DAY_TIME is 0 or less,
			// or the receive count reaches 15. For example, when the delivery above is the 15th,
			// the count becomes 15 and both values reset in the same run.
			if (GlobalData.getMembershipExpiredDate () > 0 || GlobalData.getMembershipReceiveCount () > 0) {
				if ((GlobalData.getMembershipExpiredDate () - Times.getNowTime ()) / (StaticTimes.ONE_DAY_TIME) <= 0 || GlobalData.getMembershipReceiveCount () >= 15) {
					GlobalData.setMembershipExpiredDate (0);
					GlobalData.setMembershipReceiveCount (0);
				}
			}

			// 출석체크시작시간이 0보다 작과 같으면 
	        if (GlobalData.getAttendanceStartTime() <= 0) {
	        	// 출석체크 시작시간에 현재시간 기입
				GlobalData.setAttendanceStartTime(Times.getNowTime());
			}
	       // 출석일수 가 7보다 크거나 같으면 
	        if (GlobalData.getAttendanceDays () >= 7) {
	        	// 출석한달 완료카운트 에 1을 더함
	        	GlobalData.addAttendanceFinishCount (1);
	        	// 출석일수를 -1
	        	GlobalData.setAttendanceDays (-1);
	        }
	        // 출석일수가 0이면 
	        if (GlobalData.getAttendanceDays () == 0) {
	        	// 출석체크 달력 갱신
	        	GlobalData.setAttendanceUpdate (true);
	        }
			// A day count of 0 marks the calendar for refresh, grants the reward and becomes 1. A
			// count of 6 grants the reward and becomes 7, which the check for 7 or more handles on
			// the next new day.
			if (GlobalData.getAttendanceDays () >= 0 && GlobalData.getAttendanceDays () < 7) {
				Log.Print("%%%%%%%%%%%%%%%%%%%%%%");
				// 오늘 보상을 받을수 있게 설정
				GlobalData.setRecvLoginReward (true);
				// 출석일수에 1을 더하기	
				GlobalData.addAttendaceDays (1);
			}
			// Daily play counts are zeroed only on a new day, while the once-per-launch counts
			// below are zeroed on every pass.
			GlobalData.setDailyPlayCount(GameDefine.GAMETYPE.STAGE, 0);
			GlobalData.setDailyPlayCount(GameDefine.GAMETYPE.SURVIVAL, 0);

			// 초대갯수 설정
			GlobalData.initFacebookInviteCount();
			// 공유갯수 설정
			GlobalData.initFacebookShareCount();
			
			eventAlarmHandler.resetRecvState();
			GlobalData.setDoubleBonus(0);
		}

		// Runs on every pass, whether or not a day has passed.
		GlobalData.setOncePlayCount(GameDefine.GAMETYPE.STAGE, 0);
		GlobalData.setOncePlayCount(GameDefine.GAMETYPE.SURVIVAL, 0);
		GlobalData.setAppPlayDate(Times.getNowTime());
		
		eventAlarmHandler.checkEventAlarmReward();
		
		float fLevelPoint 	= GlobalData.getLevelPoint();
		LevelUpHandler super_LevelUpHandler = new LevelUpHandler();
		// Card boxes are checked against the level derived from the current level point.
		super_LevelUpHandler.checkCardBox(LevelPoint.getLevel(fLevelPoint));
		
		// Saves the updated data, then waits for onSaveResult.
		setState(STATE_SAVE_SAVEDATA);
	}
	
	/// <summary>
	/// The result value is not inspected, so the flow continues whatever it is.
	/// </summary>
	public void onLoadResult(int result) {		
		setState(STATE_CHECK_GIFT);
	}
	
	public void onSaveResult(int result) {		
		// The save result is likewise ignored, and the handler goes on to its end state.
		setState(STATE_END);
	}
}
