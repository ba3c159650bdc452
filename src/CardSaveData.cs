/*
 * Keeps the player's roulette-won cards, five box slots of which the first iBoxSlotCount are
 * unlocked, the deck capacity and a 49-entry table of card IDs ever obtained, and moves them to
 * and from a DataQueue through a SaveDataHandler. The box and obtained-table methods index their
 * arrays without null checks, so init or load must run first. save, getSaveSize and load walk the
 * same fields in the same order, so a change to one must be made in all three. After loading,
 * checkOpenedCardIDs marks every owned card in the obtained table. At game start,
 * setGameStartDataCard turns the usable cards into stat bonuses.
 */
using UnityEngine;
using System.Collections.Generic;

//=============================
// ルーレットで獲得したカードの保持.
//=============================
public class CardSaveData : SaveBehavior
{
	/// <summary>
	/// Written into each block header by save; load reads the fields for any header version of 1 or
	/// more.
	/// </summary>
	private const int SAVE_VERSION = 1;


	/// <summary>
	/// Owned cards in the order they were added; the ID lookups below return the first match, and
	/// box slots hold card IDs that are looked up in this list.
	/// </summary>
	protected	List<CardDataUnit>	mCardList;

	// カードの装備スロット.
	private	int	iBoxSlotCount;

	/// <summary>
	/// Five card IDs, NONE when empty; getEmptyCardBoxIndex only offers the first iBoxSlotCount,
	/// while the match and count scans read all five.
	/// </summary>
	private CardDefine.CARD_ID[]	iCardBoxIDs;

	//デッキの解放数.
	private	int	iDeckSlotCount;

	//今までに手に入れたカードの数.
	private	int	iOpenedCardIDsCount;
	/// <summary>
	/// Indexed by card ID minus 1, so ID 1 maps to entry 0 and IDs outside 1..iOpenedCardIDsCount
	/// are never recorded.
	/// </summary>
	private	bool[]	bOpenedCardIDs;

	private	SaveDataHandler	mSaveHandler;

	public CardSaveData()
	{
		// Only the handler is created here; the card list and arrays stay null until init or load.
		mSaveHandler = new SaveDataHandler();
	}

	//リリース.
	public void release()
	{
		free();
	}

	//解放.
	public void free()
	{
		// Only the deck count and the list and arrays are cleared; iBoxSlotCount and
		// iOpenedCardIDsCount keep their values.
		iDeckSlotCount = 0;

		if( mCardList != null ){
			mCardList = null;
		}

		if( iCardBoxIDs != null ){
			iCardBoxIDs = null;
		}

		if( bOpenedCardIDs != null ){
			bOpenedCardIDs = null;
		}
	}

	//初期化.
	public void init()
	{
		free();

		//所持カードのリスト.
		iDeckSlotCount = 24;
		mCardList = new List<CardDataUnit>();

		iBoxSlotCount = 1;	//最初は1つ解放.
		iCardBoxIDs = new CardDefine.CARD_ID[5];
		// All five slots start empty even though only one is unlocked.
		for( int i = 0; i < 5; i++ ){
			iCardBoxIDs[i] = CardDefine.CARD_ID.NONE;
		}

		//ゲット済みカードのリスト.
		iOpenedCardIDsCount = 49;	//NONEを除く.
		// One flag per card ID except NONE, all false until cards are recorded.
		bOpenedCardIDs = new bool[iOpenedCardIDsCount];
		for( int i = 0; i < iOpenedCardIDsCount; i++ ){
			bOpenedCardIDs[i] = false;
		}
	}

	//ロード.
	public void load(DataQueue queue)
	{
		// A null queue skips reading but still applies the deck minimum and the obtained-card pass
		// below.
		if( queue != null ){
			free();

			// Fields are read only for header version 1 or above; otherwise free has left the list
			// and arrays null.
			int version = mSaveHandler.loadHeader(queue);
			if( version >= 1 ){
				//デッキ所有数.
				iDeckSlotCount =
					mSaveHandler.load( queue, iDeckSlotCount );

				//所持カードのリスト.
				mCardList = new List<CardDataUnit>();
				// Each CardDataUnit reads its own block from the queue, so the count must match
				// what save wrote.
				int card_count = queue.GetInt();
				for( int i = 0; i < card_count; i++ ){
					CardDataUnit data = new CardDataUnit(queue);
					mCardList.Add(data);
					data.log();
				}

				//カードボックス.
				iCardBoxIDs = new CardDefine.CARD_ID[5];
				// Box IDs are raw ints cast back to CARD_ID, with no check against the enum range.
				for( int i = 0; i < 5; i++ ){
					iCardBoxIDs[i] = (CardDefine.CARD_ID)queue.GetInt();
				}

				//ボックス所持スロット.
				iBoxSlotCount = mSaveHandler.load( queue, iBoxSlotCount );

				// The table is always 49 long; the saved count decides how many flags are read
				// into it, then the count is reset to 49 so later lookups cover the whole table,
				// e.g. a saved count of 40 leaves entries 40..48 false.
				bOpenedCardIDs = new bool[49] ;
				//今までに手に入れたカードのID.
				iOpenedCardIDsCount =
					mSaveHandler.load( queue, iOpenedCardIDsCount );
				for( int i = 0; i < iOpenedCardIDsCount; i++ ){
					bOpenedCardIDs[i] =
						mSaveHandler.load( queue, bOpenedCardIDs[i] );
				}
				iOpenedCardIDsCount = 49;
			}

			mSaveHandler.setOffset(queue);
		}

		//デバッグ用に初期値を調整しておく.
		if( iDeckSlotCount < 24 ){
			// A loaded deck size below 24 is raised to 24, e.g. a saved 20 becomes 24; larger
			// values are kept.
			iDeckSlotCount = 24;
		}

		// Back-fills the obtained table from the owned list, so an owned card is marked even if
		// its flag was not saved.
		checkOpenedCardIDs();
	}

	//セーブサイズの計算.
	public int getSaveSize()
	{
		int version = SAVE_VERSION;

		// Must count the same fields in the same order as save, since save passes this total to
		// saveHeader.
		mSaveHandler.setHeaderSize();
		if( version >= 1 ){
			//デッキ所有数.
			mSaveHandler.addSize( iDeckSlotCount );

			//所持カードのリスト.
			int card_count = mCardList.Count;

			//所持カード数.
			mSaveHandler.addSize( card_count );

			for( int i = 0; i < card_count; i++ ){
				// Each card contributes the size of its own block.
				CardDataUnit data = getCardDataByIndex(i);
				mSaveHandler.add( data.getSaveSize() );
			}

			// save writes the five box IDs as raw ints, so each is counted as 4.
			for( int i = 0; i < 5; i++ ){
				mSaveHandler.add(4);
			}
			//ボックス所持スロット.
			mSaveHandler.addSize( iBoxSlotCount );

			//今までに手に入れたカードのID.
			mSaveHandler.addSize( iOpenedCardIDsCount );
			// Adds iOpenedCardIDsCount to cover the flag loop in save.
			mSaveHandler.add( iOpenedCardIDsCount );
		}

		return mSaveHandler.getSaveSize();
	}

	//セーブ.
	public void save(DataQueue queue)
	{
		if( queue != null ){
			int version = SAVE_VERSION;

			// getSaveSize runs before any field is written so the header carries the block's
			// total.
			mSaveHandler.saveHeader(queue,getSaveSize(),version);
			if( version >= 1 ){
				//デッキ所有数.
				mSaveHandler.save( queue, iDeckSlotCount );

				//所持カードのリスト.
				int card_count = mCardList.Count;

				//所持カード数.
				mSaveHandler.save( queue, card_count );
				// Cards are written in list order, which load restores.
				for( int i = 0; i < card_count; i++ ){
					CardDataUnit data = getCardDataByIndex(i);
					data.save(queue);
				}
				// Box IDs go straight onto the queue as ints, not through the handler.
				for( int i = 0; i < 5; i++ ){
					queue.Add((int)iCardBoxIDs[i]);
				}
				//ボックス所持スロット.
				mSaveHandler.save( queue, iBoxSlotCount );

				//今までに手に入れたカードのID.
				mSaveHandler.save( queue, iOpenedCardIDsCount );
				for( int i = 0; i < iOpenedCardIDsCount; i++ ){
					mSaveHandler.save( queue, bOpenedCardIDs[i] );
				}
			}
		}
	}

	//デッキで所持しているカード数.
	public int getDeckSlotCount()
	{
		return iDeckSlotCount;
	}

	public int getCardCount()
	{
		// Returns 0 before init or load instead of failing.
		if( mCardList != null ){
			return mCardList.Count;
		}
		return 0;
	}

	public int getCardListCount()
	{
		Debug.Log("getCardCount() = " + getCardCount()
				  + ", getCardBoxCardCount() = " + getCardBoxCardCount());
		// Counts cards outside the box, e.g. 10 owned with 3 boxed gives 7; the Debug.Log above
		// runs on every call.
		return getCardCount() - getCardBoxCardCount();
	}

	//追加できるか
	public bool isPossible()
	{
		//カウントがデッキ数より多かったら生成できない.
		if(iDeckSlotCount > getCardListCount()){
			// Strictly greater: with 24 deck slots, 23 unboxed cards still allow one more, while
			// 24 do not.
			return true;
		}
		return false;
	}

	// アップグレードできるカードを取得.
	public CardDataUnit getAbleUpgradeCardData(CardDefine.CARD_ID card_id)
	{
		// Only the first card with this ID is checked; below class S it is always upgradable, at
		// class S only until MAX_CLASS_S_LEVEL.
		CardDataUnit data = getCardDataByCardID(card_id);
		if( data != null ){
			if( data.getClassLevel() < CardDefine.CLASS_S ||
			    (data.getClassLevel() == CardDefine.CLASS_S && data.getLevel() < CardDefine.MAX_CLASS_S_LEVEL) ){
				return data;
			}
		}
		return null;
	}

	//データの追加.
	public void add(CardDataUnit card)
	{
		// add returns nothing, so callers that need to know whether the card went in should check
		// isPossible first.
		if(isPossible()){
			Log.Print("add1");
			if( mCardList != null ){
				Log.Print("add2");	
				mCardList.Add(card);
			}
		}
	}

	// カードデータ取得（リストでの順番）.
	public CardDataUnit getCardDataByIndex(int index)
	{
		// Negative or too-large indices return null rather than throwing.
		if( mCardList != null && index >= 0 && index < getCardCount() ){
			return mCardList[index];
		}
		return null;
	}

	//指定したCARD_IDのデータを取得.
	public CardDataUnit getCardDataByCardID(CardDefine.CARD_ID id)
	{
		if( mCardList != null ){
			int max = getCardCount();
			// Linear scan; with duplicate IDs only the first entry is returned.
			for( int i = 0; i < max; i++ ){
				CardDataUnit data = mCardList[i];
				if( data.getCardID() == id ){
					return data;
				}
			}
		}
		return null;
	}

	//指定したCARD_IDを持っているか.
	public bool hasCardDataByCardID(CardDefine.CARD_ID card_id)
	{
		if( mCardList != null ){
			int max = getCardCount();
			for( int i = 0; i < max; i++ ){
				if( mCardList[i].getCardID() == card_id ){
					return true;
				}
			}
		}
		return false;
	}

	public bool hasCardData(CardDefine.CARD_ID card_id, int class_level, int level)
	{
		if( mCardList != null ){
			int max = getCardCount();
			for( int i = 0; i < max; i++ ){
				CardDataUnit data = mCardList[i];
				// ID, class level and level must all match, e.g. the same ID at another level does
				// not count.
				if( data.getCardID() == card_id
				    && data.getClassLevel() == class_level
				    && data.getLevel() == level)
				{
					return true;
				}
			}
		}
		return false;
	}

	//指定したCARD_IDのデータを削除.
	public bool deleteCardData(CardDefine.CARD_ID card_id)
	{
		if( mCardList != null ){
			int max = getCardCount();
			// Removes only the first card with the ID and returns at once, so the index shift from
			// RemoveAt never affects the loop.
			for( int i = 0; i < max; i++ ){
				if( mCardList[i].getCardID() == card_id ){
					mCardList.RemoveAt(i);
					return true;
				}
			}
		}
		return false;
	}

	public int getBoxSlotCount()
	{
		return iBoxSlotCount;
	}

	//　カードの装備スロット加算.
	public void calBoxSlotCount(int value)
	{
		// Adds without clamping; a negative value shrinks the unlocked count.
		iBoxSlotCount += value;
	}

	//　カードの装備スロット
	public void setBoxSlotCount(int count)
	{
		iBoxSlotCount = count;
	}

	// 絞り込みボックス内のカードIDを取得.
	public CardDefine.CARD_ID getCardBoxID(int index)
	{
		// Indices outside 0..4 read as NONE instead of throwing.
		if( index < 0 || index > 4 ){
			return CardDefine.CARD_ID.NONE;
		}
		return iCardBoxIDs[index];
	}
	
	// 絞り込みボックス内のカードIDを設定.
	public void setCardBoxID(int index, CardDefine.CARD_ID card_id)
	{
		// Out-of-range indices are ignored; the unlocked count is not checked, so any of the five
		// slots can be set.
		if( index < 0 || index > 4 ){
			return;
		}
		iCardBoxIDs[index] = card_id;
	}
	
	// 絞り込み
	public int getCardBoxIndex(CardDefine.CARD_ID card_id)
	{
		// Returns the first matching slot or -1; asking for NONE yields the first empty slot among
		// all five.
		for( int i = 0; i < 5; i++ ){
			if( iCardBoxIDs[i] == card_id ){
				return i;
			}
		}
		return -1;
	}

	//指定した指定したCARD_IDは絞り込みに設定されていますか.
	public bool isEquipCard(CardDefine.CARD_ID card_id)
	{
		for( int i = 0; i < 5; i++ ){
			if( iCardBoxIDs[i] == card_id ){
				return true;
			}
		}
		return false;
	}
	
	//　デッキの解放数を変更.
	public void calDeckSlotCount(int value)
	{
		// Unclamped; a value below 24 is raised back to 24 on the next load.
		iDeckSlotCount += value;
	}

	//指定した指定したCARD_IDのデータは装備されているか.
	public bool isCardBox(CardDefine.CARD_ID card_id)
	{
		for( int i = 0; i < 5; i++ ){
			if( iCardBoxIDs[i] == card_id ){
				return true;
			}
		}
		return false;
	}

	//指定した指定したCARD_IDのデータは装備から削除.
	public bool deleteCardBox(CardDefine.CARD_ID card_id)
	{
		// Clears only the first slot holding the ID; the card itself stays in mCardList.
		for( int i = 0; i < 5; i++ ){
			if( iCardBoxIDs[i] == card_id ){
				iCardBoxIDs[i] = CardDefine.CARD_ID.NONE;
				return true;
			}
		}
		return false;
	}

	//Box解放状態からfalseのBoxを確保し返す.
	public int getEmptyCardBoxIndex()
	{
		// Only unlocked slots are searched, so with one unlocked slot the result is 0 or -1.
		int max = getBoxSlotCount();
		for (int i=0; i<max; i++ ) {
			if(getCardBoxID(i) == CardDefine.CARD_ID.NONE){
				return i;
			}
		}
		return -1;
	}

	//Boxスロットに詰められているいるカード数.
	public int getCardBoxCardCount()
	{
		int count = 0;
		for( int i = 0; i < 5; i++ ){
			// Counts slots whose numeric ID is above zero, whether or not the slot is unlocked.
			if( ((int)iCardBoxIDs[i]) > 0 ){
				count++;
			}
		}
		return count;
	}

	//[次の出撃]状態のカードがあるか.
	public bool isAttendance()
	{
		int count = getCardCount();
		// True as soon as any owned card is in the ready state.
		for( int i = 0; i < count; i++ ){
			CardDataUnit data = getCardDataByIndex(i);
			if (data.getState() == CardDefine.STATE_ATTENDANCE_READY){
				return true;
			}	
		}
		return false;
	}

	//Boxにセットしてあるカードが装備時効果カードなら
	//指定確率で[次の出撃]状態にセットします.
	public void checkAttendance()
	{
		CardDefine.CARD_ID card_id = CardDefine.CARD_ID.NONE;
		int card_lv = 0;
		int level = 0;


		// First pass rolls each boxed attendance card once, using its probability truncated to
		// int.
		for( int i = 0; i < 5; i++ ){
			if( ((int)iCardBoxIDs[i]) > 0 ){
				CardDataUnit data = getCardDataByCardID(iCardBoxIDs[i]);
				if( data != null ){
					card_id = data.getCardID();
					card_lv = data.getClassLevel();
					level = data.getLevel();

					if( CardDefine.isAttendanceCard(card_id) ){
						if( CardDefine.isApply(card_id,(int)CardDefine.getProbability(card_id,card_lv,level) ) ){
							data.setState(CardDefine.STATE_ATTENDANCE_READY);
						}
					}
				}
			}
		}

		//追加の装備はCard1スロットとは別に付与される.
		int max = getCardCount();
		// Second pass rolls every owned attendance card that also has a possession effect, boxed
		// or not, so such a card in the box gets two chances; states are only set to ready here,
		// never cleared.
		for( int i = 0; i < max; i++ ){
			CardDataUnit data = getCardDataByIndex(i);

			card_id = data.getCardID();
			card_lv = data.getClassLevel();
			level = data.getLevel();

			if( CardDefine.isAttendanceCard(card_id) &&
			    CardDefine.isPossessionEffect(card_id) ){
				if( CardDefine.isApply(card_id,(int)CardDefine.getProbability(card_id,card_lv,level) ) ){
					data.setState(CardDefine.STATE_ATTENDANCE_READY);
				}
			}
		}

		for( int i = 0; i < max; i++ ){
			CardDataUnit data = getCardDataByIndex(i);
			data.getState();
		}
	}

	//指定したカードが有効ならtrue.
	public bool isUseCard(CardDataUnit data)
	{
		// A null card, e.g. from an ID that is not owned, is never usable.
		if( data != null ){
			// Boxに詰められているか、もしくは常設効果カードならば.
			if( isCardBox( data.getCardID() ) ||
			    CardDefine.isPossessionEffect( data.getCardID() ) )
			{
				return true;
			}
		}
		return false;
	}

	//指定したCARD_IDは有効状態か.
	public bool isUseCardByID( CardDefine.CARD_ID card_id )
	{
		CardDataUnit data = getCardDataByCardID(card_id);
		if( isUseCard( data ) == true ){
			return true;
		}

		return false;
	}

	//カード効果の取得.
	public float getPercent(CardDefine.CARD_ID type)
	{
		CardDataUnit data = getCardDataByCardID(type);
		if( data != null ){	
			// The card's effect value for its class and level; 0 when the card is not owned.
			return CardDefine.getProbability(data.getCardID(),data.getClassLevel(),data.getLevel());
		}
		return 0;
	}

	//指定したカードを有効化.
	public void setGameStartDataCard( GameStartDataCard card )
	{
		int max = getCardCount();
		float reload = 0;
		float power = 0;
		float probability = 0;
		// Resets the target first, so bonuses of cards that are not usable now are left at
		// whatever init sets.
		card.init();

		for( int i = 0; i < max; i++ ){
			CardDataUnit data = getCardDataByIndex(i);

			// Only boxed or possession-effect cards contribute.
			if( isUseCard(data) == true ){
				probability = CardDefine.getProbability(data.getCardID(),data.getClassLevel(),data.getLevel());

				switch( data.getCardID() ){
				case CardDefine.CARD_ID.POINT:
					card.set(GameStartDataCard.CARD.POINT, probability);
					break;
				case CardDefine.CARD_ID.BULLETTIME:
					card.set(GameStartDataCard.CARD.BULLETTIME, probability);
					break;
					
				case CardDefine.CARD_ID.COIN:					
					card.set(GameStartDataCard.CARD.COIN, probability);
					break;
				case CardDefine.CARD_ID.EXP:
					card.set(GameStartDataCard.CARD.EXP, probability);
					break;

					//HadGun.
				case CardDefine.CARD_ID.HANDGUN_RELOAD:
					// Reload cards are stored negated, as a reduction.
					card.set(GameStartDataCard.CARD.HANDGUN_RELOAD, -probability);
					break;
				case CardDefine.CARD_ID.HANDGUN_POWER:
					card.set(GameStartDataCard.CARD.HANDGUN_POWER, probability);
					break;
				case CardDefine.CARD_ID.HANDGUN_CRITICAL:
					card.set(GameStartDataCard.CARD.HANDGUN_CRITICAL, probability);
					break;
					
					//MachineGun.
				case CardDefine.CARD_ID.MACHINEGUN_RELOAD:
					card.set(GameStartDataCard.CARD.MACHINEGUN_RELOAD, -probability);
					break;
				case CardDefine.CARD_ID.MACHINEGUN_POWER:
					card.set(GameStartDataCard.CARD.MACHINEGUN_POWER, probability);
					break;
				case CardDefine.CARD_ID.MACHINEGUN_CRITICAL:
					card.set(GameStartDataCard.CARD.MACHINEGUN_CRITICAL, probability);
					break;

					//ShotGun.
				case CardDefine.CARD_ID.SHOTGUN_RELOAD:
					card.set(GameStartDataCard.CARD.SHOTGUN_RELOAD, -probability);
					break;
				case CardDefine.CARD_ID.SHOTGUN_POWER:
					card.set(GameStartDataCard.CARD.SHOTGUN_POWER, probability);
					break;
				case CardDefine.CARD_ID.SHOTGUN_CRITICAL:
					card.set(GameStartDataCard.CARD.SHOTGUN_CRITICAL, probability);
					break;

					//BazookaGun.
				case CardDefine.CARD_ID.BAZOOKA_RELOAD:
					card.set(GameStartDataCard.CARD.BAZOOKA_RELOAD, -probability);
					break;
				case CardDefine.CARD_ID.BAZOOKA_POWER:
					card.set(GameStartDataCard.CARD.BAZOOKA_POWER, probability);
					break;
				case CardDefine.CARD_ID.BAZOOKA_CRITICAL:
					card.set(GameStartDataCard.CARD.BAZOOKA_CRITICAL, probability);
					break;

					//MinigunGun.
				case CardDefine.CARD_ID.MINIGUN_RELOAD:
					card.set(GameStartDataCard.CARD.MINIGUN_RELOAD, -probability);
					break;
				case CardDefine.CARD_ID.MINIGUN_POWER:
					card.set(GameStartDataCard.CARD.MINIGUN_POWER, probability);
					break;
				case CardDefine.CARD_ID.MINIGUN_CRITICAL:
					card.set(GameStartDataCard.CARD.MINIGUN_CRITICAL, probability);
					break;
					
					
					//SubmachinegunGun.
				case CardDefine.CARD_ID.SUBMACHINEGUN_RELOAD:
					card.set(GameStartDataCard.CARD.SUBMACHINEGUN_RELOAD, -probability);
					break;
				case CardDefine.CARD_ID.SUBMACHINEGUN_POWER:
					card.set(GameStartDataCard.CARD.SUBMACHINEGUN_POWER, probability);
					break;
				case CardDefine.CARD_ID.SUBMACHINEGUN_CRITICAL:
					card.set(GameStartDataCard.CARD.SUBMACHINEGUN_CRITICAL, probability);
					break;
				case CardDefine.CARD_ID.ATTACK:
					// The generic attack card is not set directly; its value is held and added to
					// all six weapon powers after the loop, and if several usable ATTACK cards
					// exist, the last one's value is kept.
					power = probability;
					break;
				case CardDefine.CARD_ID.HEADSHOT_POINT:
					card.set(GameStartDataCard.CARD.HEADSHOT_POINT, probability);
					break;
				case CardDefine.CARD_ID.HEADSHOT_ATTACK:
					card.set(GameStartDataCard.CARD.HEADSHOT_ATTACK, probability);
					break;
				case CardDefine.CARD_ID.BOOM_DAMAGE:
					card.set(GameStartDataCard.CARD.BOOM_DAMAGE, probability);
					break;
				case CardDefine.CARD_ID.TANKZOMBIE_DAMAGE:
					card.set(GameStartDataCard.CARD.TANKZOMBIE_DAMAGE, probability);
					break;
				case CardDefine.CARD_ID.BOSS_DAMAGE:
					card.set(GameStartDataCard.CARD.BOSS_DAMAGE, probability);
					break;

				case CardDefine.CARD_ID.BULLET_DROP:
					card.set(GameStartDataCard.CARD.BULLET_DROP, probability);
					break;
				case CardDefine.CARD_ID.RELOAD:
					// The generic reload value is likewise negated and held for the six weapon
					// reload slots.
					reload = -probability;
					break;
				case CardDefine.CARD_ID.FEMALEZOMBIE_POINT:
					card.set(GameStartDataCard.CARD.FEMAIL_POINT, probability);
					break;
				case CardDefine.CARD_ID.MALEZOMBIE_POINT:
					card.set(GameStartDataCard.CARD.MAIL_POINT, probability);
					break;
				case CardDefine.CARD_ID.TANKZOMBIE_POINT:
					card.set(GameStartDataCard.CARD.TANK_POINT, probability);
					break;
				case CardDefine.CARD_ID.ANIMALZOMBIE_POINT:
					card.set(GameStartDataCard.CARD.ANIMAL_POINT, probability);
					break;
				case CardDefine.CARD_ID.MALEZOMBIE_DAMAGEUP:
					card.set(GameStartDataCard.CARD.MAIL_DAMAGE, probability);
					break;
				case CardDefine.CARD_ID.FEMALEZOMBIE_DAMAGEUP:
					card.set(GameStartDataCard.CARD.FEMAIL_DAMAGE, probability);
					break;
				case CardDefine.CARD_ID.ANIMALZOMBIE_DAMAGEUP:
					card.set(GameStartDataCard.CARD.ANIMAL_DAMAGE, probability);
					break;
				}
			}
		}

		// Applied after the loop with add rather than set, so it combines with the per-weapon
		// values set above whatever the list order.
		if( reload != 0 ){
			card.add(GameStartDataCard.CARD.HANDGUN_RELOAD,      reload);
			card.add(GameStartDataCard.CARD.MACHINEGUN_RELOAD,   reload);
			card.add(GameStartDataCard.CARD.SHOTGUN_RELOAD,      reload);
			card.add(GameStartDataCard.CARD.BAZOOKA_RELOAD,      reload);
			card.add(GameStartDataCard.CARD.MINIGUN_RELOAD,      reload);
			card.add(GameStartDataCard.CARD.SUBMACHINEGUN_RELOAD,reload);
		}
		if( power != 0 ){
			card.add(GameStartDataCard.CARD.HANDGUN_POWER,      power);
			card.add(GameStartDataCard.CARD.MACHINEGUN_POWER,   power);
			card.add(GameStartDataCard.CARD.SHOTGUN_POWER,      power);
			card.add(GameStartDataCard.CARD.BAZOOKA_POWER,      power);
			card.add(GameStartDataCard.CARD.MINIGUN_POWER,      power);
			card.add(GameStartDataCard.CARD.SUBMACHINEGUN_POWER,power);
		}
	}

	//ゲット済みのカードを確認
	public void checkOpenedCardIDs()
	{
		// Does nothing before the list exists; creates the table at iOpenedCardIDsCount entries if
		// it is missing.
		if( mCardList != null ){
			int cnt = getCardCount();
			if (bOpenedCardIDs == null) {
				bOpenedCardIDs = new bool[iOpenedCardIDsCount]; 
				for( int i = 0; i < iOpenedCardIDsCount; i++ ){
					bOpenedCardIDs[i] = false;
				}
			}
			for( int i = 0; i < cnt; i++ ){
				CardDataUnit data = mCardList[i];
				if( data != null ){
					// Card ID minus 1 gives the flag, e.g. ID 5 sets entry 4; IDs that map outside
					// the table are skipped.
					int flag_index = (int)(data.getCardID())-1;
					if( flag_index >= 0 && flag_index < iOpenedCardIDsCount
					    && bOpenedCardIDs[flag_index] == false )
					{
						bOpenedCardIDs[flag_index] = true;
					}
				}
			}
		}
	}

	// 今までに手に入ったIDの数を取得.
	public int getOpendCardCount()
	{
		// Needs the table to exist, so init or load must have run.
		int count = 0;
		for( int i = 0; i < iOpenedCardIDsCount; i++ ){
			if( bOpenedCardIDs[i] == true ){
				count++;
			}
		}

		return count;
	}

	// カードを獲得済みに設定.
	public void setOpendCardCard( CardDefine.CARD_ID card_type )
	{
		// Same ID-minus-1 mapping as checkOpenedCardIDs; out-of-range IDs are ignored and flags
		// are never cleared.
		int flag_index	= (int)card_type - 1;

		if(flag_index >= 0 && flag_index < iOpenedCardIDsCount
		   && bOpenedCardIDs[flag_index] == false ){
			bOpenedCardIDs[flag_index] = true;
		}
		return;
	}

	// カードを獲得済みかを取得.
	public bool isOpenedCard( CardDefine.CARD_ID card_type )
	{
		int flag_index	= (int)card_type - 1;

		// Out-of-range IDs report false.
		if( flag_index >= 0 && flag_index < iOpenedCardIDsCount ){
			return bOpenedCardIDs[flag_index];
		}

		return false;
	}

};
