/*
 * A reward list popup for two sources. set builds one cell per reward from a template. For
 * missions it walks the daily, weekly and achievement groups and formats each reward text. For
 * attendance it lists the cards whose state is ATTENDANCE. The confirm click claims the rewards
 * for the stored type, runs both close callbacks and destroys the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardListWindowMgr : MonoBehaviour {
	public const int TYPE_MISSION		= 1;
	public const int TYPE_ATTANDANCE	= 2;
	/// <summary>
	/// An alias of TYPE_ATTANDANCE under a nested name; both equal 2.
	/// </summary>
	public static class TYPE { public const int ATTENDANCE = TYPE_ATTANDANCE; }

	public delegate void OnPopupWindowClose();
	public delegate void OnWindowClose();

	[SerializeField]
	private GameObject cellBase;

	/// <summary>
	/// The popup-close callback is set separately through SetPopupWindowClose. When a reward is
	/// claimed, both callbacks run, the popup one first.
	/// </summary>
	private OnPopupWindowClose mPopupCallback;
	private OnWindowClose mCallback;

	private int iWindowID;
	private int iType;

	public void set( int window_id , int type , OnWindowClose callback ) {
		// 설정
		iWindowID = window_id;
		iType = type;
		mCallback = callback;

		// Cells are parented under the Content child, which is found by name below this object.
		Transform content_base = MainHandlerMgr.GetTransformInChildren(gameObject , "Content" );

		Text YesButton = MainHandlerMgr.GetTransformInChildren( gameObject , "YesButton" ).Find("Text").GetComponent<Text>();
		TextHelper.SetText(YesButton, new Vector2(0, 10), new Vector2(200, 80), "确定", 60, "NanumGothic");

		Text Content = content_base.Find("CongratulationLabel").GetComponent<Text>();
		TextHelper.SetText(Content, new Vector2(0, 10), new Vector2(200, 120), "恭喜", 100, "NanumGothic");

		if ( type == TYPE_MISSION ) {
			// 미션보상
			MissionSaveData handler = GlobalData.getMissionHandler();
			if ( handler != null ) {
				int iMissionType= 0;
				bool bIsDaily	= true;
				bool isWeekly	= false;

				// i selects the mission group: 0 is daily, 1 weekly and 2 achievement. The daily
				// and weekly flags stay at true and false for all three groups.
				for ( int i = 0 ; i < 3 ; i++ ) {
					if (i == 0) {
						iMissionType = MissionDefine.MISSION_DAILY_MISSION_VALUE;
					}
					else if (i == 1) {
						iMissionType = MissionDefine.MISSION_WEEKLY_MISSION_VALUE;
					}
					else if (i == 2) {
						iMissionType = MissionDefine.MISSION_ACHIEVEMENT_VALUE;
					}

					int intMisionCount = handler.getCountByType(iMissionType , bIsDaily , isWeekly );
					for ( int j = 0  ; j < intMisionCount ; j++ ) {
						MissionDataUnit mission_data = handler.getMissionDataByIndex(iMissionType , bIsDaily , isWeekly , j);
						if ( mission_data != null ) {
							///////// 리스트 생성
							int iRewardType		= MissionDefine.getRewardType(mission_data.getID());
							int iRewardCount	= MissionDefine.getRewardCount( mission_data.getID() , mission_data.getIndex() );

							///반복보상 횟수 계산
							int iRewardRepeatCount	= 1;
							if (mission_data.getType() == MissionDefine.MISSION_TYPE_REPEAT_VALUE) {
								iRewardRepeatCount = mission_data.getRecordCount()/mission_data.getGoalCount();
							}
							// The placeholders *00, *01 and *02 get the mission text, the asset
							// type name and the comma-formatted total reward.
							string str_msg = MenuString.loadText( MenuString.FILE_KEY.MENUSTRING_MISSION_KEY , 0 ).Replace( "*00" , MenuString.getMissionText(mission_data.getID(), mission_data.getGoalCount()) ).Replace( "*01" , MenuString.getAssetTypeName(iRewardType) ).Replace( "*02" , StaticTools.getNumberCommaString(iRewardCount*iRewardRepeatCount) );

							// Each copy of the cellBase template is activated explicitly, so the
							// template itself can stay inactive.
							GameObject cell = Instantiate(cellBase, content_base);
							cell.SetActive(true);
							cell.GetComponent<RewardListCellMgr>().set( iRewardType , str_msg );
						}
					}
				}
			}
		}
		else if ( type == TYPE_ATTANDANCE ) {
			// 출석보상
			CardSaveData card_data = GlobalData.getCardData();
			int count = card_data.getCardCount();
			Log.Print("count = " + count);
			for ( int i = 0 ; i < count ; i++ ) {
				CardDataUnit unit = card_data.getCardDataByIndex(i);
				Log.Print("getCardID = " + unit.getCardID() + ", getState = " + unit.getState());
				// Only cards in the ATTENDANCE state produce a row, though the full card list is
				// scanned.
				if ( unit.getState() == CardState.CardState.ATTENDANCE ) {
					string str_msg = MenuString.loadText( MenuString.FILE_KEY.MENUSTRING_POPUPWINDOW_KEY , 43).Replace("*00", MenuString.getAssetTypeName(CardDefine.getRewardType(unit.getCardID()))).Replace("*01", CardDefine.getRewardCount(unit.getCardID(), unit.getClassLevel(), unit.getLevel()).ToString());
					Log.Print("str = " + str_msg);
					GameObject cell = Instantiate(cellBase, content_base);
					cell.SetActive(true);
					cell.GetComponent<RewardListCellMgr>().set(unit, str_msg);
				}
			}
		}
	}

	public void SetPopupWindowClose( OnPopupWindowClose callback ) {
		mPopupCallback = callback;
	}
	/// <summary>
	/// Any other type value does nothing, and the window stays open.
	/// </summary>
	public void onConfirmButtonClick() {
		if ( iType == TYPE_ATTANDANCE ) {
			recvAttandnaceReward();
		}
		else if ( iType == TYPE_MISSION ) {
			recvMissionReward();
		}
	}

	public void recvAttandnaceReward() {
		DataQueue sendQueue = new DataQueue(255);

		GetAttendanceRewardPacket packet = new GetAttendanceRewardPacket();
		packet.send( sendQueue );
		
		// A reply int of 1 refreshes the top menu. The callbacks and the destroy happen whatever
		// the reply is.
		if ( sendQueue.GetInt() == 1 ) {
			MainHandlerMgr.getInstance().updateTopMenu();
		}

		if ( mPopupCallback != null ) {
			mPopupCallback();
		}

		if ( mCallback != null ) {
			mCallback();
		}

		Destroy(this.gameObject);
	}

	private void recvMissionReward() {
		// 미션보상
		MissionSaveData handler = GlobalData.getMissionHandler();
		if ( handler != null ) {
			int iMissionType= 0;
			bool bIsDaily	= true;
			bool isWeekly	= false;

			int iRecvCount = 0;
			for ( int i = 0 ; i < 3 ; i++ ) {
				if (i == 0) {
					iMissionType = MissionDefine.MISSION_DAILY_MISSION_VALUE;
				}
				else if (i == 1) {
					iMissionType = MissionDefine.MISSION_WEEKLY_MISSION_VALUE;
				}
				else if (i == 2) {
					iMissionType = MissionDefine.MISSION_ACHIEVEMENT_VALUE;
				}

				int iMissionCount = handler.getCountByType(iMissionType , bIsDaily , isWeekly );
				for ( int j = 0  ; j < iMissionCount ; j++ ) {
					MissionDataUnit mission_data = handler.getMissionData( iMissionType , bIsDaily , isWeekly);
					if ( mission_data != null ) {
							int iType		= MissionDefine.getRewardType(mission_data.getID());
							int iRewardCount	= MissionDefine.getRewardCount( mission_data.getID() , mission_data.getIndex() );
							///반복보상 횟수 계산
							int iRewardRepeatCount	= 1;
							int iLeftRepeatCount = 0;
							// For repeat missions the remainder after the whole goal cycles is
							// kept. For example, 7 records with a goal of 3 pays 2 cycles and
							// leaves 1 record.
							if (mission_data.getType() == MissionDefine.MISSION_TYPE_REPEAT_VALUE) {
							iRewardRepeatCount = mission_data.getRecordCount()/mission_data.getGoalCount();
							iLeftRepeatCount = mission_data.getRecordCount()%mission_data.getGoalCount(); 
							}
							RewardSaveData.saveReward( iType , iRewardCount*iRewardRepeatCount );
							mission_data.setRecvState(true);
							// A repeat mission is set back to unreceived with its leftover record
							// count, so it can be completed again. setSumGoalCount is called in
							// between.
							if (mission_data.getType() == MissionDefine.MISSION_TYPE_REPEAT_VALUE) {
								mission_data.setRecordCount(iLeftRepeatCount);
								mission_data.setSumGoalCount();
								mission_data.setRecvState(false);
							}
							iRecvCount++;
					}
				}
			}

			// The save happens only if at least one reward was granted.
			if ( iRecvCount > 0 ) {
				DataStoreHandler.save();
			}
		}

		// The top menu is refreshed through the MainHandler object, found by name, even when there
		// is no mission data.
		GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>().updateTopMenu();
		if ( mPopupCallback != null ) {
			mPopupCallback();
		}

		if ( mCallback != null ) {
			mCallback();
		}

		Destroy(this.gameObject);
	}
}
