/*
 * Decides when locked weapons unlock. getTotalCount gives each weapon's target, and getCount reads
 * its progress from player-wide data such as level points, weapon levels, cards, stage areas,
 * survival points and attendance days. check compares the two for every locked weapon and, when
 * the progress reaches the target, sets the weapon to UNLOCK with an OPEN show state. It works on
 * the weapon list that GlobalData returns when the handler is constructed.
 */
using UnityEngine;
using static PrefabManager;

public class WeaponUnlockHandler
{
  /// <summary>
  /// The list is taken from GlobalData in the constructor. release clears it, after which getCount
  /// and check cannot be used.
  /// </summary>
  private WeaponSaveData mWeaponHandler = null;

  public WeaponUnlockHandler()
  {
    mWeaponHandler = GlobalData.getWeaponHandler();
  }
  
  public void release()
  {
    mWeaponHandler = null;
  }

  /// <summary>
  /// Returns the target for each weapon, or 0 for a weapon with no entry. check ignores a target of
  /// 0, so such a weapon never unlocks here.
  /// </summary>
  public long getTotalCount(WEAPON weapon_id)
  {
    switch (weapon_id)
    {
    case WEAPON.IZH_43:
      return 3;
    case WEAPON.GLOCK18:
      return 7;
    case WEAPON.UZI:
      return 15;
    case WEAPON.M4_SUPER_90:
      return 50;
    case WEAPON.M134:
      return 65;
    case WEAPON.REVOLVER:
      return 5;
    case WEAPON.M16:
      return 10;
    case WEAPON.RPG_7:
      return 15;
    case WEAPON.MP_5:
      return 30;
    case WEAPON.P90:
      return 10;
    case WEAPON.G36K:
      return 7;
    case WEAPON.SPAS_12:
      return 15;
    case WEAPON.SAWED_OFF_SHOTGUN:
      return 30;
    case WEAPON.SCAR_L:
      return 40000;
    case WEAPON.UMP45:
      return 70000;
    case WEAPON.AK47:
      return 150000;
    case WEAPON.KSG_15:
      return 2;
    case WEAPON.FAMAS_F1:
      return 6;
    }

    return 0;
  }
  public long getCount(WEAPON weapon_id)
  {
    WeaponDataUnit pWeapon = mWeaponHandler.getWeaponDataByID(weapon_id);
    // Progress is reported only for a weapon that exists and is still LOCK. Otherwise the result
    // is 0.
    if (pWeapon == null || pWeapon.getState() != (int)WEAPON_STATE.LOCK)
    {
      return 0;
    }
    
    int c = 0;
    int n = 0;
    switch (weapon_id)
    {
    case WEAPON.M134:
    case WEAPON.M4_SUPER_90:
    case WEAPON.UZI:
    case WEAPON.IZH_43:
    case WEAPON.GLOCK18:
      return LevelPoint.getLevel(GlobalData.getLevelPoint());
    case WEAPON.M16:
    case WEAPON.RPG_7:
    case WEAPON.REVOLVER:
      {
        n = 0;
        c = mWeaponHandler.getWeaponCount();
        for (int i = 0; i < c; i++)
        {
          WeaponDataUnit pData = mWeaponHandler.getWeaponData(i);
          if (pData != null)
          {
            // Counts records in any state whose level is exactly 9.
            if (pData.getLevel() == 9)
            {
              n += 1;
            }
          }
        }
        return n;
      }
    case WEAPON.P90:
    case WEAPON.MP_5:
    case WEAPON.G36K:
      {
        CardSaveData pCardData = GlobalData.getCardData();
        c = pCardData.getCardCount();
        // MP_5 counts every card. P90 counts cards at class 2 or above, and G36K cards at class 3
        // or above.
        if (weapon_id == WEAPON.MP_5)
        {
          return c;
        }

        n = 0;
        for (int i = 0; i < c; i++)
        {
          CardDataUnit pData = pCardData.getCardDataByIndex(i);
          if ((weapon_id == WEAPON.P90 && pData.getClassLevel() >= 2)
            || (weapon_id == WEAPON.G36K && pData.getClassLevel() >= 3))
          {
            n += 1;
          }
        }
        return n;
      }
    case WEAPON.SAWED_OFF_SHOTGUN:
    case WEAPON.SPAS_12:
      // Adds one to the last open area index, so an index of 2 gives progress 3.
      return GlobalData.getStageHandler().getLastOpenAreaIndex() + 1;
    case WEAPON.AK47:
    case WEAPON.SCAR_L:
    case WEAPON.UMP45:
      return GlobalData.getGamePlayData().getMaxSurvivalPoint();
    case WEAPON.FAMAS_F1:
    case WEAPON.KSG_15:
      return GlobalData.getAttendanceDays();
    }

    return 0;
  }

  /// <summary>
  /// Returns 1 if at least one weapon unlocked in this pass, else 0. KSG_15 and FAMAS_F1 are
  /// skipped here even though both have a target and a progress value. Progress must be above 0, so
  /// nothing unlocks on zero progress. Example: UZI has target 15, so a player level of 15 unlocks
  /// it.
  /// </summary>
  public int check()
  {
    int pRes = 0;
    long pCount = 0;
    long pTotalCount = 0;

    int pWeaponCount = mWeaponHandler.getWeaponCount();
    for (int i = 0; i < pWeaponCount; i++)
    {
      WeaponDataUnit pWeapon = mWeaponHandler.getWeaponData(i);
      if (pWeapon != null && pWeapon.getState() == (int)WEAPON_STATE.LOCK
        && pWeapon.getID() != WEAPON.KSG_15 && pWeapon.getID() != WEAPON.FAMAS_F1)
      {
        pCount = getCount(pWeapon.getID());
        pTotalCount = getTotalCount(pWeapon.getID());
        if (pCount > 0 && pTotalCount > 0 && pCount >= pTotalCount)
        {
          pWeapon.setState((int)WEAPON_STATE.UNLOCK);
          pWeapon.setShowState((int)WEAPON_SHOW_STATE.OPEN);

          pRes = 1;
        }
      }
    }

    return pRes;
  }
}
