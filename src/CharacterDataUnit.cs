/*
 * Holds one character's saved fields (ID, name, state, class level, level and equip flag) with the
 * numbers in CInt wrappers, plus an unsaved list index and a shop-only show state. Each
 * constructor builds its own SaveDataHandler before calling init, load or copy, and load,
 * getSaveSize and save walk the fields in one order under a version header. free releases every
 * CInt and nulls it, so the getters return their defaults until init or load runs again.
 */
using UnityEngine;

//=============================
// キャラクターのセーブデータ.
//=============================
public class CharacterDataUnit : SaveBehavior
{
	/// <summary>
	/// With version 1 written, the version-2 index branch in save and getSaveSize is never taken.
	/// </summary>
	private const int SAVE_VERSION = 1;
	
	private	CInt	iID;
	private	string	strName;
	private	CInt	iState;
	private	CInt	iClassLevel;
	private	CInt	iLevel;
	private	bool	bEquip;
	
	// スクロールさせるリストの番号（非セーブ）
	private	int		iIndex;
	
	// ショップ画面のみに使うステート変数（非セーブ）
	private	int		iShowState;

	// Save state, as the weapons have it: 1 locked (the list shows a lock), 2 unlocked, 3 owned.
	public enum STATE { LOCK = 1, UNLOCK, HAVE }
	// Show state: OFF is the initial 0; ON marks an unlocked character not yet announced.
	public static class SHOW_STATE { public const int OFF = 0; public const int ON = 1; }
	
	private SaveDataHandler	mSaveHandler;
	
	//=================================
	// 生成・破棄.
	//=================================
	//コンストラクタ.
	public CharacterDataUnit(int index, PrefabManager.PLAYER player_id, string name, int state, int class_lv, int level, bool select )
	{
		mSaveHandler = new SaveDataHandler();
		init( index, player_id, name, state, class_lv, level, select );
	}
	
	public CharacterDataUnit(DataQueue queue )
	{
		mSaveHandler = new SaveDataHandler();
		// Fields come straight from the queue; iIndex stays 0 unless the block's header version is
		// 2 or more.
		load(queue);
	}
	
	public CharacterDataUnit(CharacterDataUnit src )
	{
		mSaveHandler = new SaveDataHandler();
		copy( src );
	}
	
	//リリース.
	public void release()
	{
		free();
	}
	
	//解放.
	public void free()
	{
		if( strName != null ){
			strName = null;
		}
		
		if( iID != null ){
			iID.release();
			iID = null;
		}
		if( iState != null ){
			iState.release();
			iState = null;
		}
		if( iClassLevel != null ){
			iClassLevel.release();
			iClassLevel = null;
		}
		if( iLevel != null ){
			iLevel.release();
			iLevel = null;
		}
	}
	
	//初期化.
	public void init(int index, PrefabManager.PLAYER player_id, string name, int state, int class_lv, int level, bool equip )
	{
		// Releases the old CInts before new ones are made, so re-initialising never reuses them.
		free();
		
		iIndex = index;
		iID = new CInt((int)player_id);
		strName = name;
		iState = new CInt(state);
		iClassLevel = new CInt(class_lv);
		iLevel = new CInt(level);
		bEquip = equip;
		// Show state restarts at OFF on every init, copies included.
		iShowState = 0;
	}
	
	//初期化.
	public void init()
	{
		// Defaults: index -1, PLAYER_1, no name, all numbers 0, not equipped.
		init(-1, PrefabManager.PLAYER.PLAYER_1, null, 0,0,0,false);
	}
	
	//コピー.
	public void copy( CharacterDataUnit src )
	{	
		// Goes through init, so the copy gets fresh CInt objects and its show state resets instead
		// of matching src.
		init(src.getIndex(),src.getID(), src.getName(), src.getState(),src.getClassLevel(), src.getLevel(),src.isEquip() );
	}
	
	//ロード.
	public void load(DataQueue queue)
	{
		if( queue != null ){
			free();
			// Fields stay null after free if the header version is below 1.
			int version = mSaveHandler.loadHeader(queue);
			if( version >= 1 ){
				// ID.
				iID = mSaveHandler.load( queue, iID );
				// 名前.
				strName = mSaveHandler.load( queue, strName );
				// State.
				iState = mSaveHandler.load( queue, iState );
				// クラスレベル
				iClassLevel = mSaveHandler.load( queue, iClassLevel );
				// レベル.
				iLevel = mSaveHandler.load( queue, iLevel );
				// 装備の有無.
				bEquip = mSaveHandler.load( queue, bEquip );
			}
			// Only blocks with header version 2 or more carry the list index.
			if( version >= 2 ){
				// スクロールさせるリストの番号.
				iIndex = mSaveHandler.load( queue, iIndex );
			}
			mSaveHandler.setOffset(queue);
		}
	}
	
	//セーブのサイズを取得.
	public int getSaveSize()
	{
		int version = SAVE_VERSION;
		
		// Must match save field for field, since save writes this total into the header.
		mSaveHandler.setHeaderSize();
		if( version >= 1 ){
			// ID.
			mSaveHandler.addSize(iID);
			// 名前.
			mSaveHandler.addSize(strName);
			// State.
			mSaveHandler.addSize(iState);
			// クラスレベル.
			mSaveHandler.addSize(iClassLevel);
			// レベル.
			mSaveHandler.addSize(iLevel);
			// 装備の有無.
			mSaveHandler.addSize(bEquip);
		}
		if( version >= 2 ){
			// スクロールさせるリストの番号.
			mSaveHandler.addSize(iIndex);
		}
		return mSaveHandler.getSaveSize();
	}
	
	//セーブ.
	public void save(DataQueue queue)
	{
		if( queue != null ){
			int version = SAVE_VERSION;
			
			mSaveHandler.saveHeader( queue, getSaveSize(), version );
			if( version >= 1 ){
				// ID.
				mSaveHandler.save( queue, iID );
				// 名前.
				mSaveHandler.save( queue, strName );
				// State.
				mSaveHandler.save( queue, iState );
				// クラスレベル.
				mSaveHandler.save( queue, iClassLevel );
				// レベル.
				mSaveHandler.save( queue, iLevel );
				// 装備の有無.
				mSaveHandler.save( queue, bEquip );
			}
			if( version >= 2 ){
				// スクロールさせるリストの番号.
				mSaveHandler.save( queue, iIndex );
			}
		}
	}

	public PrefabManager.PLAYER getID()
	{
		if( iID != null ){
			return (PrefabManager.PLAYER)iID.get();
		}
		return PrefabManager.PLAYER.NONE;
	}

	public int getState()
	{
		if( iState != null ){
			return iState.get();
		}
		return 0;
	}

	public bool isState(int state)
	{
		if( iState != null ){
			// A nonzero compare means a different state, e.g. 3 against 2 gives false; a null
			// state also gives false.
			if( iState.compare(state) != 0 ){
				return false;
			}
			return true;;
		}
		return false;
	}

	public string getName()
	{
		return strName;
	}

	public int getClassLevel()
	{
		if( iClassLevel != null ){
			return iClassLevel.get();
		}
		return 0;
	}

	//レベル設定.
	public void setLevel( int level )
	{ 
		if( iLevel != null ){
			iLevel.set(level);
		}
	}

	public int getLevel()
	{
		if( iLevel != null ){
			return iLevel.get();
		}
		return 0;
	}

	//状態を変更.
	public void setState( int state )
	{
		if( iState != null ){
			iState.set(state);
		}
	}

	//クラスレベルアップ.
	public bool upgradeClass()
	{
		if( iClassLevel != null ){
			// Increments only while below 104, so class level stops at 104.
			if( iClassLevel.compare(104) == -1 ){
				iClassLevel.plus(1);
				return true;
			}
		}
		return false;
	}
	
	//レベルアップ.
	public bool upgradeLevel()
	{
		if( iLevel != null ){
			// Level stops at 9: 8 becomes 9, 9 stays.
			if( iLevel.compare(9) == -1 ){
				iLevel.plus(1);
				return true;
			}
		}
		return false;
	}

	//　装備中かどうか設定する
	public void setEquip( bool equip )
	{
		// Equipping is refused unless the state compares equal to 3, HAVE in STATE; unequipping is
		// always allowed.
		if(equip && iState.compare(3) != 0){
			return;
		}
		bEquip = equip;
	}
	
	//　装備中かどうか取得する
	public bool isEquip()
	{
		return bEquip;
	}

	//　空白の時は何も表示しない
	public void setShowState( int state )
	{
		iShowState = state;
	}
	public int getShowState()
	{
		return iShowState;
	}
	
	//　スクロールさせるリストの番号設定
	public void setIndex( int index )
	{
		iIndex = index;
	}
	public int getIndex()
	{
		return iIndex;
	}

};
