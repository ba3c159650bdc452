/*
 * Keeps up to eight on/off received flags packed as bits of one int, and saves or loads that int
 * behind a versioned header through SaveDataHandler.
 */
using UnityEngine;

public class EventAlarmData : SaveBehavior {
	const int SAVE_VERSION = 1;

	int iRecvState;

	SaveDataHandler mSaveHandler;

	public EventAlarmData() {
		mSaveHandler = new SaveDataHandler();
	}

	public void free() {
	}

	public void init() {
		init(0);
	}

	public void init(int state) {
		iRecvState = state;
	}

	/// <summary>
	/// Reads the flags only when the stored header version is 1 or more, in the same order that
	/// save writes them.
	/// </summary>
	public void load(DataQueue queue) {
		if ( queue != null ) {
			free();

			int nVersion = mSaveHandler.loadHeader(queue);
			if ( nVersion >= 1 ) {
				iRecvState = queue.GetInt();
			}

			mSaveHandler.setOffset(queue);
		}
	}
	
	/// <summary>
	/// The size is the header plus 4 bytes for the one int field; save passes this size to
	/// saveHeader.
	/// </summary>
	public int getSaveSize() {
		int nVersion = SAVE_VERSION;
		
		mSaveHandler.setHeaderSize();
		if ( nVersion >= 1 ) {
			mSaveHandler.add(4);
		}
		
		int nSize = mSaveHandler.getSaveSize();
		return nSize;
	}
	
	public void save(DataQueue queue) {
		if ( queue != null ) {
			int nVersion = SAVE_VERSION;
			mSaveHandler.saveHeader(queue, getSaveSize(), nVersion);
			if ( nVersion >= 1 ) {
				mSaveHandler.save(queue, iRecvState);
			}
		}
	}
	
	public void log(string tag) {
		Log.Print("iRecvCount = " + iRecvState);
	}

	/** state option */
	int getOption(int index) {
		// Index 0 to 7 maps to a single bit; any other index returns 0, which leaves the flags
		// unchanged in setRecvState and makes getRecvState return false.
		switch( index ) {
		case 0: return 0x0001;
		case 1: return 0x0002;
		case 2: return 0x0004;
		case 3: return 0x0008;
		case 4: return 0x0010;
		case 5: return 0x0020;
		case 6: return 0x0040;
		case 7: return 0x0080;
		}
		return 0;
	}

	int optionEnable( int options, int enable ) {
		int result = options | enable;
		return result;
	}

	int optionDisable( int options, int disable ) {
		int result = options & ~disable;
		return result;
	}

	bool isOptionEnabled( int options, int check ) {
		bool result = ((options & check) != 0 )? true : false;
		return result;
	}
	
	/** set/get */
	public void setRecvState( int index, bool state ) {
		// Sets or clears one bit, e.g. flags 0b0101 with setRecvState(1, true) become 0b0111.
		int nOption = getOption(index);

		if ( state ) {
			iRecvState = optionEnable(iRecvState, nOption);
		} else {
			iRecvState = optionDisable(iRecvState, nOption);
		}
	}

	public bool getRecvState( int index ) {
		int nOption = getOption(index);
		return isOptionEnabled(iRecvState, nOption);
	}
}
