/*
 * Keeps the player's missions and achievements as a list of MissionDataUnit entries, builds a
 * default table in init, and writes or reads that list as one versioned SaveDataHandler block on a
 * DataQueue. Progress comes in through addRecordCount or setRecordCount, which update every
 * eligible entry with the given id. When an entry completes, they show a completion bar under the
 * transform set by SetMissionCompleteParent, add 1 to id 22 for finished achievements, and send
 * ids 26 to 28 to SocialMgr. The remaining methods count or find entries by type, completion and
 * received state, and setIDBySort orders incomplete entries of one type by progress percent. init
 * must run before getSaveSize or save, since both read mMissionList.Count.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionSaveData : SaveBehavior
{

    /// <summary>
    /// Version written into the block header; load only reads the list when the stored version is
    /// at least 1.
    /// </summary>
    private const int SAVE_VERSION = 1;

    /// <summary>
    /// All entries in list order; ids 23 to 28 appear once per tier, so single-result lookups by id
    /// alone return the first entry with that id.
    /// </summary>
    private List<MissionDataUnit> mMissionList;
    private SaveDataHandler mSaveHandler;
    /// <summary>
    /// Parent transform handed to the completion bar; stays null until SetMissionCompleteParent is
    /// called.
    /// </summary>
    private Transform MissionCompleteParent;

    public MissionSaveData()
    {
        mSaveHandler = new SaveDataHandler();
    }

    /// <summary>
    /// Replaces any existing list with the default table. For each id, the fifth argument equals
    /// the goal that checkMissionList sets for that id. For ids 23 to 28, the rising fifth
    /// arguments match the thresholds tested in unlockAcheivement.
    /// </summary>
    public void init()
    {
        mMissionList = new List<MissionDataUnit>();
        if (mMissionList != null)
        {
            mMissionList.Add(new MissionDataUnit(1, 1, 0, 0, 10, false)); // 플레이미션 플레이시작
            mMissionList.Add(new MissionDataUnit(1, 2, 0, 0, 10, false)); // 이벤트 열기 미션
            mMissionList.Add(new MissionDataUnit(1, 3, 0, 0, 3, false)); // 새로운차 구매
            mMissionList.Add(new MissionDataUnit(1, 4, 0, 0, 3, false)); // 차고에서 업그레이드
            mMissionList.Add(new MissionDataUnit(1, 5, 0, 0, 3, false)); //상점 차 구매
            mMissionList.Add(new MissionDataUnit(1, 6, 0, 0, 2, false)); //Vip 차 구매
            mMissionList.Add(new MissionDataUnit(2, 7, 0, 0, 1, false)); // Gt500 1등으로 클
            mMissionList.Add(new MissionDataUnit(2, 8, 0, 0, 5, false)); // couffin 5번 차고 획득
            mMissionList.Add(new MissionDataUnit(2, 9, 0, 0, 5, false)); // 겨울차 데이터 획득
            mMissionList.Add(new MissionDataUnit(2, 10, 0, 0, 200, false)); //비행모드로 장애물 파괴
            mMissionList.Add(new MissionDataUnit(2, 11, 0, 0, 200, false)); //올클해치 파괴
            mMissionList.Add(new MissionDataUnit(2, 12, 0, 0, 200, false)); //돼지 파괴
            mMissionList.Add(new MissionDataUnit(2, 13, 0, 0, 200, false)); // 마트릭스 파괴
            mMissionList.Add(new MissionDataUnit(2, 14, 0, 0, 200, false)); // x맨 파괴
            mMissionList.Add(new MissionDataUnit(2, 15, 0, 0, 200, false)); // 비행기 파괴
            mMissionList.Add(new MissionDataUnit(2, 16, 0, 0, 200, false));  // 베어 파괴
            mMissionList.Add(new MissionDataUnit(2, 17, 0, 0, 150, false));  //배파괴
            mMissionList.Add(new MissionDataUnit(2, 19, 0, 0, 20, false));  //리미티드 노드 오 인생
            mMissionList.Add(new MissionDataUnit(2, 20, 0, 0, 20, false)); //리미티드 노트오 인생 복제
            mMissionList.Add(new MissionDataUnit(2, 21, 0, 0, 5, false));  // 방망이로만 파괴
            mMissionList.Add(new MissionDataUnit(2, 22, 0, 0, 5, false));  // 방망이 체인지

            // Tiered entries share one id and differ in the third argument and a rising goal;
            // addRecordCount gives the same amount to every tier it still accepts, and
            // getMissionDataByID(id, index) reaches a single tier.
            mMissionList.Add(new MissionDataUnit(3, 23, 0, 0, 100, false)); // 총누적 코인
            mMissionList.Add(new MissionDataUnit(3, 23, 1, 0, 500, false));
            mMissionList.Add(new MissionDataUnit(3, 23, 2, 0, 5000, false));
            mMissionList.Add(new MissionDataUnit(3, 23, 3, 0, 50000, false));
            mMissionList.Add(new MissionDataUnit(3, 23, 4, 0, 100000, false));
            mMissionList.Add(new MissionDataUnit(3, 23, 5, 0, 500000, false));
            mMissionList.Add(new MissionDataUnit(3, 23, 6, 0, 1000000, false));

            mMissionList.Add(new MissionDataUnit(3, 24, 0, 0, 100, false)); // 총 누적 골드
            mMissionList.Add(new MissionDataUnit(3, 24, 1, 0, 500, false));
            mMissionList.Add(new MissionDataUnit(3, 24, 2, 0, 5000, false));
            mMissionList.Add(new MissionDataUnit(3, 24, 3, 0, 50000, false));
            mMissionList.Add(new MissionDataUnit(3, 24, 4, 0, 100000, false));
            mMissionList.Add(new MissionDataUnit(3, 24, 5, 0, 500000, false));
            mMissionList.Add(new MissionDataUnit(3, 24, 6, 0, 1000000, false));

            mMissionList.Add(new MissionDataUnit(3, 25, 0, 0, 10, false)); // 총누적 코인갯수미션
            mMissionList.Add(new MissionDataUnit(3, 25, 1, 0, 20, false));
            mMissionList.Add(new MissionDataUnit(3, 25, 2, 0, 30, false));
            mMissionList.Add(new MissionDataUnit(3, 25, 3, 0, 50, false));
            mMissionList.Add(new MissionDataUnit(3, 25, 4, 0, 100, false));
            mMissionList.Add(new MissionDataUnit(3, 25, 5, 0, 200, false));
            mMissionList.Add(new MissionDataUnit(3, 25, 6, 0, 300, false));
            mMissionList.Add(new MissionDataUnit(3, 25, 7, 0, 400, false));
            mMissionList.Add(new MissionDataUnit(3, 25, 8, 0, 500, false));
            mMissionList.Add(new MissionDataUnit(3, 25, 9, 0, 1000, false));

            mMissionList.Add(new MissionDataUnit(3, 26, 0, 0, 5, false)); // 인게임최초프레스미션
            mMissionList.Add(new MissionDataUnit(3, 26, 1, 0, 10, false));
            mMissionList.Add(new MissionDataUnit(3, 26, 2, 0, 15, false));
            mMissionList.Add(new MissionDataUnit(3, 26, 3, 0, 20, false));

            mMissionList.Add(new MissionDataUnit(3, 27, 0, 0, 5, false)); // 메뉴클릭뮈션
            mMissionList.Add(new MissionDataUnit(3, 27, 1, 0, 10, false));
            mMissionList.Add(new MissionDataUnit(3, 27, 2, 0, 15, false));
            mMissionList.Add(new MissionDataUnit(3, 27, 3, 0, 20, false));
            mMissionList.Add(new MissionDataUnit(3, 27, 4, 0, 25, false));
            mMissionList.Add(new MissionDataUnit(3, 27, 5, 0, 30, false));
            mMissionList.Add(new MissionDataUnit(3, 27, 6, 0, 35, false));
            mMissionList.Add(new MissionDataUnit(3, 27, 7, 0, 40, false));
            mMissionList.Add(new MissionDataUnit(3, 27, 8, 0, 45, false));
            mMissionList.Add(new MissionDataUnit(3, 27, 9, 0, 50, false));

            mMissionList.Add(new MissionDataUnit(3, 28, 0, 0, 1, false)); // 이벤트플레이미션
            mMissionList.Add(new MissionDataUnit(3, 28, 1, 0, 3, false));
            mMissionList.Add(new MissionDataUnit(3, 28, 2, 0, 5, false));
            mMissionList.Add(new MissionDataUnit(3, 28, 3, 0, 10, false));
            mMissionList.Add(new MissionDataUnit(3, 28, 4, 0, 15, false));
            mMissionList.Add(new MissionDataUnit(3, 28, 5, 0, 20, false));

            // Id 29 is appended last; checkMissionList(29) in load appends the same entry to saved
            // lists that lack it.
            mMissionList.Add(new MissionDataUnit(2, 29, 0, 0, 10, false)); // 콤보줍기


        }
    }

    /// <summary>
    /// Number of entries, or 0 while the list is null; every loop below uses it as its bound.
    /// </summary>
    public int getMissionCount()
    {
        if (mMissionList != null)
        {
            return mMissionList.Count;
        }

        return 0;
    }

    /// <summary>
    /// Resets the goal of the first entry with mission_id to the value init uses, so a loaded save
    /// takes the goals in this code. Ids without a case, such as 3 or 29, keep their saved goal.
    /// When no entry has the id, the loop runs to the end and iSize equals iCount; only for id 29
    /// does that lead to an append.
    /// </summary>
    public void checkMissionList(int mission_id)
    {
        if (mMissionList != null)
        {
            // Declared outside the loop so its final value shows whether a match was found.
            int iSize = 0;
            int iCount = getMissionCount();
            for (iSize = 0; iSize < iCount; ++iSize)
            {
                MissionDataUnit data = (MissionDataUnit)mMissionList[iSize];
                if (data.getID() == mission_id)
                {
                    switch (mission_id)
                    {
                        case 1:
                            data.setGoalCount(10);
                            break;
                        case 2:
                            data.setGoalCount(10);
                            break;
                    
                        case 11:
                            data.setGoalCount(200);   //올클해치 파괴
                            break;
                        case 12:
                            data.setGoalCount(200);  //돼지 파괴
                            break;
                        case 13:
                            data.setGoalCount(200);   // 마트릭스 파괴
                            break;
                        case 14:
                            data.setGoalCount(200);   // x맨 파괴
                            break;
                        case 15:
                            data.setGoalCount(200);  // 비행기 파괴
                            break;
                        case 16:
                            data.setGoalCount(200);  // 베어 파괴
                            break;
                        case 17:
                            data.setGoalCount(150);   //배파괴
                            break;
                        case 21:
                            data.setGoalCount(5);  // 방망이로만 파괴
                            break;
                        case 8:
                            data.setGoalCount(5);  // couffin 차고 획득
                            break;
                        case 9:
                            data.setGoalCount(5);    // 겨울차 데이터 획득
                            break;
                        case 10:
                            data.setGoalCount(200);  // 비행모드로 장애물 파괴
                            break;
                        case 19:
                            data.setGoalCount(20);  //리미티드 노드 오 인생
                            break;
                        case 20:
                            data.setGoalCount(20);  //리미티드 노트오 인생 복제
                            break;

                        case 22:
                            data.setGoalCount(5);  // 방망이 체인지
                            break;


                    }

                    // Stops at the first match, leaving iSize below iCount so the append below is
                    // skipped.
                    break;
                }
            }
            if (iSize == iCount)
            {
                if (mission_id == 29)
                {
                    mMissionList.Add(new MissionDataUnit(2, 29, 0, 0, 10, false));
                }
            }
        }
    }
    /// <summary>
    /// Reads the header, and for version 1 or later replaces the list with a count followed by that
    /// many units, in the order save writes them. For a lower version, the list keeps whatever init
    /// or an earlier load left. If that is null, the checkMissionList calls below do nothing.
    /// </summary>
    public void load(DataQueue queue)
    {
        if (queue != null)
        {
            // The version stored in the header decides whether the list is read.
            int iLoadVersion = mSaveHandler.loadHeader(queue);
            if (iLoadVersion >= 1)
            {
                mMissionList = new List<MissionDataUnit>();
                // Entry count, written first by save.
                int iSize = queue.GetInt();
                for (int i = 0; i < iSize; ++i)
                {
                    // Each unit reads its own fields from the queue.
                    mMissionList.Add(new MissionDataUnit(queue));
                }
            }
            
            // Runs after the list is read, so saved goals for these ids are reset to init's values
            // and id 29 is added if absent. Each call touches a different id, so their order does
            // not change the result.
            checkMissionList(29);
            checkMissionList(11);    //올클해치 파괴
            checkMissionList(12);   //돼지 파괴
            checkMissionList(13);   // 마트릭스 파괴
            checkMissionList(14);   // x맨 파괴
            checkMissionList(15);  // 비행기 파괴
            checkMissionList(16);  // 베어 파괴
            checkMissionList(17);   //배파괴
            checkMissionList(21);  // 방망이로만 파괴
            checkMissionList(8);  // couffin 차고 획득
            checkMissionList(9);   // 겨울차 데이터 획득
            checkMissionList(10);  // 비행모드로 장애물 파괴
            checkMissionList(19);  //리미티드 노드 오 인생
            checkMissionList(20);  //리미티드 노트오 인생 복제
            checkMissionList(22);  // 방망이 체인지
            checkMissionList(1); //플레이미션 플레이시작
            checkMissionList(2);  // 이벤트 열기 미션

            // Called once this block's reads are done, as OptionDataUnit.load also does.
            mSaveHandler.setOffset(queue);
        }
    }

    /// <summary>
    /// Sums the header size, the int count and each unit's own size, following save field by field.
    /// save calls this to put the total in the header, so the two must change together.
    /// </summary>
    public int getSaveSize()
    {
        int iSaveVersion = SAVE_VERSION;
        mSaveHandler.setHeaderSize();
        if (iSaveVersion >= 1)
        {
            // The count is sized before the units, matching the order in which they are written.
            int iSize = mMissionList.Count;
            mSaveHandler.addSize(iSize);
            for (int i = 0; i < iSize; ++i)
            {
                MissionDataUnit data = (MissionDataUnit)mMissionList[i];
                mSaveHandler.add(data.getSaveSize());
            }
        }

        return mSaveHandler.getSaveSize();
    }

    /// <summary>
    /// Writes the header, then the count, then each unit; load reads them back in this same order.
    /// </summary>
    public void save(DataQueue queue)
    {
        if (queue != null)
        {
            int iSaveVersion = SAVE_VERSION;
            // getSaveSize runs here so the header carries the size of the whole block before any
            // field is written.
            mSaveHandler.saveHeader(queue, getSaveSize(), iSaveVersion);
            if (iSaveVersion >= 1)
            {
                int iSize = mMissionList.Count;
                mSaveHandler.save(queue, iSize);
                for (int i = 0; i < iSize; ++i)
                {
                    MissionDataUnit data = (MissionDataUnit)mMissionList[i];
                    data.save(queue);
                }
            }
        }
    }

    /// <summary>
    /// Sums getCountByType over the three known types; entries of any other type value are not
    /// counted.
    /// </summary>
    public int getCount(bool complete, bool recv)
    {
        return getCountByType(MissionDataUnit.TYPE_DAILY, complete, recv) + getCountByType(MissionDataUnit.TYPE_MISSION, complete, recv) + getCountByType(MissionDataUnit.TYPE_ACHIEVEMENT, complete, recv);
    }

    /// <summary>
    /// Complete entries whose received state is false, across the three known types.
    /// </summary>
    public int getCompleteCount()
    {
        return getCount(true, false);
    }

    /// <summary>
    /// Same as getCount but leaves out achievements.
    /// </summary>
    public int getMissionCount(bool complete, bool recv)
    {
        return getCountByType(MissionDataUnit.TYPE_DAILY, complete, recv) + getCountByType(MissionDataUnit.TYPE_MISSION, complete, recv);
    }

    public int getAchievementCount(bool complete, bool recv)
    {
        return getCountByType(MissionDataUnit.TYPE_ACHIEVEMENT, complete, recv);
    }

    /// <summary>
    /// Counts entries of the given type whose completion equals complete. For complete entries the
    /// received state must also equal recv_state; for incomplete ones it is ignored. For example,
    /// an incomplete entry is counted by both (type, false, true) and (type, false, false).
    /// </summary>
    public int getCountByType(int type, bool complete, bool recv_state)
    {
        int iCount = 0;

        if (mMissionList != null)
        {
            int iSize = getMissionCount();
            for (int i = 0; i < iSize; ++i)
            {
                MissionDataUnit data = (MissionDataUnit)mMissionList[i];
                if (data != null)
                {
                    if (data.getType() == type)
                    {
                        if (data.isComplete() == complete)
                        {
                            if ((complete && data.getRecvState() == recv_state) || (!complete))
                            {
                                ++iCount;
                            }
                        }
                    }
                }
            }
        }

        return iCount;
    }
    /// <summary>
    /// Record count of the first entry with this id, so for tiered ids 23 to 28 the earliest tier
    /// in list order; 0 when nothing matches or the list is null.
    /// </summary>
    public int getRecordCount(int id)
    {
        if (mMissionList != null)
        {
            int iSize = getMissionCount();
            for (int i = 0; i < iSize; ++i)
            {
                MissionDataUnit data = (MissionDataUnit)mMissionList[i];
                if (data != null)
                {
                    if (data.getID() == id)
                    {
                        return data.getRecordCount();
                    }
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Stored for later showMissionCompleteBar calls.
    /// </summary>
    public void SetMissionCompleteParent(Transform parent)
    {
        MissionCompleteParent = parent;
    }

    /// <summary>
    /// Adds count to every entry with this id that still accepts progress: TYPE_MISSION entries
    /// always do, and other types only while incomplete. The loop does not stop at the first match,
    /// so adding 150 to id 23 reaches each of its incomplete tiers, for example the ones with goals
    /// 100 and 500. The menu argument is only passed on to the nested call for id 22.
    /// </summary>
    public void addRecordCount(int id, int count, bool menu)
    {
        if (mMissionList != null)
        {
            int iSize = getMissionCount();
            for (int i = 0; i < iSize; ++i)
            {
                MissionDataUnit data = (MissionDataUnit)mMissionList[i];
                if (data != null)
                {
                    if (data.getID() == id)
                    {
                        bool isComplete = data.isComplete();
                        int type = data.getType();
                        if ((type != MissionDataUnit.TYPE_MISSION && !isComplete) || type == MissionDataUnit.TYPE_MISSION)
                        {
                            data.addRecordCount(count);

                            // Both completion checks must pass before anything reacts, and
                            // setSumGoalCount is applied to the unit before the bar is shown.
                            if (data.isComplete())
                            {
                                if (data.isSumGoalCountComplete())
                                {
                                    data.setSumGoalCount();

                                    MissionCompleteBarManager.GetInstance().showMissionCompleteBar(MissionCompleteParent, data.getID(), data.getGoalCount());

                                    if (data.getType() == MissionDataUnit.TYPE_ACHIEVEMENT)
                                    {
                                        // Each finished achievement adds 1 to id 22 through a
                                        // nested call, which walks the list again and can itself
                                        // complete that entry and show a bar.
                                        addRecordCount(22, 1, menu);

                                        // Ids 26 to 28 push their records to SocialMgr right away;
                                        // within this class, ids 23 to 25 reach unlockAcheivement
                                        // only through setGameResultAcheivement.
                                        if (data.getID() == 27 || data.getID() == 26 || data.getID() == 28)
                                        {
                                            setMenuAcheivement();
                                        }
                                    }
                                }
                            }                           
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Like addRecordCount but sets an absolute value, and only when count is above the current
    /// record, so records never go down here. For example, a record of 30 ignores 25 and 30 but
    /// takes 31. The eligibility rule and the completion steps are the same as in addRecordCount.
    /// </summary>
    public void setRecordCount(int id, int count, bool menu)
    {
        if (mMissionList != null)
        {
            int iSize = getMissionCount();
            for (int i = 0; i < iSize; ++i)
            {
                MissionDataUnit data = (MissionDataUnit)mMissionList[i];
                if (data != null)
                {
                    if (data.getID() == id)
                    {
                        bool isComplete = data.isComplete();
                        int type = data.getType();
                        if ((type != MissionDataUnit.TYPE_MISSION && !isComplete) || type == MissionDataUnit.TYPE_MISSION)
                        {
                            if (count > data.getRecordCount())
                            {
                                data.setRecordCount(count);
                                if (data.isComplete())
                                {
                                    if (data.isSumGoalCountComplete())
                                    {
                                        data.setSumGoalCount();

                                        MissionCompleteBarManager.GetInstance().showMissionCompleteBar(MissionCompleteParent, data.getID(), data.getGoalCount());

                                        if (data.getType() == MissionDataUnit.TYPE_ACHIEVEMENT)
                                        {

                                            addRecordCount(22, 1, menu);

                                            if (data.getID() == 27 || data.getID() == 26 || data.getID() == 28)
                                            {
                                                setMenuAcheivement();
                                            }
                                        }
                                    }
                               }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// For ids 23 to 25, every entry at or past its goal reports its record to unlockAcheivement.
    /// Because these ids have several tiers, one id can trigger several calls with the same count,
    /// and each call sends the same unlocks again.
    /// </summary>
    public void setGameResultAcheivement()
    {
        if (mMissionList != null)
        {
            int iSize = getMissionCount();
            for (int i = 0; i < iSize; ++i)
            {
                MissionDataUnit data = (MissionDataUnit)mMissionList[i];
                if (data != null)
                {
                    if (data.getID() == 23 || data.getID() == 24 || data.getID() == 25)
                    {
                        if (data.getRecordCount() >= data.getGoalCount())
                        {
                            unlockAcheivement(data.getID(), data.getRecordCount());
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same check as setGameResultAcheivement for ids 26 to 28; addRecordCount and setRecordCount
    /// call it when one of those achievements completes.
    /// </summary>
    public void setMenuAcheivement()
    {
        if (mMissionList != null)
        {
            int iSize = getMissionCount();
            for (int i = 0; i < iSize; ++i)
            {
                MissionDataUnit data = (MissionDataUnit)mMissionList[i];
                if (data != null)
                {
                    if (data.getID() == 27 || data.getID() == 26 || data.getID() == 28)
                    {
                        if (data.getRecordCount() >= data.getGoalCount())
                        {
                            unlockAcheivement(data.getID(), data.getRecordCount());
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unlocks every threshold of this id that count has reached and reveals the next one. The
    /// checks are separate ifs rather than else-if, so all lower tiers are sent too. For id 23 and
    /// count 5000, the 100, 500 and 5000 achievements are unlocked and 500, 5000 and 50000 are
    /// revealed. The top threshold of each id only unlocks, and ids other than 23 to 28 do nothing.
    /// </summary>
    public void unlockAcheivement(int id, int count)
    {
        if (id == 27) // 메뉴클릭
        {
            if (count >= 5)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_27_5");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_27_10");
            }

            if (count >= 10)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_27_10");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_27_15");
            }
            if (count >= 15)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_27_15");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_27_20");
            }
            if (count >= 20)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_27_20");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_27_25");
            }
            if (count >= 25)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_27_25");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_27_30");
            }
            if (count >= 30)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_27_30");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_27_35");
            }
            if (count >= 35)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_27_35");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_27_40");
            }
            if (count >= 40)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_27_40");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_27_45");
            }
            if (count >= 45)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_27_45");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_27_50");
            }
            if (count >= 50)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_27_50");
            }
        }
        else if (id == 24) // 눈뭉치
        {
            if (count >= 100)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_24_100");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_24_500");
            }

            if (count >= 500)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_24_500");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_24_5000");
            }
            if (count >= 5000)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_24_5000");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_24_50000");
            }
            if (count >= 50000)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_24_50000");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_24_100000");
            }
            if (count >= 100000)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_24_100000");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_24_500000");
            }
            if (count >= 500000)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_24_500000");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_24_1000000");
            }
            if (count >= 1000000)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_24_1000000");
            }
        }
        else if (id == 25)
        {
            if (count >= 10)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_25_10");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_25_20");
            }
            if (count >= 20)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_25_20");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_25_30");
            }
            if (count >= 30)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_25_30");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_25_50");
            }
            if (count >= 50)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_25_50");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_25_100");
            }
            if (count >= 100)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_25_100");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_25_200");
            }
            if (count >= 200)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_25_200");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_25_300");
            }
            if (count >= 300)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_25_300");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_25_400");
            }
            if (count >= 400)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_25_400");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_25_500");
            }
            if (count >= 500)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_25_500");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_25_1000");
            }
            if (count >= 1000)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_25_1000");
            }
        }
        else if (id == 26) // 인게임최초프레스
        {
            if (count >= 5)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_26_5");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_26_10");
            }
            if (count >= 10)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_26_10");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_26_15");
            }
            if (count >= 15)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_26_15");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_26_20");
            }
            if (count >= 20)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_26_20");
            }
        }
        else if (id == 28) // 이벤트플레이
        {
            if (count >= 1)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_28_1");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_28_3");
            }
            if (count >= 3)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_28_3");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_28_5");
            }
            if (count >= 5)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_28_5");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_28_10");
            }
            if (count >= 10)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_28_10");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_28_15");
            }
            if (count >= 15)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_28_15");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_28_20");
            }
            if (count >= 20)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_28_20");
            }

        }
        else if (id == 23) // 눈알
        {
            if (count >= 100)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_23_100");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_23_500");
            }

            if (count >= 500)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_23_500");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_23_5000");
            }
            if (count >= 5000)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_23_5000");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_23_50000");
            }
            if (count >= 50000)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_23_50000");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_23_100000");
            }
            if (count >= 100000)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_23_100000");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_23_500000");
            }
            if (count >= 500000)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_23_500000");
                    SocialMgr.RevealAchievement("ACHIEVEMENT_ID_23_1000000");
            }
            if (count >= 1000000)
            {
                    SocialMgr.UnlockAchievement("ACHIEVEMENT_ID_23_1000000");
            }
        }
    }

    /// <summary>
    /// Goal of the first entry with this id, or 0 when none exists.
    /// </summary>
    public int getGoalCount(int id)
    {
        if (mMissionList != null)
        {
            int iSize = getMissionCount();
            for (int i = 0; i < iSize; ++i)
            {
                MissionDataUnit data = (MissionDataUnit)mMissionList[i];
                if (data != null)
                {
                    if (data.getID() == id)
                    {
                        return data.getGoalCount();
                    }
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns false when no entry has the id, the same as for an unfinished one.
    /// </summary>
    public bool isComplete(int id)
    {
        if (mMissionList != null)
        {
            int iSize = getMissionCount();
            for (int i = 0; i < iSize; ++i)
            {
                MissionDataUnit data = (MissionDataUnit)mMissionList[i];
                if (data != null)
                {
                    if (data.getID() == id)
                    {
                        return data.isComplete();
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Counts complete entries of every type regardless of received state, unlike getCompleteCount,
    /// which also needs the received state to be false.
    /// </summary>
    public int countCompleteMission()
    {
        int iCount = 0;
        if (mMissionList != null)
        {
            int iSize = getMissionCount();
            for (int i = 0; i < iSize; ++i)
            {
                MissionDataUnit data = (MissionDataUnit)mMissionList[i];
                if (data != null)
                {
                    if (data.isComplete())
                    {
                        ++iCount;
                    }
                }
            }
        }

        return iCount;
    }

    /// <summary>
    /// Returns the index-th entry, counting from 0 in list order, among those passing the same
    /// filter as getCountByType; a type of -1 matches every type. iCount only advances on matches,
    /// so index 2 means the third matching entry; returns null when fewer entries match.
    /// </summary>
    public MissionDataUnit getMissionDataByIndex(int type, bool complete, bool recv_state, int index)
    {
        int iCount = 0;
        if (mMissionList != null)
        {
            int iSize = getMissionCount();

            for (int i = 0; i < iSize; ++i)
            {
                MissionDataUnit data = (MissionDataUnit)mMissionList[i];
                if (data != null)
                {
                    if (((type != -1) && data.getType() == type) || type == -1)
                    {
                        if (data.isComplete() == complete)
                        {
                            if ((complete && data.getRecvState() == recv_state) || (!complete))
                            {
                                if (iCount == index)
                                {
                                    return data;
                                }
                                else
                                {
                                    ++iCount;
                                }
                            }
                        }
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// First entry passing the getCountByType filter, with -1 matching any type; same result as
    /// getMissionDataByIndex with index 0.
    /// </summary>
    public MissionDataUnit getMissionData(int type, bool complete, bool recv_state)
    {
        if (mMissionList != null)
        {
            int iSize = getMissionCount();

            for (int i = 0; i < iSize; ++i)
            {
                MissionDataUnit data = (MissionDataUnit)mMissionList[i];
                if (data != null)
                {
                    if (((type != -1) && data.getType() == type) || type == -1)
                    {
                        if (data.isComplete() == complete)
                        {
                            if ((complete && data.getRecvState() == recv_state) || (!complete))
                            {
                                return data;

                            }
                        }
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// First entry with this id, or null.
    /// </summary>
    public MissionDataUnit getMissionDataByID(int id)
    {
        if (mMissionList != null)
        {
            int iSize = getMissionCount();
            for (int i = 0; i < iSize; ++i)
            {
                MissionDataUnit data = (MissionDataUnit)mMissionList[i];
                if (data != null)
                {
                    if (data.getID() == id)
                    {
                        return data;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Matches both id and index, which is how a single tier of ids 23 to 28 is reached.
    /// </summary>
    public MissionDataUnit getMissionDataByID(int id, int index)
    {
        if (mMissionList != null)
        {
            int iSize = getMissionCount();
            for (int i = 0; i < iSize; ++i)
            {
                MissionDataUnit data = (MissionDataUnit)mMissionList[i];
                if (data != null)
                {
                    if (data.getID() == id && data.getIndex() == index)
                    {
                        return data;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Zeroes the record and received state of every TYPE_DAILY entry; goals and entries of other
    /// types are untouched.
    /// </summary>
    public void resetDailyMission()
    {
        if (mMissionList != null)
        {
            int iSize = getMissionCount();
            for (int i = 0; i < iSize; i++)
            {
                MissionDataUnit data = (MissionDataUnit)mMissionList[i];
                if (data != null)
                {
                    if (data.getType() == MissionDataUnit.TYPE_DAILY)
                    {
                        data.setRecordCount(0);
                        data.setRecvState(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills the caller's id and index arrays, which need at least len slots, with up to len
    /// incomplete entries of type, ordered by the percent from StaticTools.calPercent. Slots with
    /// no entry, or whose goal is 0, keep -1 in id, index and percent.
    /// </summary>
    public void setIDBySort(int type, int[] id, int[] index, int len)
    {
        int[] percent = new int[len];
        int[] mark = new int[len];

        MissionDataUnit data = null;
        int iRecord = 0;
        int iGoal = 0;

        for (int i = 0; i < len; ++i)
        {
            id[i] = -1;
            index[i] = -1;
            percent[i] = -1;
            mark[i] = 0;
        }

        data = null;
        iRecord = 0;
        iGoal = 0;

        for (int i = 0; i < len; ++i)
        {
            // The i-th incomplete entry of this type; received state plays no part for incomplete
            // entries.
            data = getMissionDataByIndex(type, false, false, i);

            if (data != null)
            {
                iRecord = data.getRecordCount();
                iGoal = data.getGoalCount();

                // A goal of 0 leaves the slot at -1 and keeps it out of the percent calculation.
                if (iGoal > 0)
                {
                    id[i] = data.getID();
                    index[i] = data.getIndex();
                    percent[i] = StaticTools.calPercent(iRecord, iGoal);
                }
            }
        }

        int temp = 0;

        {
            int max = 0;
            int min_id = 0;
            int min_index = 0;
            int key = 0;

            // Selection pass: for each slot i, the inner loop keeps the best candidate so far,
            // favouring a higher percent, then a lower id, then a lower index. The winner is
            // swapped into slot i together with its id and index, and slot i is marked. For
            // example, with percents 40, 90, 90 and ids 5, 7, 3, the first pass picks the slot
            // holding id 3.
            for (int i = 0; i < len; ++i)
            {
                max = -1;
                min_id = 99999;
                min_index = 99999;
                key = -1;

                for (int j = 0; j < len; ++j)
                {
                    if (
                    (mark[j] == 0 && percent[j] > max)
                    ||
                        (
                            percent[j] == max
                            &&
                            (
                            id[j] < min_id
                            ||
                            (id[j] == min_id && index[j] < min_index)
                            )
                        )
                        )
                    {
                        max = percent[j];
                        min_id = id[j];
                        min_index = index[j];
                        key = j;
                    }
                }

                // Slot i is marked whether or not a candidate was found.
                if (key != -1)
                {
                    temp = percent[i];
                    percent[i] = percent[key];
                    percent[key] = temp;

                    temp = index[i];
                    index[i] = index[key];
                    index[key] = temp;

                    temp = id[i];
                    id[i] = id[key];
                    id[key] = temp;
                }

                mark[i] = 1;
            }
        }
    }


    /// <summary>
    /// Prints every entry through Print; the list must already be built.
    /// </summary>
    public void log()
    {
        mMissionList.ForEach(Print);
    }
    void Print(MissionDataUnit data)
    {
        Log.Print("iType = " + data.getType() + ", iID = " + data.getID() + ", iIndex = " + data.getIndex() + ", iRecordCount = " + data.getRecordCount() + ", iGoalCount = " + data.getGoalCount() + ", bRecvState = " + data.getRecvState());
    }
}
