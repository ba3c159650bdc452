/*
 * Holds the roster of character units for one save: each unit's state, equip flag, class, level
 * and an order number read by getIndex, which is separate from its position in the list. init or
 * load builds the default units through set(); load then overwrites matching units with entries
 * read from a DataQueue, but only when the header version matches. save writes the header, the
 * count and every unit in the order load reads them back, and getSaveSize gives the size that goes
 * into that header. Queries scan the list by ID, by order number or by rank among equipped units.
 * The move methods reorder units by swapping order numbers between neighbours, and the list items
 * themselves never move. Until init or a matching load runs the list is null, and most getters
 * return a default such as 0, -1, null, false or a fixed ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterSaveData
{
	//=========================================================================
	// 定数.
	//=========================================================================
	const int SAVE_VERSION = 1;

	//=========================================================================
	// メンバ変数.
	//=========================================================================
	private List<CharacterDataUnit> mCharacterList = null;
	/// <summary>
	/// One handler serves load, getSaveSize and save for the object's whole life; getSaveSize
	/// restarts its total with setHeaderSize each time.
	/// </summary>
	private SaveDataHandler mSaveHandler = null;

	/// <summary>コンストラクタ</summary>
	public CharacterSaveData()
	{
		mSaveHandler = new SaveDataHandler();
	}
	
	/// <summary>解放処理</summary>
	public void release()
	{
		free();
	}
	
	/// <summary>解放</summary>
	public void free()
	{
		if (mCharacterList != null)
		{
			// Only the reference is dropped, so getters fall back to their empty-list defaults
			// until init or load builds a new list.
			mCharacterList = null;
		}
	}

	/// <summary>初期化</summary>
	/// <param></param>
	/// <returns>None</returns>
	public
	void init()
	{
		free();

		// The list must exist before set() runs, since setCharacterData ignores adds while the
		// list is null.
		mCharacterList = new List<CharacterDataUnit>();

		// キャラクター設定.
		set();
	}

	/// <summary>キャラクターの設定</summary>
	/// <param></param>
	/// <returns>None</returns>
	public
	void set()
	{
		CharacterDataUnit character = null;

		// With a count of 1 the loop runs once, and i = 0 is both the default index looked up and
		// the unit's first constructor argument.
		int CharacterCount = 1;

		PrefabManager.PLAYER character_id = PrefabManager.PLAYER.PLAYER_1;

		int state = 0;
		bool equip_flag = false;

		for (int i=0; i<CharacterCount; i++)
		{
			character_id = CharacterDefine.getCharacterIDByDefaultIndex(i);
			// PLAYER_1 starts in HAVE state and equipped; any other ID starts LOCK and unequipped.
			// All start at CLASS_D and MIN_LEVEL.
			if (character_id == PrefabManager.PLAYER.PLAYER_1)
            {
                state = (int)CharacterDataUnit.STATE.HAVE;
                equip_flag = true;
            }
            else
            {
                state = (int)CharacterDataUnit.STATE.LOCK;
                equip_flag = false;
            }

            character = new CharacterDataUnit(i, character_id, CharacterDefine.getCharacterName(character_id), state, CharacterDefine.CLASS_D, CharacterDefine.MIN_LEVEL, equip_flag);
            if (character != null)
            {
                setCharacterData(character);
            }
        }
	}

	/// <summary>読み込み</summary>
	/// <param></param>
	/// <returns>None</returns>
	public
	void load(DataQueue queue)
	{
		if (queue != null)
		{
			free();

			int version = mSaveHandler.loadHeader(queue);
			
			// On a version mismatch nothing after the header is read and the list stays null from
			// free(), so getters return their defaults; setOffset below still runs.
			if (version == SAVE_VERSION)
			{
				// Defaults are rebuilt first, so a save holding fewer entries still yields every
				// default unit, and saved entries only overwrite units whose IDs match.
				mCharacterList = new List<CharacterDataUnit>();

				// キャラクター設定.
				set();

				// 上書き.
				int saved_count = queue.GetInt();

				for (int i=0; i<saved_count; i++)
	            {
               		// Each entry is read from the queue even when no default unit has its ID; such
               		// an entry is then dropped.
               		CharacterDataUnit lData = new CharacterDataUnit(queue);
					CharacterDataUnit setData = getCharacterDataByID(lData.getID());
					if(setData != null)
					{
						// The saved order number, state, class, level and equip flag replace the
						// defaults, but the ID and name stay those of the default unit.
						setData.init(lData.getIndex(), setData.getID(), setData.getName(), lData.getState(), lData.getClassLevel(), lData.getLevel(), lData.isEquip());
					}
				}
			}

			mSaveHandler.setOffset(queue);
		}
	}
	
	/// <summary>保存に必要な容量を取得</summary>
	/// <param None></param>
	/// <returns>int 容量</returns>
	public
	int getSaveSize()
	{
		// The header, then the entry count and each entry, as save() writes them.
		mSaveHandler.setHeaderSize();
		int character_count = getCharacterCount();
		// Mirrors save: the count written with queue.Add is sized with addSize, and each unit adds
		// its own getSaveSize.
		mSaveHandler.addSize(character_count);
		for (int i = 0; i < character_count; i++)
		{
			mSaveHandler.add(getCharacterData(i).getSaveSize());
		}
		return mSaveHandler.getSaveSize();
	}

	/// <summary>保存</summary>
	/// <param></param>
	/// <returns>None</returns>
	public
	void save(DataQueue queue)
	{
		if (queue != null)
		{
			int version = SAVE_VERSION;
			// The size is computed before the header because the header carries it; after the
			// header, the count and then the units in list order must match what load reads.
			int save_size = this.getSaveSize();
			mSaveHandler.saveHeader(queue, save_size, version);

			int character_count = getCharacterCount();
			queue.Add(character_count);
			for (int i = 0; i < character_count; i++)
			{
				getCharacterData(i).save(queue);
			}
		}
	}

	//-------------------------------------------------------------------------
	/// <summary>リスト取得</summary>
	/// <param></param>
	/// <returns>List キャラクターリスト</returns>
	public
	List<CharacterDataUnit> getCharacterList()
	{
		// Returns the field itself, so changes callers make to the list show up in what save
		// writes.
		return mCharacterList;
	}

	//-------------------------------------------------------------------------
	/// <summary>キャラクターデータセット</summary>
	/// <param></param>
	/// <returns>None</returns>
	public
	void setCharacterData(CharacterDataUnit data)
		{
			if (mCharacterList != null)
			{
				mCharacterList.Add(data);
			}
		}

	/// <summary>キャラクターデータインデックスセット</summary>
	/// <param></param>
	/// <returns>None</returns>
	public
	void setCharacterData(int index, CharacterDataUnit data)
	{
		if (mCharacterList != null)
		{
			// Insert shifts later units by one list position without changing any order number, so
			// list position and order number can differ afterwards.
			mCharacterList.Insert(index, data);
		}
	}

	//-------------------------------------------------------------------------
	/// <summary>データ数取得</summary>
		/// <param></param>
		/// <returns>int 数</returns>
		public
		int getCharacterCount()
		{
			if (mCharacterList != null)
			{
				return mCharacterList.Count;
			}
			return 0;
		}

		/// <summary>キャラクターID取得</summary>
		/// <param>int index</param>
		/// <returns>int キャラクターID</returns>
		public
			PrefabManager.PLAYER getCharacterID(int index)
			{
				if (mCharacterList != null)
				{
					// index is a list position, and the List indexer throws when it is out of
					// range. With no list this returns PLAYER_1, whereas
					// getCharacterIDByOrderIndex returns NONE.
					return mCharacterList[index].getID();
				}
				return PrefabManager.PLAYER.PLAYER_1;
			}

		//-------------------------------------------------------------------------
		/// <summary>データ取得</summary>
		/// <param>int index</param>
		/// <returns>CharacterDataUnit データ</returns>
		public
		CharacterDataUnit getCharacterData(int index)
		{
			if (mCharacterList != null)
			{
				// index is a list position, not an order number; getCharacterDataOrder looks units
				// up by order number.
				return mCharacterList[index];
			}

			return null;
		}

		/// <summary>インデックスデータ取得</summary>
		/// <param>int index</param>
		/// <returns>CharacterDataUnit データ</returns>
		public
		CharacterDataUnit getCharacterDataOrder(int index)
		{
			if (mCharacterList != null)
			{
				int character_count = getCharacterCount();
				
				for (int i = 0; i < character_count; i++)
				{
					CharacterDataUnit lData = mCharacterList[i];
					
					// The first unit in list order whose order number matches is returned; with no
					// match the result is null.
					if (lData != null && lData.getIndex() == index)
					{
						return lData;
					}
				}
			}

			return null;
		}

		/// <summary>指定の位置から左に移動させる</summary>
		/// <param>int now_index</param>
		/// <returns>bool 成功 true,失敗 false</returns>
		public
		bool moveLeft(int now_index, int min_index)
		{
			// min_index is the lowest order number the unit may reach; at or below it nothing
			// moves.
			if (now_index <= min_index)
			{
				return false;
			}

			if (mCharacterList != null)
			{
				int character_count = getCharacterCount();

				int prev_now_index = -1;
				int prev_left_index = -1;


				for (int i=0; i<character_count; i++)
				{
					CharacterDataUnit lData = mCharacterList[i];

					if (lData != null)
					{
						// 左隣.
						if (lData.getIndex() == now_index-1)
						{
							prev_left_index = i;
						}
						// 現在位置.
						else if (lData.getIndex() == now_index)
						{
							prev_now_index = i;
						}
					}
				}
				
				// The swap happens only if both the unit and its left neighbour exist. Example:
				// with orders 0, 1 and 2, moveLeft(2, 0) gives the unit at 2 order 1 and the unit
				// at 1 order 2. A gap in the numbering makes the call return false.
				if (prev_now_index != -1 && prev_left_index != -1)
				{
					mCharacterList[prev_now_index].setIndex(now_index-1);
					mCharacterList[prev_left_index].setIndex(now_index);
					return true;
				}
			}
			return false;
		}

		/// <summary>指定の位置から右に移動させる</summary>
		/// <param>int now_index</param>
		/// <returns>bool 成功 true,失敗 false</returns>
		public
		bool moveRight(int now_index, int max_index)
		{
			// max_index is the highest order number the unit may reach; at or above it nothing
			// moves.
			if (now_index >= max_index)
			{
				return false;
			}

			if (mCharacterList != null)
			{
				int character_count = getCharacterCount();

				int prev_now_index = -1;
				int next_now_index = -1;


				for (int i=0; i<character_count; i++)
				{
					CharacterDataUnit lData = mCharacterList[i];

					if (lData != null)
					{					
						// 現在位置.
						if (lData.getIndex() == now_index)
						{
							prev_now_index = i;
						}
						// 右隣.
						else if (lData.getIndex() == now_index+1)
						{
							next_now_index = i;
						}
					}
				}
				
				// Example: with orders 0, 1 and 2, moveRight(0, 2) gives the unit at 0 order 1 and
				// the unit at 1 order 0.
				if (prev_now_index != -1 && next_now_index != -1)
				{
					mCharacterList[prev_now_index].setIndex(now_index+1);
					mCharacterList[next_now_index].setIndex(now_index);
					return true;
				}
			}
			return false;
		}

		/// <summary>装備キャラクターの序列移動</summary>
		/// <param>PrefabManager.PLAYER キャラクターID</param>
		/// <returns>None</returns>
		public
		void moveEquip(PrefabManager.PLAYER character_id)
		{
			// 装備されていない順序の最大値  -1 すれば、最後の装備の順序番号.
			int dst_index = getMaxEquipIndex()+1;
			// The target is one past the highest equipped order number, read from the flags at
			// call time. With units equipped at 0 and 1 it is 2, so a unit at 4 steps 4→3→2 and
			// stops when moveLeft(2, 2) returns false. If this unit is already flagged equipped,
			// its own order counts in the max and it stays put.
			CharacterDataUnit lData;
			do
			{
				// The unit is looked up again on each pass to read its updated order number; the
				// ID must be present, since a null result throws on getIndex.
				lData = getCharacterDataByID(character_id);
			}
			while (moveLeft(lData.getIndex(), dst_index));
		}

		/// <summary>無装備キャラクターの順序自動移動</summary>
		/// <param>PrefabManager.PLAYER キャラクターID</param>
		/// <returns>None</returns>
		public
		void moveUnequip(PrefabManager.PLAYER character_id)
		{
			// 無装備順序の最小値  -1 して、最後の装備の順序番号にする.
			int dst_index = getEquipCharacterCount()-1;
			// The target is the last order number an equipped unit can hold. With 3 equipped it is
			// 2, so a unit at 0 steps 0→1→2 and stops. The count is taken from the flags at call
			// time.
			CharacterDataUnit lData;
			do
			{
				lData = getCharacterDataByID(character_id);
			}
			while (moveRight(lData.getIndex(), dst_index));
		}

		/// <summary>装備されキャラクターの中で順序が最大の値取得</summary>
		/// <param>None</param>
		/// <returns>int 順序値</returns>
		public
		int getMaxEquipIndex()
		{
			// The result is -1 when nothing is equipped, so moveEquip then targets order 0.
			int dst_index = -1;

			if (mCharacterList != null)
			{
				int character_count = getCharacterCount();
				for (int i=0; i<character_count; i++)
				{
					CharacterDataUnit lData = mCharacterList[i];
					if (lData != null)
					{
						if (lData.isEquip() && dst_index < lData.getIndex())
						{
							dst_index = lData.getIndex();
						}
					}
				}
			}

			return dst_index;
		}

		/// <summary>装備キャラクターの順序取得</summary>
		/// <param>PrefabManager.PLAYER キャラクターID</param>
		/// <returns>int 順序値</returns>
		public
		int getEquipCharacterOrderIndexByID(PrefabManager.PLAYER character_id)
		{
			if (mCharacterList != null)
			{
				int character_count = getCharacterCount();
				for (int i=0; i<character_count; i++)
				{
					CharacterDataUnit lData = mCharacterList[i];
					// Returns -1 for an ID that is absent or not equipped.
					if (lData.isEquip())
					{
						if (lData.getID() == character_id)
						{
							return lData.getIndex();
						}
					}
				}
			}

			return -1;
		}

		/// <summary>キャラクターの順序取得</summary>
		/// <param>PrefabManager.PLAYER キャラクターID</param>
		/// <returns>int 順序値</returns>
		public
		int getCharacterOrderIndexByID(PrefabManager.PLAYER character_id)
		{
			if (mCharacterList != null)
			{
				int character_count = getCharacterCount();
				for (int i=0; i<character_count; i++)
				{
					if (mCharacterList[i].getID() == character_id)
					{
						return mCharacterList[i].getIndex();
					}
				}
			}

			return -1;
		}
		
		/// <summary>インデックスデータ取得</summary>
		/// <param>int index</param>
		/// <returns>int キャラID</returns>
		public
		PrefabManager.PLAYER getCharacterIDByOrderIndex(int index)
		{
			if (mCharacterList != null)
			{
				int character_count = getCharacterCount();
				
				for (int i = 0; i < character_count; i++)
				{
					CharacterDataUnit lData = mCharacterList[i];
					
					// Returns NONE when no unit holds this order number.
					if (lData.getIndex() == index)
					{
						return lData.getID();
					}
				}
			}

			return PrefabManager.PLAYER.NONE;
		}

	/// <summary>データ取得</summary>
	/// <param>PrefabManager.PLAYER キャラクターID</param>
	/// <returns>CharacterDataUnit キャラクターデータ</returns>
	public
	CharacterDataUnit getCharacterDataByID(PrefabManager.PLAYER character_id)
	{
		if (mCharacterList != null)
		{
			int character_count = getCharacterCount();
			
			for (int i = 0; i < character_count; i++)
			{
				CharacterDataUnit lData = mCharacterList[i];
				
				// The first match in list order is returned; the result is null when the ID is
				// absent or there is no list.
				if (lData != null && lData.getID() == character_id)
				{
					return lData;
				}
			}
		}

		return null;
	}

		/// <summary>指定のキャラクターのレベルをアップさせる</summary>
		/// <param>PrefabManager.PLAYER キャラクターID</param>
		/// <returns>bool 成功 true 失敗 false</returns>
		public
		bool upgradeLevel(PrefabManager.PLAYER character_id)
		{
			if (mCharacterList != null)
			{
				int character_count = getCharacterCount();
				
				for (int i = 0; i < character_count; i++)
				{
					CharacterDataUnit lData = mCharacterList[i];
					
					// Only the first unit with this ID is upgraded, and its own result is
					// returned; the result is false when no unit matches.
					if (lData.getID() == character_id)
					{
						return lData.upgradeLevel();
					}
				}
			}

			return false;
		}

		/// <summary>指定のキャラクターの転職回数をアップさせる</summary>
		/// <param>PrefabManager.PLAYER キャラクターID</param>
		/// <returns>bool 成功 true 失敗 false</returns>
		public
		bool upgradeClass(PrefabManager.PLAYER character_id)
		{
			if (mCharacterList != null)
			{
				int character_count = getCharacterCount();
				
				for (int i = 0; i < character_count; i++)
				{
					CharacterDataUnit lData = mCharacterList[i];
					
					// As in upgradeLevel, only the first unit with a matching ID is upgraded.
					if (lData.getID() == character_id)
					{
						return lData.upgradeClass();
					}
				}
			}
			
			return false;
		}

		/// <summary>装備しているキャラクター数取得</summary>
		/// <param>None</param>
		/// <returns>int 数</returns>
		public
		int getEquipCharacterCount()
		{
			int count = 0;
			if (mCharacterList != null)
			{
				int character_count = getCharacterCount();
				
				for (int i = 0; i < character_count; i++)
				{
					if (mCharacterList[i].isEquip())
					{
						count ++;
					}
				}
			}

			return count;
		}

		/// <summary>
		/// Counts units in HAVE state, whatever their equip flag.
		/// </summary>
		public
		int getHaveCharacterCount()
		{
			int Count = 0;
			if (mCharacterList != null)
			{
				int character_count = getCharacterCount();
				
				for (int i = 0; i < character_count; i++)
				{
					if (mCharacterList[i].getState() == (int)CharacterDataUnit.STATE.HAVE)
					{
						Count ++;
					}
				}
			}
			
			return Count;
		}

		/// <summary>装備しているキャラクターデータ取得</summary>
		/// <param>int index</param>
		/// <returns>CharacterDataUnit データ</returns>
		public
		CharacterDataUnit getEquipCharacterData(int index)
		{
			if (mCharacterList != null)
			{
				int count = 0;
				int character_count = getCharacterCount();
				
				for (int i = 0; i < character_count; i++)
				{
					CharacterDataUnit lData = mCharacterList[i];
					
					// index ranks equipped units by list position, not order number. With equipped
					// units at positions 1 and 3, index 0 gives position 1 and index 1 gives
					// position 3. Any index past the last equipped unit gives null.
					if (lData.isEquip())
					{
						if (count == index)
						{
							return lData;
						}
						count ++;
					}
				}
			}

			return null;
		}

		/// <summary>装備しているキャラクターID取得</summary>
		/// <param>int index</param>
		/// <returns>int キャラクターID</returns>
		public
		PrefabManager.PLAYER getEquipCharacterID(int index)
		{
			// Returns NONE when no equipped unit has this rank.
			if (getEquipCharacterData(index) != null)
			{
				return getEquipCharacterData(index).getID();
			}

			return PrefabManager.PLAYER.NONE;
		}

		/// <summary>装備しているキャラクターのインデックス取得</summary>
		/// <param>PrefabManager.PLAYER キャラクターID</param>
		/// <returns>int インデックス</returns>
		public
		int getEquipCharacterIndex(PrefabManager.PLAYER character_id)
		{
			if (mCharacterList != null)
			{
				int count = 0;
				int character_count = getCharacterCount();
				
				for (int i = 0; i < character_count; i++)
				{
					CharacterDataUnit lData = mCharacterList[i];
					
					if (lData.isEquip())
					{
						if (lData.getID() == character_id)
						{
							return count;
						}
						count ++;
					}
				}
			}

			// Also returns 0 when the ID is absent or not equipped, which is the same value the
			// first equipped unit gets.
			return 0;
		}

		/// <summary>所持しているキャラクターデータの中にタイプが含まれているかどうか取得</summary>
		/// <param></param>
		/// <returns>bool 存在している true,存在していない false</returns>
		public
		bool hasCharacterType(int type)
		{
			if (mCharacterList != null)
			{
				int character_count = getCharacterCount();
				
				for (int i = 0; i < character_count; i++)
				{
					CharacterDataUnit d = mCharacterList[i];
					
					// Only units in HAVE state are checked; units in any other state are ignored.
					if (d.getState() == (int)CharacterDataUnit.STATE.HAVE)
					{
						if (CharacterDefine.getType(d.getID()) == type)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>ゲーム中に使用するキャラクターのタイプを取得(同じ種類のキャラしか装備できないので、１つでもいれば取れる)</summary>
		/// <param></param>
		/// <returns>int タイプ</returns>
		public
		int getGamePlayCharacterType()
		{
			int count = getEquipCharacterCount();
			// link_type 0 means no type has been taken yet. The result is 0 when nothing is
			// equipped, and -1 as soon as an equipped unit's type differs from the one taken. A
			// first unit whose type is 0 leaves link_type unset, so the next unit's type is taken
			// instead.
			int link_type = 0;
			for (int i = 0; i < count; i++)
			{
				CharacterDataUnit d = getEquipCharacterData(i);

				if (d != null)
				{
					if (link_type == 0)
					{
						link_type = CharacterDefine.getType(d.getID());
					}
					else
					{
						// 種類違いキャラ.
						if (link_type != CharacterDefine.getType(d.getID()))
						{
							return -1;
						}
					}
				}
			}
			return link_type;
		}

		/// <summary>ストーリー解放キャラ</summary>
		/// <param>int index</param>
		/// <returns>bool</returns>
		public
		bool isUnlockCharacter(int index)
		{
			// index is a list position. The result is true only for state UNLOCK together with
			// show state ON.
			CharacterDataUnit cdata = getCharacterData(index);

			if (cdata != null && cdata.getState() == (int)CharacterDataUnit.STATE.UNLOCK && cdata.getShowState() == CharacterDataUnit.SHOW_STATE.ON)
			{
				return true;
			}

			return false;
		}

		/// <summary>ストーリー解放キャラがあるかどうか</summary>
		/// <param></param>
		/// <returns>bool</returns>
		public
		bool hasUnlockCharacter()
		{		
			int character_count = getCharacterCount();
			
			for (int i = 0; i < character_count; i++)
			{
				// Checks each list position in turn and stops at the first match.
				if (isUnlockCharacter(i))
				{
					return true;
				}
			}
			
			return false;
		}

		/// <summary>ストーリー解放キャラ</summary>
		/// <param></param>
		/// <returns>CharacterDataUnit データ</returns>
		public
		CharacterDataUnit getUnlockCharacter()
		{		
			int character_count = getCharacterCount();
			
			for (int i = 0; i < character_count; i++)
			{
				CharacterDataUnit cdata = getCharacterData(i);

				// Same test as isUnlockCharacter; the first match in list order is returned.
				if (cdata != null && cdata.getState() == (int)CharacterDataUnit.STATE.UNLOCK && cdata.getShowState() == CharacterDataUnit.SHOW_STATE.ON)
				{
					return cdata;
				}
			}
			
			return null;
		}

		/// <summary>表示状態リセット</summary>
		/// <param>PrefabManager.PLAYER キャラクターID</param>
		/// <returns>None</returns>
		public
		void resetShowState(PrefabManager.PLAYER character_id)
		{
			CharacterDataUnit cdata = getCharacterDataByID(character_id);

			if (cdata != null)
			{
				// Setting OFF stops this unit matching isUnlockCharacter and getUnlockCharacter;
				// an unknown ID is ignored.
				cdata.setShowState(CharacterDataUnit.SHOW_STATE.OFF);
			}
		}

		public
		void log(string tag)
		{
		}
	
}
