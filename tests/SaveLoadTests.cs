using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// save and load through GlobalData, DataStoreHandler, PixelCrypto and SaveFile (a save that loads back: StartTests)
public class SaveLoadTests : System.IDisposable
{
	string mPath;

	string NewSaveFolder()
	{
		mPath = Path.Combine(Path.GetTempPath(), "savetest_" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(mPath);
		Application.persistentDataPath = mPath;
		GlobalData.Init();
		DataStoreHandler.Init();
		return mPath;
	}

	// the save folder goes with the test
	public void Dispose()
	{
		if (mPath != null) Directory.Delete(mPath, true);
	}

	[Fact]
	public void MissingOrDamagedSaveLeavesTheDefaults()
	{
		string path = NewSaveFolder();
		long coins = GlobalData.getCoinCount();
		Assert.False(DataStoreHandler.selectSignOutSaveData());

		GlobalData.plusCoinCount(999);
		DataStoreHandler.save();
		string file = Path.Combine(path, DataStoreHandler.FILE_UNKNOWN_NAME);
		byte[] bytes = File.ReadAllBytes(file);
		bytes[bytes.Length - 2] ^= 0x5a;	// the last byte of the cipher text, so its padding breaks
		File.WriteAllBytes(file, bytes);
		GlobalData.Init();

		Assert.False(DataStoreHandler.selectSignOutSaveData());
		Assert.Equal(coins, GlobalData.getCoinCount());
	}
}
