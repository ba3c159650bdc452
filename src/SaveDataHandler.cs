/// <summary>
/// Serializes typed values into a DataQueue in two passes. The addSize overloads sum a record's
/// byte size into iSaveSize, starting from the 8-byte header that setHeaderSize counts. The save
/// overloads then write the same values in the same order after saveHeader. Reading mirrors this:
/// loadHeader records where the record starts and its stored size, each load overload reads one
/// field back, chosen by the type of a dummy argument whose value is ignored, and setOffset moves
/// the read position past the whole record. Null objects and arrays write zeros, so sizes and read
/// order still line up.
/// </summary>
public class SaveDataHandler
{
	private int	iSaveSize;
	private int	iLoadSize;
	/// <summary>
	/// Read position of the queue just before the size field, captured by loadHeader and used by
	/// setOffset.
	/// </summary>
	private int	iOffset;
	
	public SaveDataHandler()
	{
		iSaveSize = 0;
		iLoadSize = 0;
	}

	public void  release()
	{
	}

	public int getSaveSize()
	{
		return iSaveSize;
	}

	public int getLoadSize()
	{
		return iLoadSize;
	}

	public void  setHeaderSize()
	{
		// Assigns rather than adds, so it must open a sizing pass; the two 4-byte ints are the
		// size and version that saveHeader writes.
		iSaveSize = 4+4;
	}
	
	public void  add(int count)
	{
		iSaveSize += count;
	}

	public int loadHeader(DataQueue queue)
	{
		// Taken before the size int is read, so the stored size, which includes the 8 header
		// bytes, is measured from this point.
		iOffset = queue.mGetOffset;
		iLoadSize = queue.GetInt();
		return queue.GetInt();	//version
	}

	public void  saveHeader(DataQueue queue, int size, int version)
	{
		queue.Add(size);
		queue.Add(version);
	}

	public void  setOffset(DataQueue queue)
	{
		// Jumps to the end of the record however much the loader read, so a reader that stops
		// early still leaves the queue at the next record; for example, offset 100 with stored
		// size 20 moves the position to 120.
		queue.mGetOffset = iOffset + iLoadSize;
	}

	public void addSize(int data)
	{
		iSaveSize += 4;
	}

	public void  save(DataQueue queue, int data)
	{
		queue.Add(data);
	}

	public int load(DataQueue queue, int data)
	{
		return queue.GetInt();
	}

	public void addSize(float data)
	{
		iSaveSize += 4;
	}

	public void save(DataQueue queue, float data)
	{
		queue.Add(data);
	}

	public float load(DataQueue queue, float data)
	{
		return queue.GetFloat();
	}

	public void addSize(int[] data, int len)
	{
		// Counts 4 bytes for the element count that save writes, plus 4 per element; a null array
		// still costs the count.
		iSaveSize += 4;
		if (data != null)
		{
			for (int i=0; i<len; ++i)
			{
				addSize(data[i]);
			}
		}
	}

	/// <summary>
	/// A null array writes a count of 0, so it loads back as an empty array.
	/// </summary>
	public void save(DataQueue queue, int[] data, int len)
	{
		queue.Add(data != null ? len : 0);
		if (data != null)
		{
			for (int i=0; i<len; ++i)
			{
				save(queue, data[i]);
			}
		}
	}

	public int[] load(DataQueue queue, int[] data)
	{
		int count = queue.GetInt();
		return load(queue, data, count);
	}

	public int[] load(DataQueue queue, int[] data, int count)
	{
		// The incoming array is ignored and a new one of the stored length is built; a count of 0
		// gives an empty array.
		data = new int[count];
		for (int i=0; i<count; ++i)
		{
			data[i] = queue.GetInt();
		}
		return data;
	}

	public void addSize(long size)
	{
		iSaveSize += 8;
	}

	public void save(DataQueue queue, long data)
	{
		queue.Add(data);
	}

	public long load(DataQueue queue, long data)
	{
		return queue.GetLong();
	}

	public void addSize(string str)
	{
		iSaveSize += StaticTools.getBufferLength(str);
	}

	public void save(DataQueue queue, string str)
	{
		queue.Add(str);
	}

	public string load(DataQueue queue, string str)
	{
		return queue.GetString();
	}

	public void addSize(bool data)
	{
		iSaveSize += 1;
	}

	public void save(DataQueue queue, bool data)
	{
		queue.Add(data);
	}

	public bool load(DataQueue queue, bool data)
	{
		return queue.GetBoolean();
	}

	public void addSize(CInt data)
	{
		if (data != null)
		{
			iSaveSize += data.getSize();
		}
		else
		{
			// Matches the single int 0 that save writes for a null CInt.
			iSaveSize += 4;
		}
	}

	public void save(DataQueue queue, CInt data)
	{
		if (data != null)
		{
			data.save(queue);
		}
		else
		{
			queue.Add(0);
		}
	}

	public CInt load(DataQueue queue, CInt data)
	{
		// The CInt constructor reads its own bytes from the queue; a null saved as int 0 is read
		// back through the same constructor, so this returns an object, not null.
		return new CInt(queue);
	}

	public void addSize(CInt[] data, int len)
	{
		iSaveSize += 4;
		if (data != null)
		{
			for (int i=0; i<len; ++i)
			{
				addSize(data[i]);
			}
		}
	}

	public void save(DataQueue queue, CInt[] data, int len)
	{
		if (data != null)
		{
			queue.Add(len);
			for (int i=0; i<len; ++i)
			{
				save(queue, data[i]);
			}
		}
		else
		{
			// A null array writes count 0, so load returns an empty array for it.
			queue.Add(0);
		}
	}

	public CInt[] load(DataQueue queue, CInt[] data)
	{
		int count = queue.GetInt();
		return load(queue, data, count);
	}

	public CInt[] load(DataQueue queue, CInt[] data, int count)
	{
		data = new CInt[count];
		for (int i=0; i<count; ++i)
		{
			data[i] = new CInt(queue);
		}
		return data;
	}

	public void addSize(CLong data)
	{
		if (data != null)
		{
			iSaveSize += data.getSize();
		}
		else
		{
			// Matches the 8-byte 0L that save writes for a null CLong.
			iSaveSize += 8;
		}
	}

	public void save(DataQueue queue, CLong data)
	{
		if (data != null)
		{
			data.save(queue);
		}
		else
		{
			queue.Add(0L);
		}
	}

	public CLong load(DataQueue queue, CLong data)
	{
		return new CLong(queue);
	}

	public void addSize(CLong[] data, int len)
	{
		iSaveSize += 4;
		if (data != null)
		{
			for (int i=0; i<len; ++i)
			{
				addSize(data[i]);
			}
		}
	}

	public void save(DataQueue queue, CLong[] data, int len)
	{
		if (data != null)
		{
			queue.Add(len);
			for (int i=0; i<len; ++i)
			{
				save(queue, data[i]);
			}
		}
		else
		{
			queue.Add(0);
		}
	}

	public CLong[] load(DataQueue queue, CLong[] data)
	{
		int count = queue.GetInt();
		return load(queue, data, count);
	}

	public CLong[] load(DataQueue queue, CLong[] data, int count)
	{
		data = new CLong[count];
		for (int i=0; i<count; ++i)
		{
			data[i] = new CLong(queue);
		}
		return data;
	}
}
