/*
 * Once the main menu has started, checks every weapon each frame for a finished level-up or repair
 * timer. It applies the result and refreshes the weapon view and the main-menu wait image. A
 * finished level-up raises the weapon level, runs unlock and mission checks and saves. It may then
 * show a completion bar and record the weapon id in a fixed 100-slot list. Other code reads that
 * list through the count and first-id methods and clears ids with InitWeaponLevelUpID.
 */
using UnityEngine;

public class WeaponTimerHandler : MonoBehaviour {

	private PrefabManager.WEAPON[] mWeaponLevelUpIDList;

	void Start () {
		// The list has 100 slots, all NONE at the start, and NONE marks a free slot. Start must
		// run before any list method is called.
		mWeaponLevelUpIDList = new PrefabManager.WEAPON[100];
		for ( int i = 0 ; i < 100 ; i++ ) {
			mWeaponLevelUpIDList[i] = PrefabManager.WEAPON.NONE;
		}
	}

	/// <summary>
	/// Writes the id into the first free slot. If all 100 slots are taken, the id is dropped.
	/// </summary>
	public void SetWeaponLevelUpIDList( PrefabManager.WEAPON weapon_id ) {
		for ( int i = 0 ; i < 100 ; i++ ) {
			if ( mWeaponLevelUpIDList[i] == PrefabManager.WEAPON.NONE ) {
				mWeaponLevelUpIDList[i] = weapon_id;
				break;
			}
		}
	}

	/// <summary>
	/// Counts filled slots, not distinct ids, so a weapon added twice counts twice.
	/// </summary>
	public int GetWeaponLevelUpIDCount() {
		int count = 0;
		for ( int i = 0 ; i < 100 ; i++ ) {
			if ( mWeaponLevelUpIDList[i] != PrefabManager.WEAPON.NONE ) {
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Returns the filled slot with the lowest index, or NONE if the list is empty.
	/// </summary>
	public PrefabManager.WEAPON GetWeaponLevelUpID() {
		for ( int i = 0 ; i < 100 ; i++ ) {
			if ( mWeaponLevelUpIDList[i] != PrefabManager.WEAPON.NONE ) {
				return mWeaponLevelUpIDList[i];
			}
		}
		return PrefabManager.WEAPON.NONE;
	}
	/// <summary>
	/// Clears every slot that holds this id, so duplicates are removed together.
	/// </summary>
	public void InitWeaponLevelUpID(PrefabManager.WEAPON weapon_id) {
		for (int i = 0; i < 100; i++) {
			if (mWeaponLevelUpIDList[i] == weapon_id) {
				mWeaponLevelUpIDList[i] = PrefabManager.WEAPON.NONE;
			}
		}
	}

	void Update () {
		if ( !MainHandlerMgr.isMainMenuStarted() ) {
			return;
		}

		WeaponSaveData handler = GlobalData.getWeaponHandler();
		if ( handler == null ) {
			return;
		}

		int iWeaponCount = handler.getWeaponCount();
		for ( int i = 0 ; i < iWeaponCount ; i++ ) {
			WeaponDataUnit weapon_data = handler.getWeaponData(i);
			if ( weapon_data == null ) {
				continue;
			}

			// The level-up is checked first. Because of the else-if, a repair that finishes on the
			// same frame is handled on a later frame.
			if ( isLevelUpTimeFinish(weapon_data) ) {
				updateWeapon(weapon_data);
				updateMainMenu(weapon_data);
			}
			else if ( isRepairTimeFinish(weapon_data) ) {
				updateWeapon(weapon_data);
				updateMainMenu(weapon_data);
			}
		}
	}

	private void updateWeapon( WeaponDataUnit weapon_data ) {
		WeaponMgr mgr = GetComponentInChildren<WeaponMgr>();
		if ( mgr != null ) {
			mgr.updateWeapon();
		}
	}

	private void updateMainMenu( WeaponDataUnit weapon_data ) {
		MainMenuMgr script = GetComponentInChildren<MainMenuMgr>();
		if ( script != null ) {
			script.updateWeaponWaitImage();
		}
	}

	/// <summary>
	/// When the end time has passed, this applies the level-up as a side effect. An end time of 0
	/// or less means no level-up is running.
	/// </summary>
	public bool isLevelUpTimeFinish( WeaponDataUnit weapon_data ) {
		if ( weapon_data != null ) {
			long lEndTime = weapon_data.getLevelUpEndTime();
			if ( 0 < lEndTime ) {
				// The remaining time is end minus now. Only a negative result counts as finished,
				// so equal values wait for another check.
				long lRemainTicks = (lEndTime - Times.getNowTime());
				if ( lRemainTicks < 0 ) {
					levelupProc(weapon_data);
					return true;
				}
			}
		}
		return false;
	}

	public void levelupProc( WeaponDataUnit weapon_data ) {
		weapon_data.upgradeLevel();		// 업그레이드 수행
		// The end time is reset to 0 right after the upgrade, so later frames do not upgrade
		// again.
		weapon_data.setLevelUpEndTime(0);

		WeaponUnlockHandler unlock_handler = new WeaponUnlockHandler();
		if ( unlock_handler != null ) {
			unlock_handler.check();
			unlock_handler.release();
			unlock_handler = null;
		}

		// 미션처리(무기업그레이드 했을시)
		MissionSaveData handler = GlobalData.getMissionHandler();
		if ( handler != null ) {
			handler.addRecordCount(MissionDefine.MISSION_INDEX.MISSION_WEAPONUPGRADE_BUY_VALUE, 1, true);
			// The level is read after upgradeLevel, so this counts the upgrade that reaches level
			// 9.
			if ( weapon_data.getLevel() == 9 ) {
				handler.addRecordCount(MissionDefine.MISSION_INDEX.MISSION_WEAPONUPGRADE_LEVEL9_VALUE, 1, true);
			}
		}

		DataStoreHandler.save();

		makeWeaponLevelUpFinish( weapon_data.getID() , weapon_data.getLevel() );
	}
	public void makeWeaponLevelUpFinish( PrefabManager.WEAPON weapon_id , int weapon_level ) {
		// Completion feedback is skipped during the tutorial. The bar is also skipped while the
		// weapon page is open, but the id is still recorded.
		if ( GlobalData.getTutorialHandler().isTutorialEnd() ) {
			if ( !MainHandlerMgr.getInstance().isWeaponPage() ) {
				MissionCompleteBarManager.GetInstance().showLevelUpCompeleteBar(transform , weapon_id , weapon_level );
			}
			SetWeaponLevelUpIDList( weapon_id );
		}
	}

	/// <summary>
	/// Applies any finished repairs without refreshing the weapon view or the menu.
	/// </summary>
	public void checkRepairTimeFinish() {
		WeaponSaveData handler = GlobalData.getWeaponHandler();
		int iWeaponCount = handler.getWeaponCount();
		for ( int i = 0 ; i < iWeaponCount ; i++ ) {
			WeaponDataUnit weapon_data = handler.getWeaponData(i);
			isRepairTimeFinish(weapon_data);
		}
	}

	public bool isRepairTimeFinish( WeaponDataUnit weapon_data ) {
		if ( weapon_data != null ) {
			long lEndTime = weapon_data.getRepairEndTime();
			if ( 0 < lEndTime ) {
				long lRemainTicks = (lEndTime - Times.getNowTime());
				if ( lRemainTicks < 0 ) {
					repairProc(weapon_data);
					return true;
				}
			}
		}

		return false;
	}

	public void repairProc( WeaponDataUnit weapon_data ) {
		// Durability 1.0 is full, and an end time of 0 keeps the repair from finishing again.
		weapon_data.setDurability( 1.0f );		// 수리완료
		weapon_data.setRepairEndTime(0);

		// UI표시
		MissionCompleteBarManager.GetInstance().showRepairCompeleteBar( transform , weapon_data.getID() );


		DataStoreHandler.save();
	}
}
