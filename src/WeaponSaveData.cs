/*
 * Keeps the player's weapon records and turns them into versioned binary data and back through
 * SaveDataHandler and DataQueue. WeaponDataUnit holds one weapon's record and writes it as a
 * header followed by its fields. WeaponSaveData holds the list of records and writes a count
 * followed by each record, so load must read fields in exactly the order save writes them. Each
 * record carries an order index that is separate from its position in the list. moveLeft,
 * moveRight, moveEquip and moveUnequip change only that index, while the equipped-weapon queries
 * walk records in list position.
 */
using UnityEngine;
using System.Collections.Generic;
using static PrefabManager;

/// <summary>
/// The id, state, class level and level are held as CInt objects, which free releases and init
/// recreates. The other fields are plain values. iIndex is the record's order index, which is not
/// its position in WeaponSaveData's list.
/// </summary>
public class WeaponDataUnit : SaveBehavior
{
  /// <summary>
  /// This version is written into each record's header. Raising it needs a matching block in load,
  /// getSaveSize and save.
  /// </summary>
  private const int SAVE_VERSION = 2;
 
  private CInt iID = null;
  private string strName = null;
  private CInt iState = null;
  private CInt iClassLevel = null;
  private CInt iLevel = null;
  private bool bEquip = false;
  private int iIndex = 0;
  /// <summary>
  /// Show state is not part of the saved data, so it exists only in memory.
  /// </summary>
  private int iShowState = (int)WEAPON_SHOW_STATE.NONE;
  /// <summary>
  /// 1.0 marks full durability in init, load and WeaponSaveData.set. getBringWeaponCount leaves out
  /// weapons at 0 or below.
  /// </summary>
  private float fDurability = 0;
  /// <summary>
  /// A value of 0 means no timer is running. A nonzero value is compared with Times.getNowTime in
  /// isRepairing and isDoingLevelUp.
  /// </summary>
  private long lRepairEndTime = 0;
  private long lLevelUpEndTime = 0;
  
  private SaveDataHandler mSaveHandler = null;

  public WeaponDataUnit(int index, WEAPON weapon_id, string name, int state, int class_lv, int level, bool select, float durability, long repair_end_time, long levelup_end_time)
  {
    mSaveHandler = new SaveDataHandler();
    init(index, weapon_id, name, state, class_lv, level, select, durability, repair_end_time, levelup_end_time);
  }
  /// <summary>
  /// Fills the record by reading one saved record, header first, from the queue.
  /// </summary>
  public WeaponDataUnit(DataQueue queue)
  {
    mSaveHandler = new SaveDataHandler();
    load(queue);
  }
  /// <summary>
  /// Copies through src's getters, and init creates new CInt objects, so the copy shares no CInt
  /// with src.
  /// </summary>
  public WeaponDataUnit(WeaponDataUnit src)
  {
    mSaveHandler = new SaveDataHandler();
    copy(src);
  }

  public void release()
  {
    free();
  }
  /// <summary>
  /// Releases and clears the CInt fields and the name. Index, equip, show state, durability and
  /// both end times keep their values.
  /// </summary>
  public void free()
  {
    if (strName != null)
    {
      strName = null;
    }
    if (iID != null)
    {
      iID.release();
      iID = null;
    }
    if (iState != null)
    {
      iState.release();
      iState = null;
    }
    if (iClassLevel != null)
    {
      iClassLevel.release();
      iClassLevel = null;
    }
    if (iLevel != null)
    {
      iLevel.release();
      iLevel = null;
    }
  }
  /// <summary>
  /// free runs first so the previous CInts are released before new ones replace them.
  /// </summary>
  public void init(int index, WEAPON weapon_id, string name, int state, int class_lv, int level, bool equip, float durability, long repair_end_time, long levelup_end_time)
  {
    free();

    iIndex = index;

    iID = new CInt((int)weapon_id);
    strName = name;
    iState = new CInt(state);
    iClassLevel = new CInt(class_lv);
    iLevel = new CInt(level);
    bEquip = equip;
    // Show state always restarts at NONE, and there is no parameter to set it.
    iShowState = (int)WEAPON_SHOW_STATE.NONE;
    fDurability = durability;
    lRepairEndTime = repair_end_time;
    lLevelUpEndTime = levelup_end_time;
  }
  /// <summary>
  /// This reads iID and iState directly, so it needs a record that has not been freed.
  /// </summary>
  public void log()
  {
    Log.Print("iIndex = " + iIndex);
    Log.Print("iID = " + iID.get());
    Log.Print("strName = " + strName);
    Log.Print("iState = " + iState.get());
  }
 
  /// <summary>
  /// The default record has index -1, COLT1911 with no name, state NONE, class and level 0, no
  /// equip flag, full durability and no timers.
  /// </summary>
  public void init()
  {
    init(-1, WEAPON.COLT1911, null, (int)WEAPON_STATE.NONE, 0, 0, false, 1.0f, 0, 0);
  }
  public void copy(WeaponDataUnit src)
  {
    init(src.getIndex(), src.getID(), src.getName(), src.getState(), src.getClassLevel(), src.getLevel(), src.isEquip(), src.getDurability(), src.getRepairEndTime(), src.getLevelUpEndTime());
  }
  /// <summary>
  /// Fields are read in the same order save writes them. A version 1 record gets full durability and
  /// leaves both end times at their current values, because free does not reset those fields.
  /// </summary>
  public void load(DataQueue queue)
  {
    if (queue != null)
    {
      free();

      // loadHeader returns the stored version. Below version 1 no fields are read, and only the
      // durability default below applies.
      int version = mSaveHandler.loadHeader(queue);
      if (version >= 1)
      {
        iID = mSaveHandler.load(queue, iID);
        strName = mSaveHandler.load(queue, strName);
        iState = mSaveHandler.load(queue, iState);
        iClassLevel = mSaveHandler.load(queue, iClassLevel);
        iLevel = mSaveHandler.load(queue, iLevel);
        bEquip = mSaveHandler.load(queue, bEquip);
        iIndex = mSaveHandler.load(queue, iIndex);
      }
      
      if (version >= 2)
      {
        fDurability = mSaveHandler.load(queue, fDurability);
        lRepairEndTime = mSaveHandler.load(queue, lRepairEndTime);
        lLevelUpEndTime = mSaveHandler.load(queue, lLevelUpEndTime);
      }
      else
      {
        fDurability = 1.0f;
      }

      // This runs on every version path once the known fields are read, letting the handler set
      // the queue's offset.
      mSaveHandler.setOffset(queue);
    }
  }
  /// <summary>
  /// Mirrors save field for field. The size is the header plus each field, added under the same
  /// version tests as save.
  /// </summary>
  public int getSaveSize()
  {
    int version = SAVE_VERSION;

    mSaveHandler.setHeaderSize();

    if (version >= 1)
    {
      mSaveHandler.addSize(iID);
      mSaveHandler.addSize(strName);
      mSaveHandler.addSize(iState);
      mSaveHandler.addSize(iClassLevel);
      mSaveHandler.addSize(iLevel);
      mSaveHandler.addSize(bEquip);
      mSaveHandler.addSize(iIndex);
    }

    if (version >= 2)
    {
      mSaveHandler.addSize(fDurability);
      mSaveHandler.addSize(lRepairEndTime);
      mSaveHandler.addSize(lLevelUpEndTime);
    }

    return mSaveHandler.getSaveSize();
  }
  public void save(DataQueue queue)
  {
    if (queue != null)
    {
      int version = SAVE_VERSION;

      // The size is computed before any field is written because the header carries it.
      mSaveHandler.saveHeader(queue, getSaveSize(), version);

      if (version >= 1)
      {
        mSaveHandler.save(queue, iID);
        mSaveHandler.save(queue, strName);
        mSaveHandler.save(queue, iState);
        mSaveHandler.save(queue, iClassLevel);
        mSaveHandler.save(queue, iLevel);
        mSaveHandler.save(queue, bEquip);
        mSaveHandler.save(queue, iIndex);
      }

      if (version >= 2)
      {
        mSaveHandler.save(queue, fDurability);
        mSaveHandler.save(queue, lRepairEndTime);
        mSaveHandler.save(queue, lLevelUpEndTime);
      }
    }
  }

  /// <summary>
  /// Returns WEAPON.NONE once the record has been freed.
  /// </summary>
  public WEAPON getID()
  {
    if (iID != null)
    {
      return (WEAPON)iID.get();
    }

    return WEAPON.NONE;
  }
  public int getState()
  {
    if (iState != null)
    {
      return iState.get();
    }

    return (int)WEAPON_STATE.NONE;
  }
  /// <summary>
  /// compare returns 0 on equality. Any other result, or a freed record, gives false.
  /// </summary>
  public bool isState(int state)
  {
    if (iState != null)
    {
      if (iState.compare(state) != 0)
      {
        return false;
      }
      return true;
    }

    return false;
  }
  public string getName()
  {
    return strName;
  }
  public int getClassLevel()
  {
    if (iClassLevel != null)
    {
      return iClassLevel.get();
    }

    return 0;
  }
  public void setLevel(int level)
  {
    if (iLevel != null)
    {
      iLevel.set(level);
    }
  }
  public int getLevel()
  {
    if (iLevel != null)
    {
      return iLevel.get();
    }

    return 0;
  }

  public void setState(int state)
  {
    if (iState != null)
    {
      iState.set(state);
    }
  }
  /// <summary>
  /// The class rises by one only while compare against WeaponDefine.CLASS_MAX reports -1. At the
  /// cap the method returns false and leaves the class unchanged.
  /// </summary>
  public bool upgradeClass()
  {
    if (iClassLevel != null && iClassLevel.compare(WeaponDefine.CLASS_MAX) == -1)
    {
      iClassLevel.plus(1);
      return true;
    }

    return false;
  }
  /// <summary>
  /// Applies the same test as upgradeLevel without changing the level.
  /// </summary>
  public bool checkUpgradeLevel()
  {
    if (iLevel != null && iLevel.compare(WeaponDefine.MAX_LEVEL) == -1)
    {
      return true;
    }

    return false;
  }
  public bool upgradeLevel()
  {
    if (iLevel != null && iLevel.compare(WeaponDefine.MAX_LEVEL) == -1)
    {
      iLevel.plus(1);
      return true;
    }

    return false;
  }

  /// <summary>
  /// These stat getters look up WeaponDefine by id and current level. Unlike getLevel they read
  /// iLevel without a null check, so the record must not be freed.
  /// </summary>
  public int getDamage()
  {
    return WeaponDefine.getDamage(getID(), iLevel.get());
  }
  public int getMagazine()
  {
    return WeaponDefine.getMagazine(getID(), iLevel.get());
  }
  public int getFirerate()
  {
    return WeaponDefine.getFireRate(getID(), iLevel.get());
  }
  public int getReload()
  {
    return WeaponDefine.getReload(getID(), iLevel.get());
  }
  public float getCritical()
  {
    return WeaponDefine.getCritical(getID(), iLevel.get());
  }
  public float getPierce()
  {
    return WeaponDefine.getPierce(getID(), iLevel.get());
  }
  public float getAccuracyRate()
  {
    return WeaponDefine.getAccuracyRate(getID(), iLevel.get());
  }
  public float getMultishot()
  {
    return WeaponDefine.getMultishot(getID(), iLevel.get());
  }

  /// <summary>
  /// Equipping is silently refused unless the state is OWNER, but unequipping is always applied.
  /// iState must be set, since it is read whenever equip is true.
  /// </summary>
  public void setEquip(bool equip)
  {
    if (equip == true && iState.compare((int)WEAPON_STATE.OWNER) != 0)
    {
      return;
    }

    bEquip = equip;
  }
  public bool isEquip()
  {
    return bEquip;
  }
  public void setShowState(int state)
  {
    iShowState = state;
  }
  public int getShowState()
  {
    return iShowState;
  }
  public void setIndex(int index)
  {
    iIndex = index;
  }
  public int getIndex()
  {
    return iIndex;
  }
  public void setDurability(float percent)
  {
    fDurability = percent;
  }
  public float getDurability()
  {
    return fDurability;
  }
  public void setRepairEndTime(long end_time)
  {
    lRepairEndTime = end_time;
  }
  public long getRepairEndTime()
  {
    return lRepairEndTime;
  }
  public void setLevelUpEndTime(long end_time)
  {
    lLevelUpEndTime = end_time;
  }
  public long getLevelUpEndTime()
  {
    return lLevelUpEndTime;
  }
  /// <summary>
  /// An end time of 0 means no repair. Otherwise the repair is active while the end time is later
  /// than now, so an end time equal to now counts as finished.
  /// </summary>
  public bool isRepairing()
  {
    if (lRepairEndTime > 0 && lRepairEndTime > Times.getNowTime())
    {
      return true;
    }

    return false;
  }
  /// <summary>
  /// Applies the same rule as isRepairing to the level-up timer.
  /// </summary>
  public bool isDoingLevelUp()
  {
    if (lLevelUpEndTime > 0 && lLevelUpEndTime > Times.getNowTime())
    {
      return true;
    }

    return false;
  }
}

/// <summary>
/// Records are added in list position order. Each record's own index field holds its order index,
/// which the move methods rearrange without reordering the list.
/// </summary>
public class WeaponSaveData : SaveBehavior
{
  /// <summary>
  /// This is the version of the list container only. Each record writes its own version in its own
  /// header.
  /// </summary>
  private const int SAVE_VERSION = 1;

  /// <summary>
  /// The list is null until init or load runs. Most queries check for null and return a default.
  /// </summary>
  private List<WeaponDataUnit> mWeaponList = null;
  private SaveDataHandler mSaveHandler = null;

  public WeaponSaveData()
  {
    mSaveHandler = new SaveDataHandler();
  }

  public void release()
  {
    free();
  }
  public void free()
  {
    if (mWeaponList != null)
    {
      mWeaponList = null;
    }
  }
  /// <summary>
  /// Replaces any existing list with a new one and fills it with the default records through set.
  /// </summary>
  public void init()
  {
    free();

    mWeaponList = new List<WeaponDataUnit>();
    set();
  }
  /// <summary>
  /// Builds the starting list of 20 records. K_9 and COLT1911 start owned and equipped at
  /// order indices 0 and 1, and every other weapon is locked at index 2, 3, 4 and so on in default
  /// order. All start at class 100, level 1 and full durability.
  /// </summary>
  public void set()
  {
    WeaponDataUnit pWeapon = null;
    int weapon_num = 20;
    WEAPON weapon_id = WEAPON.COLT1911;
    int state = (int)WEAPON_STATE.NONE;
    bool equip = false;
    float durability = 1.0f;
    int level = WeaponDefine.MIN_LEVEL;
    int order_index = 0;
    int addon_num = 0;
    
    for (int i = 0; i < weapon_num; i++)
    {
      weapon_id = WeaponDefine.getWeaponIDByDefaultIndex(i);
      if (weapon_id == WEAPON.K_9 || weapon_id == WEAPON.COLT1911)
      {
        state = (int)WEAPON_STATE.OWNER;
        equip = true;
        if (weapon_id == WEAPON.K_9)
        {
          order_index = 0;
        }
        else if (weapon_id == WEAPON.COLT1911)
        {
          order_index = 1;
        }
      }
      else
      {
        state  = (int)WEAPON_STATE.LOCK;
        equip  = false;
        // addon_num counts the locked weapons seen so far. If K_9 were default index 0 and
        // COLT1911 default index 3, the weapons at default 1, 2 and 4 would get order 2, 3 and 4.
        order_index = 2 + addon_num;
        addon_num++;
      }

      pWeapon = new WeaponDataUnit(order_index, weapon_id, Weapon.GetWeaponName(weapon_id), state, WeaponDefine.CLASS_D, level, equip, durability, 0, 0);
      if (pWeapon != null)
      {
        // setWeaponData appends, so list position follows the default index while the order index
        // follows the scheme above.
        setWeaponData(pWeapon);
      }
    }
  }
  /// <summary>
  /// Reads an int count and then that many records. Each WeaponDataUnit constructor reads its own
  /// header and fields from the same queue.
  /// </summary>
  public void load(DataQueue queue)
  {
    if (queue != null)
    {
      free();

      int version = mSaveHandler.loadHeader(queue);
      if (version >= 1)
      {
        // The list is rebuilt only for version 1 or later. For an earlier version it stays null
        // after free.
        mWeaponList = new List<WeaponDataUnit>();

        int count = queue.GetInt();
        for (int i = 0; i < count; i++)
        {
          mWeaponList.Add(new WeaponDataUnit(queue));
        }
      }

      mSaveHandler.setOffset(queue);
    }
  }
  /// <summary>
  /// The size is the header, plus the count field, plus each record's full size as computed by that
  /// record's own handler.
  /// </summary>
  public int getSaveSize()
  {
    int version = SAVE_VERSION;

    mSaveHandler.setHeaderSize();

    if (version >= 1)
    {
      int count = getWeaponCount();
      mSaveHandler.addSize(count);
      for (int i = 0; i < count; i++)
      {
        // add takes the record's computed size as a number, while addSize(count) adds the size of
        // the count field itself.
        mSaveHandler.add(getWeaponData(i).getSaveSize());
      }
    }

    return mSaveHandler.getSaveSize();
  }
  public void save(DataQueue queue)
  {
    if (queue != null)
    {
      int version = SAVE_VERSION;

      getSaveSize();
      mSaveHandler.saveHeader(queue, getSaveSize(), version);

      if (version >= 1)
      {
        int count = getWeaponCount();
        // The count is written directly with queue.Add to match load's queue.GetInt. A null list
        // writes a count of 0.
        queue.Add(count);
        for (int i = 0; i < count; i++)
        {
          getWeaponData(i).save(queue);
        }
      }
    }
  }

  /// <summary>
  /// Returns the live list, not a copy, so changes made through it show up here.
  /// </summary>
  public List<WeaponDataUnit> getWeaponList()
  {
    return mWeaponList;
  }
  /// <summary>
  /// Appends the record, and does nothing while the list is null. No check is made for duplicate
  /// ids, and lookups by id return the first match.
  /// </summary>
  public void setWeaponData(WeaponDataUnit data)
  {
    if (mWeaponList != null)
    {
      mWeaponList.Add(data);
    }
  }
  /// <summary>
  /// Inserts at a list position and shifts later records along. It does not change any record's
  /// order index.
  /// </summary>
  public void setWeaponData(int index, WeaponDataUnit data)
  {
    if (mWeaponList != null)
    {
      mWeaponList.Insert(index, data);
    }
  }
  public int getWeaponCount()
  {
    if (mWeaponList != null)
    {
      return mWeaponList.Count;
    }

    return 0;
  }
  /// <summary>
  /// index is a list position. With a null list this returns COLT1911, not NONE.
  /// </summary>
  public WEAPON getWeaponID(int index)
  {
    if (mWeaponList != null)
    {
      return mWeaponList[index].getID();
    }

    return WEAPON.COLT1911;
  }
  public WeaponDataUnit getWeaponData(int index)
  {
    if (mWeaponList != null)
    {
      return mWeaponList[index];
    }

    return null;
  }
  /// <summary>
  /// Searches by order index, not list position, and returns null if no record has that index.
  /// </summary>
  public WeaponDataUnit getWeaponDataOrder(int index)
  {
    if (mWeaponList != null)
    {
      int count = getWeaponCount();
      for (int i = 0; i < count; i++)
      {
        WeaponDataUnit pData = mWeaponList[i];
        if (pData != null && pData.getIndex() == index)
        {
          return pData;
        }
      }
    }

    return null;
  }
  /// <summary>
  /// Swaps the order indices of the record at now_index and the one at now_index - 1, leaving list
  /// positions unchanged. Returns false at or below min_index or when either record is missing.
  /// Example: with now_index 3 and min_index 2, the records at 2 and 3 swap.
  /// </summary>
  public bool moveLeft(int now_index, int min_index)
  {
    if (now_index <= min_index)
    {
      return false;
    }

    if (mWeaponList != null)
    {
      int pCount = getWeaponCount();
      int pNow = -1;
      int pLeft = -1;
      
      for (int i = 0; i < pCount; i++)
      {
        WeaponDataUnit pData = mWeaponList[i];
        if (pData != null)
        {
          if (pData.getIndex() == now_index - 1)
          {
            pLeft = i;
            continue;
          }
          if (pData.getIndex() == now_index)
          {
            pNow = i;
            continue;
          }
        }
      }
      
      if (pNow != -1 && pLeft != -1)
      {
        mWeaponList[pNow].setIndex(now_index - 1);
        mWeaponList[pLeft].setIndex(now_index);
        return true;
      }
    }

    return false;
  }
  /// <summary>
  /// Works like moveLeft in the other direction: it swaps with now_index + 1 and stops at
  /// max_index.
  /// </summary>
  public bool moveRight(int now_index, int max_index)
  {
    if (now_index >= max_index)
    {
      return false;
    }
    
    if (mWeaponList != null)
    {
      int pCount = getWeaponCount();
      int pNow = -1;
      int pRight = -1;
      
      for (int i = 0; i < pCount; i++)
      {
        WeaponDataUnit pData = mWeaponList[i];
        if (pData != null)
        {
          if (pData.getIndex() == now_index)
          {
            pNow = i;
            continue;
          }
          if (pData.getIndex() == now_index + 1)
          {
            pRight = i;
            continue;
          }
        }
      }
      
      if (pNow != -1 && pRight != -1)
      {
        mWeaponList[pNow].setIndex(now_index + 1);
        mWeaponList[pRight].setIndex(now_index);
        return true;
      }
    }
    
    return false;
  }
  /// <summary>
  /// Steps the weapon left until it sits just after the highest equipped order index. Example: with
  /// equipped records at 0 and 1, pEnd is 1, and a weapon at 5 moves to 4, 3 and then 2. Call it
  /// before setting the weapon's equip flag. If the weapon is already the highest equipped one,
  /// pEnd is its own index and nothing moves. The weapon's id must be in the list.
  /// </summary>
  public void moveEquip(WEAPON weapon_id)
  {
    int pEnd = getMaxEquipIndex();

    WeaponDataUnit pData = null;
    do
    {
      pData = getWeaponDataByID(weapon_id);
    } while (moveLeft(pData.getIndex(), pEnd + 1));
  }
  /// <summary>
  /// Steps the weapon right until it reaches the last equipped slot, which is the equipped count
  /// minus one. Example: with three equipped at 0 to 2, a weapon at 0 moves to 1 and then 2. If the
  /// flag is cleared first, the count drops to two and the weapon stops at 1.
  /// </summary>
  public void moveUnequip(WEAPON weapon_id)
  {
    int pEnd = getEquipWeaponCount() - 1;

    WeaponDataUnit pData = null;
    do
    {
      pData = getWeaponDataByID(weapon_id);
    } while (moveRight(pData.getIndex(), pEnd));
  }
  /// <summary>
  /// Returns -1 when nothing is equipped, so moveEquip then moves a weapon down to order index 0.
  /// </summary>
  public int getMaxEquipIndex()
  {
    int max_index = -1;
    
    if (mWeaponList != null)
    {
      int pCount = getWeaponCount();
      for (int i = 0; i < pCount; i++)
      {
        WeaponDataUnit pData = mWeaponList[i];
        if (pData != null)
        {
          if (pData.isEquip() == true)
          {
            if (max_index < pData.getIndex())
            {
              max_index = pData.getIndex();
            }
          }
        }
      }
    }

    return max_index;
  }
  /// <summary>
  /// Returns -1 when the weapon is missing or not equipped.
  /// </summary>
  public int getEquipWeaponOrderIndexByID(WEAPON weapon_id)
  {
    if (mWeaponList != null)
    {
      int pCount = getWeaponCount();
      for (int i = 0; i < pCount; i++)
      {
        WeaponDataUnit pData = mWeaponList[i];
        if (pData.isEquip() == true && pData.getID() == weapon_id)
        {
          return pData.getIndex();
        }
      }
    }

    return -1;
  }
  public int getWeaponOrderIndexByID(WEAPON weapon_id)
  {
    if (mWeaponList != null)
    {
      int pCount = getWeaponCount();
      for (int i = 0; i < pCount; i++)
      {
        if (mWeaponList[i].getID() == weapon_id)
        {
          return mWeaponList[i].getIndex();
        }
      }
    }

    return -1;
  }
  public WEAPON getWeaponIDByOrderIndex(int index)
  {
    if (mWeaponList != null)
    {
      int pCount = getWeaponCount();
      for (int i = 0; i < pCount; i++)
      {
        if (mWeaponList[i].getIndex() == index)
        {
          return mWeaponList[i].getID();
        }
      }
    }

    return WEAPON.NONE;
  }
  /// <summary>
  /// Returns the first record with the id, or null. moveEquip and moveUnequip call getIndex on the
  /// result, so they need a match.
  /// </summary>
  public WeaponDataUnit getWeaponDataByID(WEAPON weapon_id)
  {
    if (mWeaponList != null)
    {
      int pCount = getWeaponCount();
      for (int i = 0; i < pCount; i++)
      {
        WeaponDataUnit pData = mWeaponList[i];
        if (pData != null && pData.getID() == weapon_id)
        {
          return pData;
        }
      }
    }

    return null;
  }
  /// <summary>
  /// Only the first record with the id is tried. Returns false if no record matches or it is
  /// already at MAX_LEVEL.
  /// </summary>
  public bool upgradeLevel(WEAPON weapon_id)
  {
    if (mWeaponList != null)
    {
      int pCount = getWeaponCount();
      for (int i = 0; i < pCount; i++)
      {
        WeaponDataUnit pData = mWeaponList[i];
        if (pData.getID() == weapon_id)
        {
          return pData.upgradeLevel();
        }
      }
    }

    return false;
  }
  public bool upgradeClass(WEAPON weapon_id)
  {
    if (mWeaponList != null)
    {
      int pCount = getWeaponCount();
      for (int i = 0; i < pCount; i++)
      {
        WeaponDataUnit pData = mWeaponList[i];
        if (pData.getID() == weapon_id)
        {
          return pData.upgradeClass();
        }
      }
    }

    return false;
  }
  public int getEquipWeaponCount()
  {
    int equip_count = 0;
    if (mWeaponList != null)
    {
      int pCount = getWeaponCount();
      for (int i = 0; i < pCount; i++)
      {
        if (mWeaponList[i].isEquip() == true)
        {
          equip_count += 1;
        }
      }
    }

    return equip_count;
  }
  public int getHaveWeaponCount()
  {
    int have_count = 0;
    if (mWeaponList != null)
    {
      int pCount = getWeaponCount();
      for (int i = 0; i < pCount; i++)
      {
        if (mWeaponList[i].getState() == (int)WEAPON_STATE.OWNER)
        {
          have_count += 1;
        }
      }
    }

    return have_count;
  }
  /// <summary>
  /// Counts equipped weapons that can be used now: not levelling up, not under repair, and with
  /// durability above 0. Example: three equipped, one still repairing and one at durability 0,
  /// gives 1.
  /// </summary>
  public int getBringWeaponCount()
  {
    int bring_count = 0;
    if (mWeaponList != null)
    {
      int pCount = getWeaponCount();
      for (int i = 0; i < pCount; i++)
      {
        WeaponDataUnit pData = mWeaponList[i];
        if (pData != null)
        {
          if (pData.isEquip() == true)
          {
            if (pData.isDoingLevelUp() == false && pData.isRepairing() == false
            && pData.getDurability() > 0)
            {
              bring_count += 1;
            }
          }
        }
      }
    }
    
    return bring_count;
  }
  /// <summary>
  /// index counts equipped records in list position order, not by order index. For example, index 1
  /// is the second equipped record found in the list.
  /// </summary>
  public WeaponDataUnit getEquipWeaponData(int index)
  {
    if (mWeaponList != null)
    {
      int pIndex = 0;

      int pCount = getWeaponCount();
      for (int i = 0; i < pCount; i++)
      {
        WeaponDataUnit pData = mWeaponList[i];
        if (pData.isEquip() == true)
        {
          if (pIndex == index)
          {
            return pData;
          }

          pIndex += 1;
        }
      }
    }

    return null;
  }
  public WEAPON getEquipWeaponID(int index)
  {
    if (getEquipWeaponData(index) != null)
    {
      return getEquipWeaponData(index).getID();
    }

    return WEAPON.NONE;
  }
  /// <summary>
  /// Gives the weapon's position among equipped records in list order. It returns 0 when the weapon
  /// is missing or not equipped, the same value as the first equipped weapon.
  /// </summary>
  public int getEquipWeaponIndex(WEAPON weapon_id)
  {
    if (mWeaponList != null)
    {
      int pIndex = 0;

      int pCount = getWeaponCount();
      for (int i = 0; i < pCount; i++)
      {
        WeaponDataUnit pData = mWeaponList[i];
        if (pData.isEquip() == true)
        {
          if (pData.getID() == weapon_id)
          {
            return pIndex;
          }

          pIndex += 1;
        }
      }
    }

    return 0;
  }
  /// <summary>
  /// Only OWNER records count, whether or not they are equipped.
  /// </summary>
  public bool hasWeaponType(WeaponData.WEAPON_TYPE type)
  {
    if (mWeaponList != null)
    {
      int pCount = getWeaponCount();
      for (int i = 0; i < pCount; i++)
      {
        WeaponDataUnit pData = mWeaponList[i];

        if (pData.getState() == (int)WEAPON_STATE.OWNER)
        {
          if (WeaponData.GetWeaponType(pData.getID()) == type)
          {
            return true;
          }
        }
      }
    }

    return false;
  }
  /// <summary>
  /// The type starts as NONE and takes the first equipped weapon's type. The result is that shared
  /// type, NONE when none are equipped, and NONE as soon as an equipped weapon has another type.
  /// </summary>
  public WeaponData.WEAPON_TYPE getGamePlayWeaponType()
  {
    // The loop runs up to the equipped count, so each i maps to one equipped record through
    // getEquipWeaponData.
    int pCount = getEquipWeaponCount();

    WeaponData.WEAPON_TYPE pType = WeaponData.WEAPON_TYPE.NONE;
    for (int i = 0; i < pCount; i++)
    {
      WeaponDataUnit pData = getEquipWeaponData(i);
      if (pData != null)
      {
        if (pType == WeaponData.WEAPON_TYPE.NONE)
        {
          pType = WeaponData.GetWeaponType(pData.getID());
        }
        else
        {
          if (pType != WeaponData.GetWeaponType(pData.getID()))
          {
            return WeaponData.WEAPON_TYPE.NONE;
          }
        }
      }
    }

    return pType;
  }

  /// <summary>
  /// index is a list position. This is true only for a record in UNLOCK state with show state OPEN,
  /// the pair that WeaponUnlockHandler.check sets together.
  /// </summary>
  public bool isUnlockWeapon(int index)
  {
    WeaponDataUnit pData = getWeaponData(index);
    if (pData != null && pData.getState() == (int)WEAPON_STATE.UNLOCK
    && pData.getShowState() == (int)WEAPON_SHOW_STATE.OPEN)
    {
      return true;
    }
    
    return false;
  }
  public bool hasUnlockWeapon()
  {
    int pCount = getWeaponCount();
    for (int i = 0; i < pCount; i++)
    {
      if (isUnlockWeapon(i) == true)
      {
        return true;
      }
    }

    return false;
  }
  /// <summary>
  /// Returns the first such record in list order, or null.
  /// </summary>
  public WeaponDataUnit getUnlockWeapon()
  {
    int pCount = getWeaponCount();
    for (int i = 0; i < pCount; i++)
    {
      WeaponDataUnit pData = getWeaponData(i);
      if (pData != null && pData.getState() == (int)WEAPON_STATE.UNLOCK
      && pData.getShowState() == (int)WEAPON_SHOW_STATE.OPEN)
      {
        return pData;
      }
    }
    
    return null;
  }

  /// <summary>
  /// Setting show state to NONE stops isUnlockWeapon and getUnlockWeapon from reporting this
  /// weapon, while its UNLOCK state stays.
  /// </summary>
  public void resetShowState(WEAPON weapon_id)
  {
    WeaponDataUnit pData = getWeaponDataByID(weapon_id);
    if (pData != null)
    {
      pData.setShowState((int)WEAPON_SHOW_STATE.NONE);
    }
  }

  public void log()
  {
  }

  /// <summary>
  /// Maps each weapon to the next in a fixed cycle that runs from COLT1911 through
  /// SAWED_OFF_SHOTGUN and on to M134, then back to COLT1911. Any id not listed falls through to
  /// the COLT1911 default. weapon must not be null.
  /// </summary>
  public WEAPON getClassUpConditionWeaponID(WeaponDataUnit weapon)
  {
    WEAPON pID = WEAPON.COLT1911;
    switch (weapon.getID())
    {
    case WEAPON.COLT1911:
      {
        pID = WEAPON.SAWED_OFF_SHOTGUN;
        break;
      }
    case WEAPON.SAWED_OFF_SHOTGUN:
      {
        pID = WEAPON.SCAR_L;
        break;
      }
    case WEAPON.SCAR_L:
      {
        pID = WEAPON.GLOCK18;
        break;
      }
    case WEAPON.GLOCK18:
      {
        pID = WEAPON.UZI;
        break;
      }
    case WEAPON.UZI:
      {
        pID = WEAPON.FAMAS_F1;
        break;
      }
    case WEAPON.FAMAS_F1:
      {
        pID = WEAPON.MP_5;
        break;
      }
    case WEAPON.MP_5:
      {
        pID = WEAPON.KSG_15;
        break;
      }
    case WEAPON.KSG_15:
      {
        pID = WEAPON.K_9;
        break;
      }
    case WEAPON.K_9:
      {
        pID = WEAPON.RPG_7;
        break;
      }
    case WEAPON.RPG_7:
      {
        pID = WEAPON.REVOLVER;
        break;
      }
    case WEAPON.REVOLVER:
      {
        pID = WEAPON.UMP45;
        break;
      }
    case WEAPON.UMP45:
      {
        pID = WEAPON.SPAS_12;
        break;
      }
    case WEAPON.SPAS_12:
      {
        pID = WEAPON.M16;
        break;
      }
    case WEAPON.M16:
      {
        pID = WEAPON.IZH_43;
        break;
      }
    case WEAPON.IZH_43:
      {
        pID = WEAPON.P90;
        break;
      }
    case WEAPON.P90:
      {
        pID = WEAPON.M4_SUPER_90;
        break;
      }
    case WEAPON.M4_SUPER_90:
      {
        pID = WEAPON.AK47;
        break;
      }
    case WEAPON.AK47:
      {
        pID = WEAPON.G36K;
        break;
      }
    case WEAPON.G36K:
      {
        pID = WEAPON.M134;
        break;
      }
    case WEAPON.M134:
      {
        pID = WEAPON.COLT1911;
        break;
      }
    }

    return pID;
  }
  /// <summary>
  /// The condition holds when the partner weapon from the cycle has a higher class, or the same
  /// class and MAX_LEVEL. Example: for a class 2 weapon, a partner at class 3 gives true, and a
  /// class 2 partner gives true only at MAX_LEVEL. A missing partner gives false.
  /// </summary>
  public bool isClassUpCondition(WeaponDataUnit weapon)
  {
    if (weapon != null)
    {
      WEAPON pID = getClassUpConditionWeaponID(weapon);
      WeaponDataUnit pData = getWeaponDataByID(pID);
      if (pData != null)
      {
        if (pData.getClassLevel() > weapon.getClassLevel()
          || (pData.getClassLevel() == weapon.getClassLevel()
          && pData.getLevel() == WeaponDefine.MAX_LEVEL))
        {
          return true;
        }
      }
    }

    return false;
  }
}
