/*
 * Holds one card's id, a state value and its level data, and serializes them to a DataQueue behind
 * a versioned header. A unit is built from explicit values, read straight from a queue, or rebuilt
 * from another unit through copy. When the fields are null the getters return fixed defaults:
 * level 1, and 0 for everything else.
 */
using UnityEngine;

public class CardDataUnit : SaveBehavior  {

	private const int SAVE_VERSION = 1;

	private CInt iID;			// 카드 id
	private CInt iState;		// 해금 여부
	private CardLevelData mLevelData;	// level data

	private SaveDataHandler mSaveHandler;
	
	public CardDataUnit ()
	{
		mSaveHandler = new SaveDataHandler ();
	}

	public CardDataUnit (CardDefine.CARD_ID id, int state, int total_exp)
	{
		mSaveHandler = new SaveDataHandler ();
		init (id,state,total_exp);
	}

	public CardDataUnit(DataQueue queue)
	{
		mSaveHandler = new SaveDataHandler ();
		load (queue);
	}

	public void release ()
	{
		free ();
	}

	public void free ()
	{
		if (iID != null)
		{
			iID.release();
			iID = null;
		}
	
		if (iState != null)
		{
			iState.release ();
			iState = null;
		}

		if (mLevelData != null)
		{
			mLevelData.release ();
			mLevelData = null;
		}
	}

	public void init ()
	{
		init (0,0,0);
	}

	/// <summary>
	/// free runs first so re-initialising releases the previous values; the level data is built
	/// from a total experience value.
	/// </summary>
	public void init (CardDefine.CARD_ID card_id, int state, int total_exp)
	{
		free ();

		iID = new CInt ((int)card_id);
		iState = new CInt (state);
		mLevelData = new CardLevelData (total_exp);

	}

	public void load (DataQueue queue)
	{
		if (queue != null)
		{
			free ();
			// Defaults are set before the header is read, so an unrecognised version leaves id 0,
			// state 0 and zero total experience.
			init ();
			
			int version = mSaveHandler.loadHeader (queue);

			// Only version 1 is read here, unlike the >= check in BossHandler, so a later version
			// keeps the defaults.
			if (version == 1)
			{
				CInt id = new CInt();
				CInt state = new CInt (); 
				
				// Read order (id, state, level data) must match save.
				iID = mSaveHandler.load (queue, iID);
				iState = mSaveHandler.load (queue, iState);
				mLevelData.load (queue);
			}

			mSaveHandler.setOffset (queue);
		}

	}

	public int getSaveSize ()
	{
		int version = SAVE_VERSION;
		mSaveHandler.setHeaderSize ();
		if (version == 1) {
			mSaveHandler.addSize (iID);
			mSaveHandler.addSize (iState);
			// The level data's size comes from its own getSaveSize and is added as one block.
			mSaveHandler.add (mLevelData.getSaveSize ());
		}
		return mSaveHandler.getSaveSize ();
	}

	public void save (DataQueue queue)
	{
		if (queue != null)
		{
			int version = SAVE_VERSION;
			mSaveHandler.saveHeader (queue, getSaveSize (), version);

			if (version == 1)
			{
				mSaveHandler.save (queue, iID);
				mSaveHandler.save (queue, iState);
				mLevelData.save (queue);
			}
		}
	}

	public void copy (CardDataUnit data)
	{
		// Rebuilds from the source's id, state and total experience through init, so level data is
		// reconstructed from the total rather than shared.
		init (data.getCardID (), data.getState (), data.getTotalExp ());
	}

	public CardDefine.CARD_ID getCardID ()
	{
		if (iID != null)
		{
			return (CardDefine.CARD_ID)iID.get();
		}
		return (CardDefine.CARD_ID)0;
	}

	public int getClassLevel ()
	{
		if (mLevelData != null) {
						return mLevelData.getClassLevel ();
				}
		return 0;
	}

	public int getLevel ()
	{
		if (mLevelData != null) {
						return mLevelData.getLevel ();
				}
		// Level defaults to 1 when there is no level data, while the other getters default to 0.
		return 1;
	}

	public int getState ()
	{
		if (iState != null)
		{
			return iState.get ();
		}
		return 0;
	}

	public void setState (int state)
	{
		if (iState != null)
		{
			iState.set (state);
		}
	}



	public void setTotalExp (int exp)
	{
		if (mLevelData != null) {
						mLevelData.setTotalExp (exp);
				}
	}

	public int getTotalExp ()
	{
		if (mLevelData != null) {
						return mLevelData.GetTotalExp ();
				}
		return 0;
	}

	public int getExp ()
	{
		if (mLevelData != null) {
						return mLevelData.getExp ();
				}
		return 0;
	}

	public void addExp (int exp)
	{
		if (mLevelData != null) {
						mLevelData.AddExp (exp);
				}
	}
	
	public void log ()
	{
	}
}
