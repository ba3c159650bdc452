/// <summary>
/// A fixed-capacity byte buffer with a write cursor (mOffset) and a separate read cursor
/// (mGetOffset). Typed values are written with Add and read back in the same order with Get. Each
/// Add returns the new write offset. It returns the unchanged offset when the value does not fit,
/// and 0 when no buffer exists. Strings and byte arrays are stored behind a 4-byte length prefix.
/// Get calls read only up to mOffset and return a default value when too few bytes remain. Calling
/// InitGetPos rewinds reading without touching the data.
/// </summary>
public class DataQueue
{

public byte[ ] mBuffer; 			// 数据
public int mBufferSize;				// buffer长度
/// <summary>
/// End of the written data; each Get treats it as the read limit, not mBufferSize.
/// </summary>
public int mOffset;					// 读写下标（索引）

public int mGetOffset;				// get偏移
		
	// 构造函数
	public DataQueue( int size ){
		// When size is zero or less, mBuffer stays null, so every Add returns 0 and every Get
		// returns a default.
		Clear();

		if( size <= 0 ){
			return;
		}

		mBufferSize = size;
		mBuffer = new byte[size];
		
	}

	// 构造函数2
	public DataQueue( byte[] array ){
		Clear();

		if( array == null ){
			return;
		}
		
		if( array.Length == 0 ){
			return;
		}
		
		mBufferSize = array.Length;
		mBuffer = new byte[array.Length];
		
		for(int i=0; i < array.Length; i++ ){
			mBuffer[i] = array[i];
		}

		// The copied bytes count as already written, so they can be read back immediately.
		mOffset = array.Length;
	}
	
	// 构造函数3
	public DataQueue( byte[] array, int offset, int len ){
		Clear();

		if( array == null ){
			return;
		}

		if( len <= 0 ){
			return;
		}
		
		mBufferSize = len;
		mBuffer = new byte[len];
		
		for(int i=0; i < len; i++ ){
			// offset+len must lie inside array, or the indexing throws.
			mBuffer[i] = array[offset+i];
		}
		
		mOffset = len;
	}

	// 添加数据
	public int Add( int data ) {
		if( mBuffer == null ){
			return 0;
		}

		// A value that does not fit is not written. For example, with mBufferSize 10 and mOffset
		// 8, 8+4 > 10, so 8 is returned; callers detect failure by the offset not moving.
		if(  mOffset + 4 > mBufferSize ){
			return mOffset;
		} 

		Tools.Data.IntToByteArray(mBuffer,data,mOffset);

		mOffset += 4;	
		
		return mOffset;		
	}

	// 添加数据
	public int Add( long data ) {
		if( mBuffer == null ){
			return 0;
		}

		if(  mOffset + 8 > mBufferSize ){
			return mOffset;
		} 

		Tools.Data.LongToByteArray(mBuffer,data,mOffset);

		mOffset += 8;	
		
		return mOffset;		
	}

	// 添加数据
	public int Add( short data ) {
		if( mBuffer == null ){
			return 0;
		}

		if(  mOffset + 2 > mBufferSize ){
			return mOffset;
		} 

		Tools.Data.ShortToByteArray(mBuffer,data,mOffset);

		mOffset += 2;	
		
		return mOffset;		
	}

	
	// 添加数据
	public int Add( float data ) {
		if( mBuffer == null ){
			return 0;
		}

		if(  mOffset + 4 > mBufferSize ){
			return mOffset;
		} 

		Tools.Data.FloatToByteArray(mBuffer,data,mOffset);

		mOffset += 4;	
		
		return mOffset;		
	}

	// 添加数据
	public int Add( byte data ) {
		if( mBuffer == null ){
			return 0;
		}

		if(  mOffset + 1 > mBufferSize ){
			return mOffset;
		} 

		mBuffer[mOffset] = data;

		mOffset += 1;	
		
		return mOffset;		
	}

	// 添加数据
	public int Add( string data ) {
		if( mBuffer == null ){
			return 0;
		}

		// The string bytes go straight after the 4-byte slot reserved for the length prefix.
		int len = Tools.Data.StringToByteArray(data,mBuffer,mOffset+4);
		len += 1;		// '\0'
		
		if(  mOffset + len + 4 > mBufferSize ){
			return mOffset;
		} 

		// The stored length counts the terminator. If StringToByteArray returns 2, the prefix
		// holds 3 and mOffset advances by 7.
		Tools.Data.IntToByteArray(mBuffer,len,mOffset);

		mOffset += (len + 4);	
		
		return mOffset;		
	}

	// 添加数据
	public int Add( bool data ) {
		if( mBuffer == null ){
			return 0;
		}
		if(  mOffset + 1 > mBufferSize ){
			return mOffset;
		} 

		mBuffer[mOffset] = (byte)(data == false ? 0 : 1);
		++mOffset;

		return mOffset;		
	}
	
	
	// 添加数据
	public int Add( byte[] data ) {
		if( mBuffer == null ){
			return 0;
		}
		
		int len = data.Length;
		if(  mOffset + len + 4 > mBufferSize ){
			return mOffset;
		} 

		// The payload is copied after the prefix slot, then its length is written in front.
		for( int i = 0; i < len; ++i ){
			mBuffer[mOffset+4+i] = data[i];
		}

		Tools.Data.IntToByteArray(mBuffer,len,mOffset);

		mOffset += (len + 4);	
		
		return mOffset;		
	}

	// 添加数据
	public int Add( byte[] data, int offset, int len ) {
		if( mBuffer == null ){
			return 0;
		}
		
		if(  mOffset + len + 4 > mBufferSize ){
			return mOffset;
		} 

		for( int i = 0; i < len; ++i ){
			mBuffer[mOffset+4+i] = data[offset+i];
		}

		Tools.Data.IntToByteArray(mBuffer,len,mOffset);

		mOffset += (len + 4);	
		
		return mOffset;		
	}


	// 拿数据前初始化位置
	public void InitGetPos(){
		// Lets data already written be read again from the start.
		mGetOffset = 0;
	}


	// 获取整形
	public int GetInt() {
		if( mBuffer == null ){
			return 0;
		}
		
		if(  mGetOffset + 4 > mOffset ){
			// A short read leaves the cursor unchanged, and its 0 cannot be told apart from a
			// stored 0.
			return 0;
		} 

		int ret;
		ret = Tools.Data.GetIntFromByteArray( mBuffer, mGetOffset );

		mGetOffset += 4;	
		
		return ret;	
	}

	// 获取长整形
	public long GetLong() {
		if( mBuffer == null ){
			return 0;
		}
		
		if(  mGetOffset + 8 > mOffset ){
			return 0;
		} 

		long ret;
		ret = Tools.Data.GetLongFromByteArray( mBuffer, mGetOffset );

		mGetOffset += 8;	
		
		return ret;	
	}

	// 获取短整形
	public short GetShort() {
		if( mBuffer == null ){
			return 0;
		}
		
		if(  mGetOffset + 2 > mOffset ){
			return 0;
		} 

		short ret;
		ret = Tools.Data.GetShortFromByteArray( mBuffer, mGetOffset );

		mGetOffset += 2;	
		
		return ret;	
	}

	// 获取单精度浮点
	public float GetFloat() {
		if( mBuffer == null ){
			return 0.0f;
		}
		
		if(  mGetOffset + 4 > mOffset ){
			return 0.0f;
		} 

		float ret;
		ret = Tools.Data.GetFloatFromByteArray( mBuffer, mGetOffset );

		mGetOffset += 4;	
		
		return ret;	
	}

	// 拿到字节
	public byte GetByte(){
		if( mBuffer == null ){
			return 0;
		}
		
		if(  mGetOffset + 1 > mOffset ){
			return 0;
		} 

		byte ret;
		ret = mBuffer[mGetOffset];

		mGetOffset += 1;
		
		return ret;	
	}

	// 获取字符串
	public string GetString() {
		if( mBuffer == null ){
			return null;
		}
		
		if(  mGetOffset + 4 > mOffset ){
			return null;
		} 
		
		// 获取长度
		int len= GetInt();
		if( len <= 0 ){
			return null;
		}
		
		if(  len > mOffset - mGetOffset ){
			return null;
		} 
		
		string ret;
		// Reads len-1 bytes to leave out the terminator, but the cursor then skips all len.
		ret = Tools.Data.GetStringFromByteArray( mBuffer, mGetOffset, len-1 );
		
		mGetOffset += len;	
		
		return ret;		
	}

	// 获取布尔
	public bool GetBoolean() {
		if( mBuffer == null ){
			return false;
		}
		
		if(  mGetOffset + 1 > mOffset ){
			return false;
		} 
		
		bool ret = (mBuffer[mGetOffset] == 0 ? false : true);
		++mGetOffset;

		return ret;		
	}
	
	// 获取字节数组
	public byte[] GetByteArray() {
		if( mBuffer == null ){
			return null;
		}
		
		if(  mGetOffset + 4 > mOffset ){
			return null;
		} 
		
		int len = GetInt();
		// A length of 0 yields an empty array, whereas GetString returns null for 0.
		if(  len < 0 || len > mOffset - mGetOffset ){
			return null;
		} 

		int i=0;
		byte[] ret = new byte[len];
		for(i=0; i<len; ++i ){
			ret[i] = mBuffer[mGetOffset+i];
		}
		
		mGetOffset += len;	
		
		return ret;		
	}


	// 获取buffer
	public byte[] GetBuffer(){
		return mBuffer;
	}
	
	// 获取buffersize
	public int GetBufferSize(){
		return mBufferSize;
	}

	// 获取偏移
	public int GetOffset(){
		return mOffset;
	}

	// 获得数据大小
	public int GetDataSize(){
		// Bytes written but not yet read.
		return mOffset - mGetOffset;
	}


	
	// 清空
	public void Clear(){
		// Buffer contents and capacity are kept; later writes overwrite the old bytes.
		mOffset = 0;
		mGetOffset = 0;		
	}

	// 释放
	public void Release(){
		Clear();
		mBufferSize = 0;
		// After this, every Add returns 0 and every Get returns a default until the object is
		// rebuilt.
		mBuffer = null;
	}

	// 克隆
	public DataQueue Clone(){
		// The whole capacity is copied, not just the written part. With mBufferSize 0, the new
		// buffer is null and the loop does not run.
		DataQueue ret = new DataQueue( mBufferSize );

		for( int i=0; i<mBufferSize; ++i ){
			ret.mBuffer[i] = mBuffer[i];
		}
				
		ret.mBufferSize = mBufferSize;
		ret.mOffset = mOffset;
		ret.mGetOffset = mGetOffset;
		
		return ret;
	}

	// 克隆2
	public bool Clone( DataQueue bytequeue_ret ){
		if( bytequeue_ret == null ){
			return false;
		}

		// The target keeps its own larger capacity; only this buffer's bytes and both cursors are
		// copied into it.
		if( bytequeue_ret.mBufferSize < mBufferSize ){
			return false;
		}

		for( int i=0; i<mBufferSize; ++i ){
			bytequeue_ret.mBuffer[i] = mBuffer[i];
		}
				
		bytequeue_ret.mOffset = mOffset;
		bytequeue_ret.mGetOffset = mGetOffset;
		
		return true;
	}		
}
