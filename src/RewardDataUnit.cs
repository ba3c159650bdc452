using UnityEngine;

// 보상 정보
public class RewardDataUnit
{
    /************************************ Variable ************************************/

    // 보상 타입 (보상뽑기 타입)
    private int         iRewardType;
    /// 보상 갯수
	private int         iRewardCount;

    // 보상 카드 타입 ( 아이템은 0 )
    private int         iRewardCardType;

    /// 보상 카드 클래스 레벨
    private int iRewardCardClassLevel;

    /// 보상 카드 레벨
    private int iRewardCardLevel;

    /// 데이터 큐
    private DataQueue   mQueue;




    /************************************ Alloc Function ************************************/
    // 보상 정보 할당
    public RewardDataUnit alloc()
    {
        set(0, 0, 0, 0, 0);

        return this;
    }
    // 보상 정보 할당
    public RewardDataUnit alloc(int type, int count)
    {
        set(type, count, 0, 0, 0);

        return this;
    }
    // 보상 정보 할당
    public RewardDataUnit alloc(int type, int count, int card_type, int card_class_level, int card_level)
    {
        set(type, count, card_type, card_class_level, card_level);

        return this;
    }




    /************************************ Get, Set Function ************************************/
    // 인자 설정	
	public void set(int type, int count, int card_type, int card_class_level, int card_level)
	{
        this.iRewardType = type;
        this.iRewardCount = count;
        this.iRewardCardType = card_type;
        this.iRewardCardClassLevel = card_class_level;
        this.iRewardCardLevel = card_level;
        // Every set call replaces the queue, so a unit reused through alloc starts with an empty
        // write buffer.
        this.mQueue = new DataQueue(20);
    }
    // 데이터 해지
    public void release()
    {
        if (mQueue != null)
        {
            mQueue.Release();
            mQueue = null;
        }
        
    }
    // 보상 타입 얻기
    public int getRewardType()
    {
        return iRewardType;
    }
    // 보상 갯수 얻기
    public int getRewardCount()
    {
        return iRewardCount;
    }
    // 보상 카드 타입 얻기
    public int getRewardCardType()
    {
        return iRewardCardType;
    }
    // 보상 카드 클래스 레벨 얻기
    public int getRewardCardClassLevel()
    { return iRewardCardClassLevel; }

    // 보상 카드 레벨 얻기
    public int getRewardCardLevel()
    { return iRewardCardLevel; }

    // 버퍼 얻기
    public byte[] getBytes()
    {
        // After release the queue is null; a smaller queue is made so getBytes still works.
        if (mQueue == null)
        {
            mQueue = new DataQueue(8);
        }

        // Values are appended to whatever the queue already holds, so calling getBytes twice on
        // one unit returns ten ints rather than five.
        mQueue.Add(iRewardType);
        mQueue.Add(iRewardCount);
        mQueue.Add(iRewardCardType);
        mQueue.Add(iRewardCardClassLevel);
        mQueue.Add(iRewardCardLevel);

        return mQueue.GetBuffer();
    }
    /// <summary>
    /// Reads five ints in the same order getBytes writes them: type, count, card type, card class
    /// level, card level. A shorter buffer cannot fill all five fields.
    /// </summary>
    public void set(byte[] buff)
    {
        DataQueue q = new DataQueue(buff);

        iRewardType = q.GetInt();
        iRewardCount = q.GetInt();
        iRewardCardType = q.GetInt();
        iRewardCardClassLevel = q.GetInt();
        iRewardCardLevel = q.GetInt();

        q.Release();
        q = null;
    }
}
