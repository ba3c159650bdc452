/*
 * Stores one card's progress as class, level and leftover experience in CInt fields, always
 * derived from a single total experience value. Refresh turns a total into class, level and
 * experience, and GetTotalExp turns them back. Initialisation, load, setTotalExp and AddExp all go
 * through Refresh, and save writes only the total. Calls after release fail, because release nulls
 * the CInt fields.
 */
using UnityEngine;

public class CardLevelData : SaveBehavior
{	
	private const int SAVE_VERSION = 1;

	const int CARDCLASS_D = 0;
	const int CARDCLASS_C = 1;
	const int CARDCLASS_B = 2;
	const int CARDCLASS_A = 3;
	const int CARDCLASS_S = 4;
	
	/// <summary>
	/// Same values as CardDefine's MAX_EXP_* and MAX_CLASS_*_LEVEL, indexed by class 0 (D) to 4
	/// (S).
	/// </summary>
	static readonly int[]	CARDEXP = new int[]{100, 200, 400, 800, 1600 };
	static readonly int[] CARDMAXLEVEL = new int[]{5, 10, 15, 20, 40 };	
	
	
	
	CInt mClass;
	CInt mLevel;
	CInt mExp;
	
	SaveDataHandler mSaveHandler;
	
	public CardLevelData(int total_exp)
	{		
		mSaveHandler = new SaveDataHandler ();
		mClass = new CInt ();
		mLevel = new CInt ();
		mExp = new CInt ();	
		
		Refresh (total_exp);
	}
	
	public void release ()
	{
		free ();
	
		if (mClass != null) {			
			this.mClass.release ();
			this.mClass = null;
		}
		
		if (mLevel != null) {			
			this.mLevel.release ();
			this.mLevel = null;
		}

		if (mExp != null) {			
			this.mExp.release ();
			this.mExp = null;
		}

	}

	public void free ()
	{
		
	}
	
	public void init ()
	{
		this.init (0);
	}
	
	public void init (int total_exp)
	{	
		free ();
		Refresh (total_exp);
	}
	
	/// <summary>
	/// A null queue, or a header version below 1, leaves the total at 0, so the card resets to
	/// class D level 0.
	/// </summary>
	public void load (DataQueue queue)
	{		
		int total_exp = 0;
		
		if (queue != null) {
			free ();
			
			int version = mSaveHandler.loadHeader (queue);		
			if (version >= CardLevelData.SAVE_VERSION) {					
				total_exp = mSaveHandler.load (queue, total_exp);
			}
		
			mSaveHandler.setOffset (queue);
		}
		
		Refresh (total_exp);
	}
	
	public int getSaveSize () 
	{
		int save_version = SAVE_VERSION;
		
		mSaveHandler.setHeaderSize ();
		
		if (save_version >= SAVE_VERSION)
			mSaveHandler.add (4);
		
		return mSaveHandler.getSaveSize ();
	}

	public void save (DataQueue queue)
	{	
		if (queue != null) {
			int save_version = SAVE_VERSION;
			mSaveHandler.saveHeader (queue, this.getSaveSize (), save_version);
	
			if (save_version >= SAVE_VERSION) {
				mSaveHandler.save (queue, this.GetTotalExp ());
			}
		}
	}

	// total_exp로부터 다른 카드 정보를 계산
	public void Refresh (int total_exp)
	{
		// Walks up from class D level 0, spending CARDEXP of the current class for each level.
		// Passing a class cap moves to level 1 of the next class for that same cost. A total of
		// 600 gives five D levels (500) and then a promotion (100), ending at class C level 1 with
		// exp 0. Past S level 40, class and level are clamped and any surplus experience is
		// discarded.
		int leftExp = total_exp;
		
		mClass.set (0);
		mLevel.set (0);
		
		while (leftExp > 0 && leftExp >= CARDEXP [mClass.get ()]) {
			leftExp = leftExp - CARDEXP [mClass.get ()];
			mLevel.plus (1);
			
			if (mLevel.get () > CARDMAXLEVEL [mClass.get ()]) {
				mClass.plus (1);
				mLevel.set (1);
				
				// D~S 카드까지
				if (mClass.get () > CardDefine.CLASS_S) {
					mClass.set (CardDefine.CLASS_S);
					mLevel.set (40);
					leftExp = 0;
					break;
				}
			}
		}
		
		mExp.set (leftExp);
	}
	
	public void Refresh ()
	{
		Refresh (this.GetTotalExp ());
	}

	public int getClassLevel ()
	{
		switch (mClass.get ()) {
		case 0:
			return CardDefine.CLASS_D;
		case 1:
			return CardDefine.CLASS_C;
		case 2:
			return CardDefine.CLASS_B;
		case 3:
			return CardDefine.CLASS_A;
		case 4:
			return CardDefine.CLASS_S;
		}

		return CardDefine.CLASS_D;
	}
	
	public int getLevel ()
	{		
		return mLevel.get ();
	}
	
	public int getExp ()
	{		
		return mExp.get ();
	}
	
	static int getClassIndex (int class_level)
	{
		switch (class_level) {
		case CardDefine.CLASS_D:
				return 0;
		case CardDefine.CLASS_C:
				return 1;
		case CardDefine.CLASS_B:
				return 2;
		case CardDefine.CLASS_A:
				return 3;
		case CardDefine.CLASS_S:
				return 4;
		}

		return 0;
	}

	public void setTotalExp (int total_exp)
	{	
		Refresh (total_exp);
	}

	public void AddExp (int exp)
	{
		// Raises the leftover experience, and Refresh() then re-derives class and level from the
		// new total, carrying any overflow into further levels.
		mExp.plus (exp);
				
		Refresh ();
	}

	// 카드 레벨로 토탈 경험치 계산 
	public int GetTotalExp ()
	{
		// Inverse of Refresh: the first level costs 100, each further level costs CARDEXP of the
		// current class, and each lower class adds its cap times its exp. Class C level 1 with exp
		// 0 gives 100 + 0 + 5*100 = 600, and level 0 in class D gives 100 - 100 = 0.
		int total_exp = 100;// 시작 100
		
		total_exp += (mLevel.get ()-1) * CARDEXP [mClass.get ()];
		
		if (mClass.get () >= 0) {
			for (int i = mClass.get (); i > 0; i--)
				total_exp += CARDMAXLEVEL [i - 1] * CARDEXP [i - 1];
		}
		
		return total_exp + mExp.get ();
	}
	
	public static int GetTotalExp (int class_level, int level)
	{			
		int nClassIndex = CardLevelData.getClassIndex (class_level);
		int total_exp = 100;// 시작 100
		total_exp += (level -1) * CARDEXP [nClassIndex];
		
		if (nClassIndex >= 0) {
			for (int i = nClassIndex; i > 0; i--)
				total_exp += CARDMAXLEVEL [i - 1] * CARDEXP [i - 1];
		}
		
		return total_exp;
	}

	public static int getExpByClassLevel (int class_level)
	{			
		int nClassIndex = CardLevelData.getClassIndex (class_level);
		
		return CARDEXP [nClassIndex];
	}

	public void log ()
	{
	}
}
