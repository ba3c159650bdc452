/*
 * Holds a fixed number of purchase entries, each with a count, a bonus count, a price type, a
 * price and an optional code, kept in parallel arrays that share one index. The constructor sizes
 * every array. The public set overloads fill entries in call order through an internal cursor. The
 * getters read entries by index and return 0 or null for any index outside 0 to count-1. release
 * drops every entry and array, so it should be the last call made on an instance.
 */
using UnityEngine;

public class ChargeUnit {
	// What a shop bundle gives, in asset types (MenuString.getChargeTypeString).
	public enum TYPE { ITEM = AssetDefine.TYPE_DIAMOND, COIN = AssetDefine.TYPE_COIN, SPECIAL = AssetDefine.TYPE_SPECIAL_15 }
	// Price types: 1 is paid in money.
	public enum PriceType { PRICE_BY_WON = AssetDefine.TYPE_MONEY }

	/// <summary>
	/// Number of entries, fixed at construction; it bounds every index check, even after release.
	/// </summary>
	int iCount;
	CInt[] mPriceCount;
	CInt[] mPriceType;
	CInt[] mPrice;
	/// <summary>
	/// Charge codes start null because the constructor only fills the CInt arrays; entries written
	/// through the shortest set overload stay null.
	/// </summary>
	string[] mChargeCode;
	CInt[] mBonusCount;
	/// <summary>
	/// Cursor for the next entry the public set overloads will write; it only moves forward.
	/// </summary>
	int iIndex;

	public ChargeUnit(int count) {
		iCount = count;
		mPriceCount = new CInt[iCount];
		mPriceType = new CInt[iCount];
		mPrice = new CInt[iCount];
        mChargeCode = new string[iCount];
		mBonusCount = new CInt[iCount];

		for ( int i=0 ; i<iCount ; i++ ) {
			mPriceCount[i] = new CInt();
			mPriceType[i] = new CInt();
			mPrice[i] = new CInt();
			mBonusCount[i] = new CInt();
		}

		iIndex = 0;
	}

	public void release() {
		if ( mPriceCount != null ) {
			for ( int i=0 ; i<iCount ; i++ ) {
				if ( mPriceCount[i] != null ) {
					mPriceCount[i].release();
					mPriceCount[i] = null;
				}
			}
			mPriceCount = null;
		}

		if ( mPriceType != null ) {
			for ( int i=0 ; i<iCount ; i++ ) {
				if ( mPriceType[i] != null ) {
					mPriceType[i].release();
					mPriceType[i] = null;
				}
			}
			mPriceType = null;
		}

		if ( mPrice != null ) {
			for ( int i=0 ; i<iCount ; i++ ) {
				if ( mPrice[i] != null ) {
					mPrice[i].release();
					mPrice[i] = null;
				}
			}
			mPrice = null;
		}

		if ( mBonusCount != null ) {
			for ( int i=0 ; i<iCount ; i++ ) {
				if ( mBonusCount[i] != null ) {
					mBonusCount[i].release();
					mBonusCount[i] = null;
				}
			}
			mBonusCount = null;
		}

		if ( mChargeCode != null ) {
			for ( int i=0 ; i<iCount ; i++ ) {
				if ( mChargeCode[i] != null ) {
					mChargeCode[i] = null;
				}
			}
			mChargeCode = null;
		}
	}

	/// <summary>
	/// Writes one slot directly; an out-of-range index is ignored without error.
	/// </summary>
	void set(int index, int price_count, int bonus_count, int price_type, int price, string charge_code) {
		if ( index < 0 || index > (iCount-1) ) {
			return;
		}

		mPriceCount[index].set(price_count);
		mPriceType[index].set(price_type);
		mPrice[index].set(price);
        mBonusCount[index].set(bonus_count);
        mChargeCode[index] = charge_code;
	}

	/// <summary>
	/// Fills the slot at the cursor and advances it, so entries keep call order; once count entries
	/// are written, further calls do nothing.
	/// </summary>
	public void set(int price_count, int bonus_count, int price_type, int price, string charge_code) {
		if ( iIndex < 0 || iIndex > (iCount-1) ) {
			return;
		}
		set(iIndex, price_count, bonus_count, price_type, price, charge_code);
		++iIndex;
	}

	public void set(int price_count, int price_type, int price, string charge_code) {
		set(price_count, 0, price_type, price, charge_code);
	}

	/// <summary>
	/// Like the four-argument overload it stores bonus 0, and it also leaves the charge code null.
	/// </summary>
	public void set(int price_count, int price_type, int price) {
		set(price_count, 0, price_type, price, null);
	}

	public void setPrice( int index, int price) {
		if ( index < 0 || index > (iCount-1) ) {
			return;
		}
		mPrice[index].set(price);
	}

	public int getCount() {
		return iCount;
	}

	public int getPriceCount( int index) {
		if ( index < 0 || index > (iCount-1) ) {
			return 0;
		}
		return mPriceCount[index].get();
	}

	public int getPriceType( int index) {
		if ( index < 0 || index > (iCount-1) ) {
			return 0;
		}
		return mPriceType[index].get();
	}

	public int getPrice( int index) {
		if ( index < 0 || index > (iCount-1) ) {
			return 0;
		}
		return mPrice[index].get();
	}

	public int getBonusCount( int index) {
		if ( index < 0 || index > (iCount-1) ) {
			return 0;
		}
		return mBonusCount[index].get();
	}

	/// <summary>
	/// Count without the bonus, e.g. count 110 with bonus 10 gives 100.
	/// </summary>
	public int getOriginalCount( int index) {
		if ( index < 0 || index > (iCount-1) ) {
			return 0;
		}
		return mPriceCount[index].get() - mBonusCount[index].get();
	}

	/// <summary>
	/// An out-of-range index yields price 0, so the product is 0.
	/// </summary>
	public int multiplePrice( int index, int value) {
		return getPrice(index) * value;
	}

	public string getChargeCode(int index) {
		if ( index < 0 || index > (iCount-1) ) {
			return null;
		}
		return mChargeCode[index];
	}
}
