/*
 * Persists a small record in one save file through SaveFile: the EU flag, the GDPR agreement, the
 * UUID, the terms agreement and the title show count. VelrovoSaveData does the binary encoding
 * through DataQueue, and VelrovoSave holds a single static cached copy. Each saveFile overload
 * loads the file on first use, changes the one field chosen by INDEX, and rewrites the whole
 * record. The static getters never load anything; before loadFile or any saveFile call they return
 * false, null or 0.
 */
using UnityEngine;

public class VelrovoSaveData
{
	private bool isEUCountry;
	private bool isAgreeGDPR;
	private string strUUID;
	private bool isAgreeTerms;
	private int iTitleShowCount;

	/// <summary>
	/// Reads the fields in the same order getData writes them. A null buffer gives all defaults.
	/// </summary>
	public VelrovoSaveData(byte[] buff)
	{
		if (buff != null)
		{
			DataQueue queue = new DataQueue(buff);
			isEUCountry = queue.GetBoolean();
			isAgreeGDPR = queue.GetBoolean();
			strUUID = queue.GetString();
			isAgreeTerms = queue.GetBoolean();
			iTitleShowCount = queue.GetInt();
		}
		else
		{
			isEUCountry = false;
			isAgreeGDPR = false;
			strUUID = null;
			isAgreeTerms = false;
			iTitleShowCount = 0;
		}
	}

	public DataQueue getData()
	{
		// The capacity counts one byte per boolean (two here, one more later) and four bytes for
		// the int, plus StaticTools.getBufferLength for the UUID. Any change to field order or
		// types here must be matched in the constructor, or existing save files decode wrongly.
		DataQueue queue = new DataQueue(2 + StaticTools.getBufferLength(strUUID) + 1 + 4);
		queue.Add(isEUCountry);
		queue.Add(isAgreeGDPR);
		queue.Add(strUUID);
		queue.Add(isAgreeTerms);
		queue.Add(iTitleShowCount);
		return queue;
	}

	public void SetIsEUCountry(bool state)
	{
		isEUCountry = state;
	}

	public void SetAgreeGDPR(bool state)
	{
		isAgreeGDPR = state;
	}

	public void SetUUID(string str)
	{
		strUUID = str;
	}

	public void SetAgreeTerms(bool state)
	{
		isAgreeTerms = state;
	}

	public void SetTitleShowCount(int count)
	{
		iTitleShowCount = count;
	}

	public bool IsEUCountry()
	{
		return isEUCountry;
	}

	public bool IsAgreeGDRPR()
	{
		return isAgreeGDPR;
	}

	public string getUUID()
	{
		return strUUID;
	}

	public bool IsAgreeTerms()
	{
		return isAgreeTerms;
	}

	public int getTitleShowCount()
	{
		return iTitleShowCount;
	}

	public void log()
	{
		Log.Print("isEUCountry = " + isEUCountry.ToString());
		Log.Print("isAgreeGDPR = " + isAgreeGDPR.ToString());
		Log.Print("strUUID = " + strUUID);
		Log.Print("isAgreeTerms = " + isAgreeTerms.ToString());
		Log.Print("iTitleShowCount = " + iTitleShowCount);
	}
}

public class VelrovoSave
{
	private const string LOGIN_FILE_NAME = "pzh_mobi.sav";
    
	/// <summary>
	/// Selects which field a saveFile overload changes; it is not a byte offset.
	/// </summary>
	public enum INDEX
	{
		IS_EU_COUNTRY = 0,
		AGREE_GDPR,
		UUID,
		AGREE_TERMS,
		TITLE_SHOW_COUNT
	};

    /// <summary>
    /// Null until loadFile runs, either when called directly or from a saveFile overload.
    /// </summary>
    private static VelrovoSaveData mData;

	public static void saveFile(INDEX index, bool state)
	{
		if (mData == null)
		{
			loadFile();
		}

		// An index that does not fit this overload's value type, such as UUID, changes nothing,
		// but the file is still rewritten.
		switch (index)
		{
		case INDEX.IS_EU_COUNTRY:
			mData.SetIsEUCountry (state);
			break;
		case INDEX.AGREE_GDPR:
			mData.SetAgreeGDPR (state);
			break;
		case INDEX.AGREE_TERMS:
			mData.SetAgreeTerms (state);
			break;
		}

        DataQueue data = mData.getData();
		SaveFile.saveFile(LOGIN_FILE_NAME, data.mBuffer, data.GetBufferSize());
	}

	public static void saveFile(INDEX index, string str)
	{
		if (mData == null)
		{
			loadFile();
		}

		switch (index)
		{
		case INDEX.UUID:
			mData.SetUUID (str);
			break;
		}

        DataQueue data = mData.getData();
		SaveFile.saveFile(LOGIN_FILE_NAME, data.mBuffer, data.GetBufferSize());
	}

	public static void saveFile(INDEX index, int data)
	{
		if (mData == null)
		{
			loadFile();
		}

		switch (index)
		{
		case INDEX.TITLE_SHOW_COUNT:
			mData.SetTitleShowCount (data);
			break;
		}

		DataQueue queue = mData.getData();
		SaveFile.saveFile (LOGIN_FILE_NAME, queue.mBuffer, queue.GetBufferSize());
	}

	/// <summary>
	/// Replaces the cached record with a fresh decode of the file.
	/// </summary>
	public static void loadFile()
	{
		mData = new VelrovoSaveData(SaveFile.loadFile(LOGIN_FILE_NAME));
	}

	/// <summary>
	/// Does nothing before the save is loaded. Otherwise it reads the count and writes it back
	/// incremented, so 4 becomes 5.
	/// </summary>
	public static void addTitleShowCount()
	{
		if (mData != null)
		{
			int count = mData.getTitleShowCount ();
			saveFile (INDEX.TITLE_SHOW_COUNT, count + 1);
		}
	}

	public static bool IsEUCountry()
	{
		if (mData != null)
		{
			return mData.IsEUCountry();
		}

		return false;
	}

	public static bool IsAgreeGEPR()
	{
		if (mData != null)
		{
			return mData.IsAgreeGDRPR();
		}

		return false;
	}

	public static string getUUID()
	{
		if (mData != null)
		{
			return mData.getUUID();
		}

		return null;
	}

	public static bool IsAgreeTerms()
	{
		if (mData != null)
		{
			return mData.IsAgreeTerms();
		}

		return false;
	}

	public static int GetTitleShowCount()
	{
		if (mData != null)
		{
			return mData.getTitleShowCount ();
		}

		return 0;
	}

	/// <summary>
	/// Deletes only the file. mData stays cached, so the next saveFile writes the in-memory values
	/// back to disk.
	/// </summary>
	public static void deleteSignInFile()
	{
		SaveFile.deleteFile (LOGIN_FILE_NAME);
	}
}
