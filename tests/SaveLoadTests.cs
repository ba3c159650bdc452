using System.IO;
using UnityEngine;
using Xunit;
using static PrefabManager;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// save and load progress through GlobalData, DataStoreHandler, PixelCrypto and SaveFile
public class SaveLoadTests
{
	static string NewSaveFolder()
	{
		string path = Path.Combine(Path.GetTempPath(), "savetest_" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(path);
		Application.persistentDataPath = path;
		GlobalData.Init();
		DataStoreHandler.Init();
		return path;
	}

	[Fact]
	public void ProgressSurvivesSaveResetAndLoad()
	{
		string path = NewSaveFolder();
		GlobalData.plusCoinCount(1234);
		GlobalData.plusDiamondCount(56);
		GlobalData.getWeaponHandler().upgradeLevel(WEAPON.K_9);
		long coins = GlobalData.getCoinCount(), diamonds = GlobalData.getDiamondCount();
		int level = GlobalData.getWeaponHandler().getWeaponDataByID(WEAPON.K_9).getLevel();

		DataStoreHandler.save();
		Assert.True(File.Exists(Path.Combine(path, DataStoreHandler.FILE_UNKNOWN_NAME)));
		GlobalData.Init();
		Assert.NotEqual(coins, GlobalData.getCoinCount());

		DataStoreHandler.load(null);
		Assert.Equal(coins, GlobalData.getCoinCount());
		Assert.Equal(diamonds, GlobalData.getDiamondCount());
		Assert.Equal(level, GlobalData.getWeaponHandler().getWeaponDataByID(WEAPON.K_9).getLevel());
		Assert.Equal(2, level);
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
