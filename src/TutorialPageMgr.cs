/*
 * Runs the in-menu tutorials as a state machine that is polled every frame. Update calls
 * stepTutorial, and bTutorial acts as a gate: a step clears it while its talk or focus overlay is
 * shown and sets it again when the step is done, so steps don't stack. The main tutorial reads its
 * step number from the tutorial handler, advances it and saves through DataStoreHandler. The card,
 * survival and PvP types are one-shot talks, each guarded by its own done flag. setTutorialType
 * must be called, because the field's default value 0 matches no branch.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class TutorialPageMgr : MonoBehaviour {

	public enum TUTORIAL_TYPE
	{
		TUTORIAL = 1,
		CARD,          // 카드
		SURVIVAL,      // 서바이벌
		PVP,           // pvp
	}

	private TutorialHandler mTutorialHandler;

	/// <summary>
	/// False until Start runs, so no step fires before the handler is fetched.
	/// </summary>
	private bool bTutorial = false;
	private TUTORIAL_TYPE iTutorialType;

	// Use this for initialization
	void Start () {

		// If this returns null, stepTutorial stays inert for the life of the object.
		mTutorialHandler = GlobalData.getTutorialHandler();

		bTutorial = true;

	}

	public void setTutorialType(TUTORIAL_TYPE type)
	{
		iTutorialType = type;
	}
	
	// Update is called once per frame
	void Update () {

		// Because this runs every frame, a step whose button isn't in the scene yet simply retries
		// until GameObject.Find succeeds.
		stepTutorial();

	}

	public void stepTutorial()
	{
		if(bTutorial && mTutorialHandler != null)
		{
			if(iTutorialType == TUTORIAL_TYPE.TUTORIAL)
			{
				// 튜토리얼 종료 체크
				if(mTutorialHandler.isTutorialEnd())
					return;

				// Only the listed step numbers have a case. For any other value, such as 9, 14 or
				// 18, this method does nothing on that frame.
				int state = mTutorialHandler.getState();
				switch(state)
				{
				case 0:
					// Closing the gate here stops the intro talk from being created again on the
					// next frame. The talk's callback advances the state and reopens the gate.
					bTutorial = false;

					// The *00 placeholder in the first line is replaced with a fixed title before
					// display.
					String str1 = MenuString.loadText(22, 0).Replace("*00", "像素僵尸猎人");
					String str2 = MenuString.loadText(22, 1);

					GameObject introTalk = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.TALK)) as GameObject;
					// Overlays are children of this object, so they are destroyed along with it.
					introTalk.transform.SetParent(gameObject.transform);

					String[] talkText = {str1, str2};
					introTalk.GetComponent<Talk>().SetTalk(talkText, delegate(Talk talk) {

						mTutorialHandler.setNextState();
						DataStoreHandler.save();

						bTutorial = true;

					});

					break;

				case 1:
				case 11:
					GameObject stageObj = GameObject.Find("StageButton");
					// When the button is missing, break leaves bTutorial true, so the step is
					// tried again next frame.
					if(stageObj == null)
						break;

					bTutorial = false;

					GameObject stage_focus = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.FOCUS)) as GameObject;
					stage_focus.transform.SetParent(gameObject.transform);
					// The focus callback is empty, so the state advances and the click runs right
					// away; the focus is only a visual hint here.
					stage_focus.GetComponent<Focus>().SetTarget(stageObj.transform, 2f, delegate(Focus focus) {
					});

					mTutorialHandler.setNextState();
					DataStoreHandler.save();

					// Calls the stage button handler directly instead of waiting for the player's
					// tap.
					GameObject.Find("MainHandler").GetComponentInChildren<MainMenuMgr>().onStageButtonClick();

					// Later siblings draw on top in the UI, so moving this object last keeps its
					// overlays above the screen the click just opened.
					gameObject.transform.SetAsLastSibling();

					bTutorial = true;

					break;

				case 2:
				case 12:
					// Follows the same pattern as steps 1 and 11, but targets the start button and
					// calls the item screen's start handler.
					GameObject gamestartObj = GameObject.Find("StartButton");
					if(gamestartObj == null)
						break;

					bTutorial = false;

					GameObject gamestart_focus = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.FOCUS)) as GameObject;
					gamestart_focus.transform.SetParent(gameObject.transform);
					gamestart_focus.GetComponent<Focus>().SetTarget(gamestartObj.transform, 3f, delegate(Focus focus) {
					});

					mTutorialHandler.setNextState();
					DataStoreHandler.save();

					GameObject.Find("MainHandler").GetComponentInChildren<ItemMgr>().onGameStartButtonClick();

					gameObject.transform.SetAsLastSibling();

					bTutorial = true;

					break;

				case 3:
				case 13:
					StageTableViewController stageTableVewCont = GameObject.Find("MainHandler").GetComponentInChildren<StageTableViewController>();
					if(stageTableVewCont == null)
						break;

					// The scroll position is reset before the cell is searched for and focused.
					stageTableVewCont.initScrollPos();

					int index = 0;
					// Step 3 targets StageCell_0 and step 13 targets StageCell_1. The same index
					// is passed to startStageGame below.
					if(mTutorialHandler.getState() == 3)
						index = 0;
					else
						index = 1;
					
					GameObject listObj = GameObject.Find("StageCell_" + index);
					if(listObj == null)
						break;

					bTutorial = false;

					GameObject confirm_focus = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.FOCUS)) as GameObject;
					confirm_focus.transform.SetParent(gameObject.transform);
					// The focus points at the cell's OpenCell child rather than the whole cell.
					confirm_focus.GetComponent<Focus>().SetTarget(GameProcess.GetTransformInChildren(listObj, "OpenCell"), 3f, delegate(Focus focus) {
					});

					mTutorialHandler.setNextState();
					DataStoreHandler.save();

					bool bDiffer = false;
					// Starts a STAGE game at 0 with the chosen index; bDiffer is always false on
					// this path.
					GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>().startStageGame(GameDefine.GAMETYPE.STAGE, 0, index, bDiffer);

					gameObject.transform.SetAsLastSibling();

					bTutorial = true;

					break;

				case 4:
				case 5:
					bTutorial = false;

					// States 4 and 5 share this case, and each callback advances by one. The alert
					// therefore shows at 4, again at 5, and then leads on to 6.
					String alertStr = MenuString.loadText(22, 3);

					GameObject alertTalk = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.TALK)) as GameObject;
					alertTalk.transform.SetParent(gameObject.transform);

					String[] alertText = {alertStr};
					alertTalk.GetComponent<Talk>().SetTalk(alertText, delegate(Talk talk) {

						mTutorialHandler.setNextState();

						StageDataUnit data = GlobalData.getStageHandler().getStageData(0,1);
						// Stage data at (0,1) is reset with init(0, 0, 0, 0) only when it exists
						// and its state is nonzero.
						if( data != null && data.getState() != 0 ) {
							data.init(0, 0, 0, 0);
						}

						DataStoreHandler.save();

					bTutorial = true;

					});
					break;

				case 6:

					GameObject weaponObj = GameObject.Find("WeaponButton");
					if(weaponObj == null)
						break;

					bTutorial = false;

					GameObject weapon_focus = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.FOCUS)) as GameObject;
					weapon_focus.transform.SetParent(gameObject.transform);
					// Unlike steps 1 to 3, this step waits: the state advances and the weapon
					// screen opens only when the focus callback fires.
					weapon_focus.GetComponent<Focus>().SetTarget(weaponObj.transform, 2.5f, delegate(Focus focus) {

						mTutorialHandler.setNextState();
						DataStoreHandler.save();

						GameObject.Find("MainHandler").GetComponentInChildren<MainMenuMgr>().onWeaponButtonClick();

						gameObject.transform.SetAsLastSibling();

						bTutorial = true;

					});

					break;


				case 7:

					GameObject levelUpObj = GameObject.Find("LevelUpButton");
					if(levelUpObj == null)
						break;

					bTutorial = false;

					GameObject levelup_focus = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.FOCUS)) as GameObject;
					levelup_focus.transform.SetParent(gameObject.transform);
					levelup_focus.GetComponent<Focus>().SetTarget(levelUpObj.transform, 3f, delegate(Focus focus) {

						mTutorialHandler.setNextState();
						DataStoreHandler.save();

						// Once the focus completes, the level-up procedure runs directly.
						GameObject.Find("MainHandler").GetComponentInChildren<WeaponMgr>().levelupProc();

						gameObject.transform.SetAsLastSibling();

						bTutorial = true;

					});

					break;

				case 8:
					bTutorial = false;

					// Text 21 is a format string. Its placeholder gets K_9's level-1 level-up
					// time, converted to text by StaticTools.getTimeString.
					String levelUpStr = String.Format(MenuString.loadText(22, 21), StaticTools.getTimeString(WeaponDefine.getLevelUpTime(PrefabManager.WEAPON.K_9, 1)));
					String withDrawStr = MenuString.loadText(22, 22);

					GameObject levelupGetWeaponTalk = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.TALK)) as GameObject;
					levelupGetWeaponTalk.transform.SetParent(gameObject.transform);

					String[] levelupText = {levelUpStr, withDrawStr};
					levelupGetWeaponTalk.GetComponent<Talk>().SetTalk(levelupText, delegate(Talk talk) {

						mTutorialHandler.setNextState();
						// The reward weapon is always IZH_43. It is sent in a
						// TutorialRewardPacket, then the weapon list is refreshed and a type-3
						// popup carrying this weapon is queued.
						PrefabManager.WEAPON weaponID = PrefabManager.WEAPON.IZH_43;

						// 서버 처리 요청.
						new TutorialRewardPacket().send(weaponID);
						DataStoreHandler.save();

						WeaponMgr weaponMgr = MainHandlerMgr.getInstance().GetComponentInChildren<WeaponMgr>();
						weaponMgr.updateWeapon();

						PopupWindowData popup_data = new PopupWindowData(3);
						popup_data.iWeaponID = weaponID;
						PopupWindowHandler.getInstance().addWindow(popup_data);

						bTutorial = true;

					});

					break;

				case 10:
					bTutorial = false;

					String backStr = MenuString.loadText(22, 23);
					
					GameObject backObj = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.TALK)) as GameObject;
					backObj.transform.SetParent(gameObject.transform);

					String[] backText = {backStr};
					// The talk callback is empty, so the state advances and the back button
					// handler runs while the message is still showing.
					backObj.GetComponent<Talk>().SetTalk(backText, delegate(Talk talk) {});

					mTutorialHandler.setNextState();
					DataStoreHandler.save();

					// The gate reopens before onBackButtonClick, so the next frame can already run
					// step 11.
					bTutorial = true;

					GameObject.Find("MainHandler").GetComponentInChildren<WeaponMgr>().onBackButtonClick();

					gameObject.transform.SetAsLastSibling();

					break;

				case 15:
					bTutorial = false;

					String bossIntroStr1 = MenuString.loadText(22, 24);
					String bossIntroStr2 = MenuString.loadText(22, 25);
					String bossIntroStr3 = MenuString.loadText(22, 26);

					GameObject bossIntroTalk = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.TALK)) as GameObject;
					bossIntroTalk.transform.SetParent(gameObject.transform);

					String[] bossIntroText = {bossIntroStr1, bossIntroStr2, bossIntroStr3};
					bossIntroTalk.GetComponent<Talk>().SetTalk(bossIntroText, delegate(Talk talk) {

						mTutorialHandler.setNextState();
						DataStoreHandler.save();

						bTutorial = true;

					});

					break;

				case 16:
					GameObject bossObj = GameObject.Find("BossButton");
					if(bossObj == null)
						break;

					bTutorial = false;

					GameObject boss_focus = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.FOCUS)) as GameObject;
					boss_focus.transform.SetParent(gameObject.transform);
					boss_focus.GetComponent<Focus>().SetTarget(bossObj.transform, 2f, delegate(Focus focus) {

						mTutorialHandler.setNextState();
						DataStoreHandler.save();

						GameObject.Find("MainHandler").GetComponentInChildren<MainMenuMgr>().onBossButtonClick();

						gameObject.transform.SetAsLastSibling();

						bTutorial = true;

					});

					break;

				case 17:
					// Step 17 needs the boss window to be open and its YesButton present; if
					// either is missing, it retries next frame.
					if(GameObject.Find("MainHandler").GetComponentInChildren<BossWindowMgr>() == null)
						break;

					GameObject yesObj = GameObject.Find("YesButton");
					if(yesObj == null)
						break;

					bTutorial = false;

					GameObject yes_focus = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.FOCUS)) as GameObject;
					yes_focus.transform.SetParent(gameObject.transform);
					yes_focus.GetComponent<Focus>().SetTarget(yesObj.transform, 3f, delegate(Focus focus) {

						mTutorialHandler.setNextState();

						// Before saving and starting the boss game, 3 is added to each of the item
						// values keyed 4 and 5.
						GlobalData.getItemData().plusItemValue(4, 3);
						GlobalData.getItemData().plusItemValue(5, 3);

						DataStoreHandler.save();

						GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>().startStageGame(GameDefine.GAMETYPE.BOSS, 0, 0, false);

						gameObject.transform.SetAsLastSibling();

						bTutorial = true;

					});

					break;

				case 19:

					bTutorial = false;

					String multibookStr1;
					// Which first line is shown depends on whether the boss handler reports a boss
					// at the current time.
					if(!GlobalData.getBossHandler().isBoss(Times.getNowTime()))
						multibookStr1 = MenuString.loadText(22, 27);
					else
						multibookStr1 = MenuString.loadText(22, 28);
					String multibookStr2 = MenuString.loadText(22, 29);
					String multibookStr3 = MenuString.loadText(22, 10);

					GameObject multibookTutorialObj = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.TALK)) as GameObject;
					multibookTutorialObj.transform.SetParent(gameObject.transform);
					
					String[] multibookTutorialTextArr = {multibookStr1, multibookStr2, multibookStr3};
					multibookTutorialObj.GetComponent<Talk>().SetTalk(multibookTutorialTextArr, delegate(Talk talk) {

						mTutorialHandler.setNextState();
						DataStoreHandler.save();

						bTutorial = true;

						// 튜토리얼 종료 체크
						if(mTutorialHandler.isTutorialEnd())
						{
							// When the handler reports the end, the finish routine runs and this
							// object is destroyed together with its overlays, which ends the
							// polling.
							MainMenuPopupWindowScheduler.doFinishTutorial();

							Destroy(gameObject);
						}

					});

					break;
				}
			}
			else if(iTutorialType == TUTORIAL_TYPE.CARD)
			{
				// 튜튜리얼 종료 체크
				if(mTutorialHandler.getTutorialCard())
					return;
				
				// The gate closes so only one card talk is created. Its callback sets the card
				// flag, saves and destroys this object, so the talk never repeats.
				bTutorial = false;

				String card1Str = MenuString.loadText(22, 11);
				String card2Str = MenuString.loadText(22, 12);
				String card3Str = MenuString.loadText(22, 13);
				String card4Str = MenuString.loadText(22, 14);
				
				GameObject cardTalk = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.TALK)) as GameObject;
				cardTalk.transform.SetParent(gameObject.transform);
				
				String[] cardText = {card1Str, card2Str, card3Str, card4Str};
				cardTalk.GetComponent<Talk>().SetTalk(cardText, delegate(Talk talk) {

					mTutorialHandler.setTutorialCard(true);
					DataStoreHandler.save();
					
					bTutorial = true;

					Destroy(gameObject);

				});

			}
			else if(iTutorialType == TUTORIAL_TYPE.SURVIVAL)
			{
				// 튜튜리얼 종료 체크
				if(mTutorialHandler.getTutorialSurvival())
					return;

				// Uses the same one-shot flow as the card tutorial, but with the survival flag.
				bTutorial = false;

				String survival1Str = MenuString.loadText(22, 30);
				String survival2Str = MenuString.loadText(22, 31);
				
				GameObject survivalTalk = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.TALK)) as GameObject;
				survivalTalk.transform.SetParent(gameObject.transform);
				
				String[] survivalText = {survival1Str, survival2Str};
				survivalTalk.GetComponent<Talk>().SetTalk(survivalText, delegate(Talk talk) {

					mTutorialHandler.setTutorialSurvival(true);
					DataStoreHandler.save();
					
					bTutorial = true;

					Destroy(gameObject);

				});
			}
			else if(iTutorialType == TUTORIAL_TYPE.PVP)
			{
				// 튜튜리얼 종료 체크
				if(mTutorialHandler.getTutorialPvP())
					return;

				// Uses the same one-shot flow as the card tutorial, but with the PvP flag.
				bTutorial = false;

				String pvp1Str = MenuString.loadText(22, 32);
				String pvp2Str = MenuString.loadText(22, 33);
				
				GameObject pvpTalk = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.TALK)) as GameObject;
				pvpTalk.transform.SetParent(gameObject.transform);
				
				String[] pvpText = {pvp1Str, pvp2Str};
				pvpTalk.GetComponent<Talk>().SetTalk(pvpText, delegate(Talk talk) {

					mTutorialHandler.setTutorialPvP(true);
					DataStoreHandler.save();
					
					bTutorial = true;

					Destroy(gameObject);
					
				});
			}
		}
	}

}
