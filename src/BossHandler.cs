/*
 * Keeps one boss event's state and writes it to or reads it from a DataQueue: an end time, a
 * count, total and current health, and a reset time. save and load use the same field order behind
 * a versioned header. getSaveSize must list the same fields, so the size in the header matches
 * what save writes. Time fields are compared with a caller-supplied "now" in the same unit as
 * BOSS_TIME. startBoss, endBoss and startResetTime move the state between running and finished,
 * and free nulls the C-typed fields so the getters fall back to 0.
 */
using UnityEngine;

// boss 핸들러
public class BossHandler : SaveBehavior {

	private const int SAVE_VERSION = 1;
	/// <summary>
	/// 1000*60*30 = 1,800,000. startBoss adds this to now, so end times share the unit of the "now"
	/// callers pass in.
	/// </summary>
	public const long BOSS_TIME = 1000L*60L*30L; // 30분
	/// <summary>
	/// 1000*5*60 = 300,000, added to now by startResetTime.
	/// </summary>
	public const long RESET_TIME = 1000L * 5L * 60L; // 5분


	private CLong lEndTime;				// 보스 종료시간.
	private CInt iBossCount;			// 보스 처리 횟수.

	/// <summary>
	/// These two are plain floats that free does not touch; save writes them as 4 bytes each.
	/// </summary>
	private float fTotalHealth; // 서버에서 받아옴.
	private float fNowHealth; 	// 서버에서 받아옴.


	private CLong lResetTime;	// 보스 초기화 시간.

	private SaveDataHandler mSaveHandler;

	public BossHandler ()
	{
		mSaveHandler = new SaveDataHandler ();
	}

	public void release ()
	{
		free ();
	}

	public void free ()
	{
		if (lEndTime != null)
		{
			lEndTime.release();
			lEndTime = null;
		}

		if (iBossCount != null)
		{
			iBossCount.release();
			iBossCount = null;
		}

		// total, now 가져옴.

		if (lResetTime != null)
		{
			lResetTime.release();
			lResetTime = null;
		}
	}

	public void init ()
	{
		free ();
		// free runs first so the previous values are released before the overload below creates
		// new ones.
		init (0, 0, 0f, 0f, 0L);
	}

	/// <summary>
	/// Replaces all five values without releasing the current ones; only the parameterless init
	/// frees them first.
	/// </summary>
	public void init (long time, int count, float total_health, float now_health, long reset_time)
	{
		lEndTime = new CLong (time);
		iBossCount = new CInt (count);

		fTotalHealth = total_health;
		fNowHealth = now_health;
		
		lResetTime = new CLong (reset_time);
	}

	public void load (DataQueue queue)
	{
		if (queue != null)
		{
			// Zeroed before the header is read, so a version below 1 leaves a zeroed state rather
			// than the previous values.
			init ();
			int version = mSaveHandler.loadHeader (queue);

			if (version >= 1)
			{
				// Read order must match save: end time, count, total health, current health, reset
				// time.
				lEndTime = mSaveHandler.load (queue, lEndTime);
				iBossCount = mSaveHandler.load (queue, iBossCount);
				fTotalHealth = queue.GetFloat ();
				fNowHealth = queue.GetFloat ();
				lResetTime = mSaveHandler.load (queue, lResetTime);
			}

			// Runs whether or not a known version was read.
			mSaveHandler.setOffset (queue);
		}
	}

	public int getSaveSize ()
	{
		int version = SAVE_VERSION;

		// Size is the header plus each field, with the two floats counted as 4 bytes each; this
		// must stay in step with save.
		mSaveHandler.setHeaderSize ();
		if (version >= 1)
		{
			mSaveHandler.addSize (lEndTime); 	// 보스 종료 시간
			mSaveHandler.addSize (iBossCount); 	// 남은 보스 횟수
			mSaveHandler.add (4);				// 총 체력
			mSaveHandler.add (4);				// 현재 체력
			mSaveHandler.addSize (lResetTime); 	// 보스 초기화 시간
		}

		return mSaveHandler.getSaveSize ();
	}

	public void save (DataQueue queue)
	{
		if (queue != null)
		{
			int version = SAVE_VERSION;
			// The header carries the size from getSaveSize, so any field added below must also be
			// added there.
			mSaveHandler.saveHeader (queue, getSaveSize (), version);

			if (version >= 1)
			{
				mSaveHandler.save (queue,lEndTime);
				mSaveHandler.save (queue,iBossCount);
				queue.Add (fTotalHealth);
				queue.Add (fNowHealth);

				mSaveHandler.save (queue,lResetTime);
			}
		}
	}
	// endTime

	public void setEndTime (long time)
	{
		if (lEndTime != null) {
						lEndTime.set (time);
				}
	}

	public long getEndTime ()
	{
		if (lEndTime != null) {
						return lEndTime.get ();
				}
		return 0L;
	}



	// bosscount

	public void setBossCount (int count)
	{
		if (iBossCount != null) {
						iBossCount.set (count);
				}
	}

	public void addBossCount (int add_count)
	{
		if (iBossCount != null) {
						iBossCount.plus (add_count);
				}
	}

	public void calBossCount (int add_count)
	{
		if (iBossCount != null) {
						iBossCount.cal(add_count);
				}
	}

	public int getBossCount ()
	{
		if (iBossCount != null) {
			return iBossCount.get ();
				}
		return 0;
	}


	// health

	public void setTotalHealth (float health)
	{
		fTotalHealth = health;
	}

	public float getTotalHealth ()
	{
		return fTotalHealth;
	}


	public void setNowHealth (float health)
	{
		fNowHealth = health;
	}

	public float getNowHealth ()
	{
		return fNowHealth;
	}


	// resettime

	public long getResetTime ()
	{
		if (lResetTime != null) {
						return lResetTime.get ();
				}
		return 0L;
	}

	public void setResetTime (long time)
	{
		if (lResetTime != null) {
						lResetTime.set (time);
				}
	}

	//-----------------------------------------------------

	public bool isBoss (long now)
	{
		// 보스 체력이 있다면
		if(getBossCount() > 0 || ((getBossCount() == 0) && (getEndTime() > now)) )
		{
			// True while the count is positive, or while the count is zero and the end time is
			// still ahead. For example, count 0, end 5,000 and now 4,000 gives true. A negative
			// count gives false whatever the end time is.
			return true;
		}
		return false;
	}

	// 시도에 따라...
	public bool startBoss (long now)
	{
		// Starts only when the count is positive and the previous end time has passed. Health is
		// reset to zero and the new end becomes now + 1,800,000. After endBoss the end time is 0,
		// so any positive now qualifies.
		if (getBossCount () > 0 && getEndTime () < now)
		{
			setNowHealth (0f);
			setTotalHealth (0f);
			setEndTime (now + BossHandler.BOSS_TIME);
			return true;
		}
		return false;
	}

	public void endBoss ()
	{
		// Passes -1 to calBossCount, then zeros end time, both health values and reset time, so
		// isBoss then depends on the count alone.
		calBossCount (-1);
		setEndTime (0L);
		setNowHealth (0f);
		setTotalHealth (0f);
		setResetTime (0L);
	}

	//-----------------------------------------------------

	public void startResetTime (long now)
	{
		// For example, now 10,000 gives a reset time of 310,000.
		setResetTime (now + RESET_TIME);
	}

	public bool isResetTime (long now)
	{
		// True until now reaches the stored reset time; after endBoss it is 0, so this is false
		// for any positive now.
		if (getResetTime () > now)
		{
			return true;
		}
		return false;
	}
}
