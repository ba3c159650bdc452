/*
 * Test menu that shows a text resource and quits on Escape. ChangeScene fills the static
 * GameStartData fields with a fixed stage setup and then loads the game scene. Static fields keep
 * their values across the scene load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuTest : MonoBehaviour {
	public Text mText;
	public Player mPlayer;
	public GameStartData mGSD;
	public GameResultData mGRD;

	// Use this for initialization
	void Start () 
	{
		TextAsset textAsset = Resources.Load ("Text/text2") as TextAsset;
		// The asset must exist under a Resources folder at Text/text2; otherwise Load returns null
		// and reading text throws.
		mText.text = textAsset.text;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// BACK
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public void ChangeScene()
	{
		// Game Start Data
		GameStartData.mMenuSceneName = "MenuTest";
		GameStartData.mAreaIndex = 0;
		GameStartData.mStageIndex = 0;
		GameStartData.mGameType = GameDefine.GAMETYPE.STAGE;
		GameStartData.mBossLevel = 1;
		GameStartData.mBossHp = 0f;
		GameStartData.mAutoPlay = false;
		GameStartData.mStageLosingStreak = 0;
		GameStartData.mStagePlayCount = 0;
		GameStartData.mCard = new GameStartDataCard();

		// Game Start Character/Weapon
		Player player = PrefabManager.GetInstance().GetPlayerPrefab(PrefabManager.PLAYER.PLAYER_1).GetComponent<Player>();
        int level = 1;
		// Player stats are read from the first player prefab at level 1.
		GameStartData.mPlayer = new GameStartDataPlayer("name", player.GetPlayerIdx(), player.GetStat_Attack(level), player.GetStat_Defense(level), player.GetStat_Hp(level), player.GetStat_Recovery(level),
			player.GetStat_Resistance(level), player.GetStat_Critial(level), player.GetStat_Pierce(level), player.GetStat_ExpUp(level), player.GetStat_ScoreUp(level), 3,3,3);
		
		// One entry per WEAPON value below LAST, i.e. 20 weapons, each built from its prefab's
		// stats at level 9.
		GameStartData.mWeapon = new GameStartDataWeapon[(int)PrefabManager.WEAPON.LAST];
		for (int i = 0; i < GameStartData.mWeapon.Length; ++i)
		{
			Weapon weapon = PrefabManager.GetInstance().GetWeaponPrefab((PrefabManager.WEAPON)i).GetComponent<Weapon>();
			int level2 = 9;
			GameStartData.mWeapon[i] = new GameStartDataWeapon(weapon.GetWeaponIdx(), weapon.GetStat_Attack(level2), weapon.GetStat_Cooldown(level2), weapon.GetStat_Magazine(level2), weapon.GetStat_Reload(level2), weapon.GetStat_Bullet(level2),
				weapon.GetStat_Critical(level2), weapon.GetStat_Pierce(level2), weapon.GetStat_Accuracy(level2), weapon.GetStat_Multishot(level2), 1.0f);
		}
		// Called last, after every GameStartData field above is set.
		SceneManager.LoadScene("CubeZombieGame");
	}
}
