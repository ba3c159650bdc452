/// <summary>
/// Builds and holds the game's static price tables and the fixed package values for the special
/// membership product. init fills one ChargeUnit per shop or action, with a per-weapon array for
/// level-up and class-up, and then calls edit, which triples every weapon level-up entry.
/// set(string[]) copies the eight product code strings into a caller's array, and the getters hand
/// the built tables to callers. release hands each table it covers back through ChargeUnit.release
/// and clears the field, so callers must run init again before using them. The getSpecial* methods
/// return the SPECIAL_15 constants for index 0 and 0 for any other index.
/// </summary>
public class ChargeData
{
	public const int		CHARGE_MODULE				= 2;

	/// <summary>
	/// Success is the only positive code and both failures are negative, so a caller can test value
	/// &lt; 0 to catch either failure and value == 0 for the in-progress case.
	/// </summary>
	public const int		CHARGE_SUCCESS				= 1;		// 결제 성공
	public const int		CHARGE_SHORTAGE				= 0;		// 결제 단계임(메시지만 출력해줌)
										
	public const int		CHARGE_FAIL1				= -1;		// 결제 실패
	public const int		CHARGE_FAIL2				= -2;		// 결제 실패

	// Shop types (makeShopWindow, ShopWindowMgr.onBuyItem)
	public const int		SHOP_DIAMOND				= 1;
	public const int		SHOP_COIN					= 2;
	public const int		SHOP_SPECIAL				= 3;

	/// <summary>
	/// Matches the eight slots, 0 to 7, that set(string[]) writes.
	/// </summary>
	public const int		MAX_CHARGECODE				= 8;		// 가격정책 분류 개수

	// 상품 목록
	public const string		CHARGECODE_SPECIAL_15		= "pzh_membership_15";
	public const string		CHARGECODE_SPECIAL_30		= "";
	public const string		CHARGECODE_DIAMOND_20		= "pzh_diamond_200";
	public const string		CHARGECODE_DIAMOND_55		= "pzh_diamond_550";
	public const string		CHARGECODE_DIAMOND_120		= "pzh_diamond_1200";
	public const string		CHARGECODE_DIAMOND_360		= "pzh_diamond_3600";
	public const string		CHARGECODE_DIAMOND_680		= "pzh_diamond_6800";
	public const string		CHARGECODE_DIAMOND_1500		= "pzh_diamond_15000";

	// 패키지명
	public const string		NAME_SPECIAL_15				= "SPECIAL 15 ";
	public const string		NAME_DIAMOND_20				= "DIAMOND 200";
	public const string		NAME_DIAMOND_55				= "DIAMOND 550";
	public const string		NAME_DIAMOND_120			= "DIAMOND 1200";
	public const string		NAME_DIAMOND_360				= "DIAMOND 3600";
	public const string		NAME_DIAMOND_680				= "DIAMOND 6800";
	public const string		NAME_DIAMOND_1500			= "DIAMOND 15000";

	/// <summary>
	/// getSpecialDiamond, getSpecialDiamondDaily and the other getSpecial* methods return these
	/// values for index 0.
	/// </summary>
	public const int		SPECIAL_15_DIAMOND			= 500;
	public const int		SPECIAL_15_DIAMOND_DAILY	= 100;
	public const int		SPECIAL_15_COIN_DAILY		= 5000;
	public const int		SPECIAL_15_GRENADE_DAILY	= 7;
	public const int		SPECIAL_15_MAGAZINE_DAILY	= 7;
	public const int		SPECIAL_15_EXP_UP_DAILY		= 7;
	public const int		SPECIAL_15_AUTOPLAY_DAILY	= 5;

	/// <summary>
	/// These stay null until init runs, and release sets most of them back to null.
	/// </summary>
	static ChargeUnit		mSpecialShop				= null;
	static ChargeUnit		mDiamondShop				= null;
	static ChargeUnit		mCoinShop					= null;
	static ChargeUnit		mEnergyShop					= null;
	static ChargeUnit		mCardDeckSocket				= null;
	static ChargeUnit		mCardBoxSocket				= null;
	static ChargeUnit		mCardRefund					= null;
	
	/// <summary>
	/// Stays 0 until init sets it to 20. It sizes both weapon arrays and bounds the loops in edit,
	/// release and the weapon getters. Example before init: getWeaponLevelUp(0) tests 0 &gt; 0 - 1,
	/// which is true, so it returns null.
	/// </summary>
	static int				iWeaponCount;
	/// <summary>
	/// Slots are found with WeaponDefine.getWeaponIndexByID, not in the order the weapons are
	/// written in init, so slot i holds whichever weapon that lookup maps to i.
	/// </summary>
	static ChargeUnit[]		mWeaponLevelUp				= null;
	static ChargeUnit		mWeaponUnlock				= null;
	static ChargeUnit[]		mWeaponClassUp				= null;
	
	static ChargeUnit		mItem						= null;
	
	static ChargeUnit		mGacha						= null;

	/// <summary>
	/// Index 0 gets the special code, index 1 the second special code, and indices 2 to 7 get the
	/// diamond codes. The array must have at least MAX_CHARGECODE (8) elements or the later writes
	/// throw IndexOutOfRangeException.
	/// </summary>
	public static void set(string[] allItemId)
	{
		allItemId[0] = CHARGECODE_SPECIAL_15;
		allItemId[1] = CHARGECODE_SPECIAL_30;
		allItemId[2] = CHARGECODE_DIAMOND_20;
		allItemId[3] = CHARGECODE_DIAMOND_55;
		allItemId[4] = CHARGECODE_DIAMOND_120;
		allItemId[5] = CHARGECODE_DIAMOND_360;
		allItemId[6] = CHARGECODE_DIAMOND_680;
		allItemId[7] = CHARGECODE_DIAMOND_1500;
	}


	/// <summary>
	/// Rebuilds every table from the literal values below, replacing any table already held. It
	/// ends by calling edit, so the weapon level-up prices a caller reads afterwards are three
	/// times the literals written here.
	/// </summary>
	public static void init()
	{
		// 스페셜 &special_charge;
		mSpecialShop = new ChargeUnit(1);			
		// In C# new never yields null, so this check and the matching checks after each allocation
		// below always pass.
		if (mSpecialShop != null)
		{			
			// Uses a four-argument set, unlike the five-argument rows of the diamond, coin and
			// energy shops and the three-argument rows used elsewhere.
			mSpecialShop.set(1 , 1, 5500, CHARGECODE_SPECIAL_15);
		}
		// ----------------
		// 다이아 &diamond;
		// ----------------
		mDiamondShop = new ChargeUnit(7);			
		// Seven set calls follow, one per entry counted in the constructor.
		if (mDiamondShop != null)
		{
			// The only diamond row with a null product code. The next six rows carry the six
			// DIAMOND codes in rising order.
			mDiamondShop.set(		100, 		0, 4, 		0, 	null);			// 복권
			mDiamondShop.set(		200, 		0, 1, 		2200, 	CHARGECODE_DIAMOND_20);
			mDiamondShop.set(		550, 		50, 1, 		5500, 	CHARGECODE_DIAMOND_55);
			mDiamondShop.set(		1200, 		200, 1, 	11000, 	CHARGECODE_DIAMOND_120);
			mDiamondShop.set(		3600, 		600, 1, 	33000, 	CHARGECODE_DIAMOND_360);
			mDiamondShop.set(		6800, 		1800, 1, 	55000, 	CHARGECODE_DIAMOND_680);
			mDiamondShop.set(		15000, 		5000, 1, 	110000, 	CHARGECODE_DIAMOND_1500);
		}
		// ---------------
		// 코인 &coin;
		// ---------------
		mCoinShop = new ChargeUnit(5);			
		// None of these five rows carries a product code, unlike the diamond rows. The second and
		// fourth arguments rise on every row.
		if (mCoinShop != null)
		{
			mCoinShop.set(	10000				, 	0, 	2	, 100, 	null);
			mCoinShop.set(	55000				, 	5000, 	2	, 500, 	null);
			mCoinShop.set(	140000				, 	30000, 	2	, 1100, 	null);
			mCoinShop.set(	330000				, 	90000, 	2	, 2400, 	null);
			mCoinShop.set(	750000				, 	270000, 	2	, 4800, 	null);
		}
		// ---------------
		// 스테미너 &energy;
		// ---------------
		mEnergyShop = new ChargeUnit(5);			
		// Five rows in the same five-argument form as the coin shop, also with null codes.
		if (mEnergyShop != null)
		{
			mEnergyShop.set(	5, 		 	0, 	2	,  50, 	null);
			mEnergyShop.set(	11, 		1, 	2	,  100, 	null);
			mEnergyShop.set(	25, 		5, 	2	,  200, 	null);
			mEnergyShop.set(	70, 		20, 	2	,  500, 	null);
			mEnergyShop.set(	170, 		70, 	2	,  1000, 	null);
		}
		// ----------------
		// 카드딜 소켓 &card_deck_socket;
		// ----------------
		mCardDeckSocket = new ChargeUnit(10);
		// Ten rows for the ten counted in the constructor. Only the third argument changes, rising
		// from 100 to 1500.
		if(mCardDeckSocket != null)
		{
			mCardDeckSocket.set(	4	, 	2	,   100);
			mCardDeckSocket.set(	4	, 	2	,   200);
			mCardDeckSocket.set(	4	, 	2	,   300);
			mCardDeckSocket.set(	4	, 	2	,   400);
			mCardDeckSocket.set(	4	, 	2	,   500);
			mCardDeckSocket.set(	4	, 	2	,   600);
			mCardDeckSocket.set(	4	, 	2	,   800);
			mCardDeckSocket.set(	4	, 	2	,   1000);
			mCardDeckSocket.set(	4	, 	2	,   1200);
			mCardDeckSocket.set(	4	, 	2	,   1500);
		}

		// ----------------
		// 박스 소켓 &box_socket;
		// ----------------
		mCardBoxSocket = new ChargeUnit(5);
		// The third argument doubles on each row: 100, 200, 400, 800, 1600.
		if(mCardBoxSocket != null)
		{
			mCardBoxSocket.set(	1	, 	2	,   100);
			mCardBoxSocket.set(	1	, 	2	,   200);
			mCardBoxSocket.set(	1	, 	2	,   400);
			mCardBoxSocket.set(	1	, 	2	,   800);
			mCardBoxSocket.set(	1	, 	2	,   1600);
		}

		// ----------------
		// 카드 분해 &card_refund;
		// ----------------
		mCardRefund = new ChargeUnit(5);
		// The third argument rises by 1000 per row, from 1000 to 5000.
		if(mCardRefund != null)
		{
			mCardRefund.set(	1	, 	3	,  1000);
			mCardRefund.set(	1	, 	3	,  2000);
			mCardRefund.set(	1	, 	3	,  3000);
			mCardRefund.set(	1	, 	3	,  4000);
			mCardRefund.set(	1	, 	3	,  5000);
		}


		// ---------------
		// 레벨업 &weapon_level_up;
		// ---------------
		iWeaponCount = 20;
		mWeaponLevelUp = new ChargeUnit[iWeaponCount];
		if(mWeaponLevelUp != null)
		{
			int index;
			
			// 0
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.K_9 );
			// Each weapon gets nine rows, and edit walks exactly nine of them, j from 0 to 8.
			// Changing the row count here also needs the loop limit in edit changed.
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 0 );
				mWeaponLevelUp[index].set( 1, 3, 1600 );
				mWeaponLevelUp[index].set( 1, 3, 2600 );
				mWeaponLevelUp[index].set( 1, 3, 3600 );
				mWeaponLevelUp[index].set( 1, 3, 4600 );
				mWeaponLevelUp[index].set( 1, 3, 5600 );
				mWeaponLevelUp[index].set( 1, 3, 6600 );
				mWeaponLevelUp[index].set( 1, 3, 7600 );
				mWeaponLevelUp[index].set( 1, 3, 8600 );
			}
			
			// 2
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.COLT1911 );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 0 );
				mWeaponLevelUp[index].set( 1, 3, 1400 );
				mWeaponLevelUp[index].set( 1, 3, 2400 );
				mWeaponLevelUp[index].set( 1, 3, 3400 );
				mWeaponLevelUp[index].set( 1, 3, 4400 );
				mWeaponLevelUp[index].set( 1, 3, 5400 );
				mWeaponLevelUp[index].set( 1, 3, 6400 );
				mWeaponLevelUp[index].set( 1, 3, 7400 );
				mWeaponLevelUp[index].set( 1, 3, 8400 );
			}
			
			// 5
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.IZH_43 );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				// For this weapon and most that follow, the first row's value is larger than the
				// second row's, and the rows from the second on rise in equal steps. Here that is
				// 10000, then 2000 to 9000 in steps of 1000.
				mWeaponLevelUp[index].set( 1, 3, 10000 );
				mWeaponLevelUp[index].set( 1, 3, 2000 );
				mWeaponLevelUp[index].set( 1, 3, 3000 );
				mWeaponLevelUp[index].set( 1, 3, 4000 );
				mWeaponLevelUp[index].set( 1, 3, 5000 );
				mWeaponLevelUp[index].set( 1, 3, 6000 );
				mWeaponLevelUp[index].set( 1, 3, 7000 );
				mWeaponLevelUp[index].set( 1, 3, 8000 );
				mWeaponLevelUp[index].set( 1, 3, 9000 );
			}
			
			// 7
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.GLOCK18 );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 13000 );
				mWeaponLevelUp[index].set( 1, 3, 2600 );
				mWeaponLevelUp[index].set( 1, 3, 3600 );
				mWeaponLevelUp[index].set( 1, 3, 4600 );
				mWeaponLevelUp[index].set( 1, 3, 5600 );
				mWeaponLevelUp[index].set( 1, 3, 6600 );
				mWeaponLevelUp[index].set( 1, 3, 7600 );
				mWeaponLevelUp[index].set( 1, 3, 8600 );
				mWeaponLevelUp[index].set( 1, 3, 9600 );
			}
			
			// 8
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.UZI );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				// Example after edit triples the rows: the first row becomes 60000 and the last
				// row 18000 becomes 54000.
				mWeaponLevelUp[index].set( 1, 3, 20000 );
				mWeaponLevelUp[index].set( 1, 3, 4000 );
				mWeaponLevelUp[index].set( 1, 3, 6000 );
				mWeaponLevelUp[index].set( 1, 3, 8000 );
				mWeaponLevelUp[index].set( 1, 3, 10000 );
				mWeaponLevelUp[index].set( 1, 3, 12000 );
				mWeaponLevelUp[index].set( 1, 3, 14000 );
				mWeaponLevelUp[index].set( 1, 3, 16000 );
				mWeaponLevelUp[index].set( 1, 3, 18000 );
			}
			
			// 9
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.FAMAS_F1 );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 30000 );
				mWeaponLevelUp[index].set( 1, 3, 6000 );
				mWeaponLevelUp[index].set( 1, 3, 8000 );
				mWeaponLevelUp[index].set( 1, 3, 10000 );
				mWeaponLevelUp[index].set( 1, 3, 12000 );
				mWeaponLevelUp[index].set( 1, 3, 14000 );
				mWeaponLevelUp[index].set( 1, 3, 16000 );
				mWeaponLevelUp[index].set( 1, 3, 18000 );
				mWeaponLevelUp[index].set( 1, 3, 20000 );
			}
			
			//10
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.MP_5 );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 40000 );
				mWeaponLevelUp[index].set( 1, 3, 8000 );
				mWeaponLevelUp[index].set( 1, 3, 12000 );
				mWeaponLevelUp[index].set( 1, 3, 16000 );
				mWeaponLevelUp[index].set( 1, 3, 20000 );
				mWeaponLevelUp[index].set( 1, 3, 24000 );
				mWeaponLevelUp[index].set( 1, 3, 28000 );
				mWeaponLevelUp[index].set( 1, 3, 32000 );
				mWeaponLevelUp[index].set( 1, 3, 36000 );
			}
			
			// 11
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.KSG_15 );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 7000 );
				mWeaponLevelUp[index].set( 1, 3, 1500 );
				mWeaponLevelUp[index].set( 1, 3, 2500 );
				mWeaponLevelUp[index].set( 1, 3, 3500 );
				mWeaponLevelUp[index].set( 1, 3, 4500 );
				mWeaponLevelUp[index].set( 1, 3, 5500 );
				mWeaponLevelUp[index].set( 1, 3, 6500 );
				mWeaponLevelUp[index].set( 1, 3, 7500 );
				mWeaponLevelUp[index].set( 1, 3, 8500 );
			}
			
			// 12
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.SCAR_L );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 60000 );
				mWeaponLevelUp[index].set( 1, 3, 12000 );
				mWeaponLevelUp[index].set( 1, 3, 16000 );
				mWeaponLevelUp[index].set( 1, 3, 20000 );
				mWeaponLevelUp[index].set( 1, 3, 24000 );
				mWeaponLevelUp[index].set( 1, 3, 28000 );
				mWeaponLevelUp[index].set( 1, 3, 32000 );
				mWeaponLevelUp[index].set( 1, 3, 36000 );
				mWeaponLevelUp[index].set( 1, 3, 40000 );
			}
			
			// 13
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.RPG_7 );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 70000 );
				mWeaponLevelUp[index].set( 1, 3, 14000 );
				mWeaponLevelUp[index].set( 1, 3, 18000 );
				mWeaponLevelUp[index].set( 1, 3, 22000 );
				mWeaponLevelUp[index].set( 1, 3, 26000 );
				mWeaponLevelUp[index].set( 1, 3, 30000 );
				mWeaponLevelUp[index].set( 1, 3, 34000 );
				mWeaponLevelUp[index].set( 1, 3, 38000 );
				mWeaponLevelUp[index].set( 1, 3, 42000 );
			}
			
			// 14
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.REVOLVER );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 80000 );
				mWeaponLevelUp[index].set( 1, 3, 16000 );
				mWeaponLevelUp[index].set( 1, 3, 24000 );
				mWeaponLevelUp[index].set( 1, 3, 32000 );
				mWeaponLevelUp[index].set( 1, 3, 40000 );
				mWeaponLevelUp[index].set( 1, 3, 48000 );
				mWeaponLevelUp[index].set( 1, 3, 56000 );
				mWeaponLevelUp[index].set( 1, 3, 64000 );
				mWeaponLevelUp[index].set( 1, 3, 72000 );
			}
			
			// 15
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.UMP45 );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 100000 );
				mWeaponLevelUp[index].set( 1, 3, 20000 );
				mWeaponLevelUp[index].set( 1, 3, 28000 );
				mWeaponLevelUp[index].set( 1, 3, 36000 );
				mWeaponLevelUp[index].set( 1, 3, 44000 );
				mWeaponLevelUp[index].set( 1, 3, 52000 );
				mWeaponLevelUp[index].set( 1, 3, 60000 );
				mWeaponLevelUp[index].set( 1, 3, 68000 );
				mWeaponLevelUp[index].set( 1, 3, 76000 );
			}
			
			// 16
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.SPAS_12 );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 120000 );
				mWeaponLevelUp[index].set( 1, 3, 24000 );
				mWeaponLevelUp[index].set( 1, 3, 32000 );
				mWeaponLevelUp[index].set( 1, 3, 40000 );
				mWeaponLevelUp[index].set( 1, 3, 48000 );
				mWeaponLevelUp[index].set( 1, 3, 56000 );
				mWeaponLevelUp[index].set( 1, 3, 64000 );
				mWeaponLevelUp[index].set( 1, 3, 72000 );
				mWeaponLevelUp[index].set( 1, 3, 80000 );
			}
			
			// 17
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.M16 );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 140000 );
				mWeaponLevelUp[index].set( 1, 3, 28000 );
				mWeaponLevelUp[index].set( 1, 3, 36000 );
				mWeaponLevelUp[index].set( 1, 3, 44000 );
				mWeaponLevelUp[index].set( 1, 3, 52000 );
				mWeaponLevelUp[index].set( 1, 3, 60000 );
				mWeaponLevelUp[index].set( 1, 3, 68000 );
				mWeaponLevelUp[index].set( 1, 3, 76000 );
				mWeaponLevelUp[index].set( 1, 3, 84000 );
			}
			
			// 18
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.SAWED_OFF_SHOTGUN );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 200000 );
				mWeaponLevelUp[index].set( 1, 3, 40000 );
				mWeaponLevelUp[index].set( 1, 3, 56000 );
				mWeaponLevelUp[index].set( 1, 3, 72000 );
				mWeaponLevelUp[index].set( 1, 3, 88000 );
				mWeaponLevelUp[index].set( 1, 3, 104000 );
				mWeaponLevelUp[index].set( 1, 3, 120000 );
				mWeaponLevelUp[index].set( 1, 3, 136000 );
				mWeaponLevelUp[index].set( 1, 3, 152000 );
			}
			
			// 19
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.P90 );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 240000 );
				mWeaponLevelUp[index].set( 1, 3, 48000 );
				mWeaponLevelUp[index].set( 1, 3, 64000 );
				mWeaponLevelUp[index].set( 1, 3, 80000 );
				mWeaponLevelUp[index].set( 1, 3, 96000 );
				mWeaponLevelUp[index].set( 1, 3, 112000 );
				mWeaponLevelUp[index].set( 1, 3, 128000 );
				mWeaponLevelUp[index].set( 1, 3, 144000 );
				mWeaponLevelUp[index].set( 1, 3, 160000 );
			}
			
			// 20
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.M4_SUPER_90 );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 280000 );
				mWeaponLevelUp[index].set( 1, 3, 56000 );
				mWeaponLevelUp[index].set( 1, 3, 72000 );
				mWeaponLevelUp[index].set( 1, 3, 88000 );
				mWeaponLevelUp[index].set( 1, 3, 104000 );
				mWeaponLevelUp[index].set( 1, 3, 120000 );
				mWeaponLevelUp[index].set( 1, 3, 136000 );
				mWeaponLevelUp[index].set( 1, 3, 152000 );
				mWeaponLevelUp[index].set( 1, 3, 168000 );
			}
			
			// 21
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.AK47 );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 320000 );
				mWeaponLevelUp[index].set( 1, 3, 64000 );
				mWeaponLevelUp[index].set( 1, 3, 80000 );
				mWeaponLevelUp[index].set( 1, 3, 96000 );
				mWeaponLevelUp[index].set( 1, 3, 112000 );
				mWeaponLevelUp[index].set( 1, 3, 128000 );
				mWeaponLevelUp[index].set( 1, 3, 144000 );
				mWeaponLevelUp[index].set( 1, 3, 160000 );
				mWeaponLevelUp[index].set( 1, 3, 176000 );
			}
			
			// 22
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.G36K );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 360000 );
				mWeaponLevelUp[index].set( 1, 3, 72000 );
				mWeaponLevelUp[index].set( 1, 3, 88000 );
				mWeaponLevelUp[index].set( 1, 3, 104000 );
				mWeaponLevelUp[index].set( 1, 3, 120000 );
				mWeaponLevelUp[index].set( 1, 3, 136000 );
				mWeaponLevelUp[index].set( 1, 3, 152000 );
				mWeaponLevelUp[index].set( 1, 3, 168000 );
				mWeaponLevelUp[index].set( 1, 3, 184000 );
			}
			
			// 23
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.M134 );
			mWeaponLevelUp[index] = new ChargeUnit(9);
			if (mWeaponLevelUp[index] != null)
			{
				mWeaponLevelUp[index].set( 1, 3, 400000 );
				mWeaponLevelUp[index].set( 1, 3, 80000 );
				mWeaponLevelUp[index].set( 1, 3, 96000 );
				mWeaponLevelUp[index].set( 1, 3, 112000 );
				mWeaponLevelUp[index].set( 1, 3, 128000 );
				mWeaponLevelUp[index].set( 1, 3, 144000 );
				mWeaponLevelUp[index].set( 1, 3, 160000 );
				mWeaponLevelUp[index].set( 1, 3, 176000 );
				mWeaponLevelUp[index].set( 1, 3, 192000 );
			}
		}
		// -----------------
		// 무기 잠금 해제 &weapon_unlock;
		// -----------------
		mWeaponUnlock = new ChargeUnit(iWeaponCount);
		if(mWeaponUnlock != null)
		{
			for(int i = 0; i < iWeaponCount; ++i)
			{
				// Rows are added in default-index order i, not in the order the cases are written.
				// An ID that matches no case falls to default and adds no row for that i, and
				// every later row then lands one position earlier.
				switch(WeaponDefine.getWeaponIDByDefaultIndex(i))
				{
				case PrefabManager.WEAPON.COLT1911				:
					{
						mWeaponUnlock.set(1 , 2 , 100);
					}
					break;
				case PrefabManager.WEAPON.M16					:
					{
						mWeaponUnlock.set(1 , 2 , 3600);
					}
					break;
				case PrefabManager.WEAPON.SAWED_OFF_SHOTGUN		:
					{
						mWeaponUnlock.set(1 , 2 , 4500);
					}
					break;
				case PrefabManager.WEAPON.RPG_7					:
					{
						mWeaponUnlock.set(1 , 2 , 3000);
					}
					break;
				case PrefabManager.WEAPON.M134					:
					{
						mWeaponUnlock.set(1 , 2 , 7500);
					}
					break;
				case PrefabManager.WEAPON.AK47					:
					{
						mWeaponUnlock.set(1 , 2 , 6000);
					}
					break;
				case PrefabManager.WEAPON.M4_SUPER_90			:
					{
						mWeaponUnlock.set(1 , 2 , 5500);
					}
					break;
				case PrefabManager.WEAPON.P90					:
					{
						mWeaponUnlock.set(1 , 2 , 5000);
					}
					break;
				case PrefabManager.WEAPON.REVOLVER				:
					{
						mWeaponUnlock.set(1 , 2 , 2500);
					}
					break;
				case PrefabManager.WEAPON.UZI					:
					{
						mWeaponUnlock.set(1 , 2 , 700);
					}
					break;
				case PrefabManager.WEAPON.K_9					:
					{
						mWeaponUnlock.set(1 , 2 , 200);
					}
					break;
				case PrefabManager.WEAPON.IZH_43				:
					{
						mWeaponUnlock.set(1 , 2 , 400);
					}
					break;
				case PrefabManager.WEAPON.FAMAS_F1				:
					{
						mWeaponUnlock.set(1 , 2 , 900);
					}
					break;
				case PrefabManager.WEAPON.MP_5					:
					{
						mWeaponUnlock.set(1 , 2 , 1600);
					}
					break;
				case PrefabManager.WEAPON.G36K					:
					{
						mWeaponUnlock.set(1 , 2 , 6500);
					}
					break;
				case PrefabManager.WEAPON.GLOCK18				:
					{
						mWeaponUnlock.set(1 , 2 , 450);
					}
					break;
				case PrefabManager.WEAPON.SPAS_12				:
					{
						mWeaponUnlock.set(1 , 2 , 3400);
					}
					break;
				case PrefabManager.WEAPON.SCAR_L				:
					{
						mWeaponUnlock.set(1 , 2 , 2000);
					}
					break;
				case PrefabManager.WEAPON.UMP45					:
					{
						mWeaponUnlock.set(1 , 2 , 3100);
					}
					break;
				case PrefabManager.WEAPON.KSG_15				:
					{
						mWeaponUnlock.set(1 , 2 , 1800);
					}
					break;
				default:{}break;
				}
			}
		}

		// ---------------
		// 클레스업 &class_up;
		// ---------------
		mWeaponClassUp = new ChargeUnit[iWeaponCount];
		if(mWeaponClassUp != null)
		{			
			int index;
			
			// 0
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.K_9 );
			// This weapon's table is counted as 2, while the other class-up tables are counted as
			// 9. Every class-up table gets exactly two set calls.
			mWeaponClassUp[index] = new ChargeUnit(2);
			if (mWeaponClassUp[index] != null)
			{
				// For most weapons, from IZH_43 on, the first class-up value equals the weapon's
				// first level-up literal. After edit triples only the level-up table, the two
				// differ by a factor of three, for example 10000 here against 30000 there for
				// IZH_43.
				mWeaponClassUp[index].set( 1, 3, 8600 );
				mWeaponClassUp[index].set( 1, 2, 400 );
			}
			
			// 2
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.COLT1911 );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 9500 );
				mWeaponClassUp[index].set( 1, 2, 500 );
			}
			
			// 5
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.IZH_43 );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 10000 );
				mWeaponClassUp[index].set( 1, 2, 600 );
			}
			
			// 7
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.GLOCK18 );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 13000 );
				mWeaponClassUp[index].set( 1, 2, 650 );
			}
			
			// 8
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.UZI );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 20000 );
				mWeaponClassUp[index].set( 1, 2, 1000 );
			}
			
			// 9
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.FAMAS_F1 );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 30000 );
				mWeaponClassUp[index].set( 1, 2, 1200 );
			}
			
			//10
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.MP_5 );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 40000 );
				mWeaponClassUp[index].set( 1, 2, 2000 );
			}
			
			// 11
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.KSG_15 );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 50000 );
				mWeaponClassUp[index].set( 1, 2, 2200 );
			}
			
			// 12
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.SCAR_L );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 60000 );
				mWeaponClassUp[index].set( 1, 2, 2400 );
			}
			
			// 13
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.RPG_7 );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 70000 );
				mWeaponClassUp[index].set( 1, 2, 3300 );
			}
			
			// 14
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.REVOLVER );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 80000 );
				mWeaponClassUp[index].set( 1, 2, 3000 );
			}
			
			// 15
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.UMP45 );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 100000 );
				mWeaponClassUp[index].set( 1, 2, 3600 );
			}
			
			// 16
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.SPAS_12 );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 120000 );
				mWeaponClassUp[index].set( 1, 2, 3900 );
			}
			
			// 17
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.M16 );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 140000 );
				mWeaponClassUp[index].set( 1, 2, 4100 );
			}
			
			// 18
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.SAWED_OFF_SHOTGUN );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 200000 );
				mWeaponClassUp[index].set( 1, 2, 5000 );
			}
			
			// 19
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.P90 );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 240000 );
				mWeaponClassUp[index].set( 1, 2, 5500 );
			}
			
			// 20
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.M4_SUPER_90 );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 280000 );
				mWeaponClassUp[index].set( 1, 2, 6000 );
			}
			
			// 21
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.AK47 );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 320000 );
				mWeaponClassUp[index].set( 1, 2, 6500 );
			}
			
			// 22
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.G36K );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 360000 );
				mWeaponClassUp[index].set( 1, 2, 7000 );
			}
			
			// 23
			index = WeaponDefine.getWeaponIndexByID( PrefabManager.WEAPON.M134 );
			mWeaponClassUp[index] = new ChargeUnit(9);
			if (mWeaponClassUp[index] != null)
			{
				mWeaponClassUp[index].set( 1, 3, 400000 );
				mWeaponClassUp[index].set( 1, 2, 8000 );
			}
		}
		
		// 아이템
		mItem = new ChargeUnit(9);
		if (mItem != null)
		{
			mItem.set( 1, 3, 700 );
			mItem.set( 1, 3, 1000 );
			mItem.set( 1, 3, 800 );
			mItem.set( 1, 3, 1500 );
			mItem.set( 1, 3, 2000 );
			mItem.set( 1, 3, 1500 );
			mItem.set( 1, 3, 700 );
			mItem.set( 1, 3, 2500 );
			mItem.set( 1, 3, 3000 );
		}
		
		// 가챠
		mGacha = new ChargeUnit(2);
		// Same two-row shape as each class-up table, with a second argument of 3 on the first row
		// and 2 on the second.
		if (mGacha != null)
		{
			mGacha.set( 1, 3, 10000 );
			mGacha.set( 1, 2, 50 );
		}

		// Must come after the level-up tables are filled, because edit reads and rewrites every
		// row of every slot.
		edit();
	}
	
	/// <summary>
	/// Multiplies each of the nine rows in each weapon level-up table by 3f and truncates the
	/// result to int. Example: K_9's row 1600 becomes (int)(4800f) = 4800, and a row of 0 stays 0.
	/// Each call triples the prices again, so a second call without a fresh init leaves them nine
	/// times the literals.
	/// </summary>
	public static void edit()
	{
		// Reads mWeaponLevelUp[i] for every i below iWeaponCount, so every slot must be filled
		// first. Only init fills them.
		for(int i = 0; i < iWeaponCount; ++i)
		{
			for(int j = 0; j < 9; ++j)
			{
				mWeaponLevelUp[i].setPrice(j, (int) (mWeaponLevelUp[i].getPrice(j) * 3f) );
			}
		}
	}

	/// <summary>
	/// Clears the tables in the order they were built. Each release call on a ChargeUnit comes
	/// before its field is set to null, so the table is handed back before the reference is
	/// dropped.
	/// </summary>
	public static void release()
	{
		if (mSpecialShop != null)
		{
			mSpecialShop.release();
			mSpecialShop = null;
		}

		if (mDiamondShop != null)
		{
			mDiamondShop.release();
			mDiamondShop = null;
		}

		if (mCoinShop != null)
		{
			mCoinShop.release();
			mCoinShop = null;
		}

		if (mEnergyShop != null)
		{
			mEnergyShop.release();
			mEnergyShop = null;
		}

		if (mCardDeckSocket != null)
		{
			mCardDeckSocket.release();
			mCardDeckSocket = null;
		}

		if (mCardBoxSocket != null)
		{
			mCardBoxSocket.release();
			mCardBoxSocket = null;
		}

		if (mCardRefund != null)
		{
			mCardRefund.release();
			mCardRefund = null;
		}

		// Releases each weapon slot before dropping the array itself. The inner null check skips
		// empty slots.
		if (mWeaponLevelUp != null)
		{
			for ( int i = 0 ; i < iWeaponCount ; ++i )
			{
				if (mWeaponLevelUp[i] != null)
				{
					mWeaponLevelUp[i].release();
					mWeaponLevelUp[i] = null;
				}
			}
			mWeaponLevelUp = null;
		}

		if (mWeaponUnlock != null)
		{
			mWeaponUnlock.release();
			mWeaponUnlock = null;
		}

		if (mItem != null)
		{
			mItem.release();
			mItem = null;
		}
		
		if (mGacha != null)
		{
			mGacha.release();
			mGacha = null;
		}
	}

	
	/// <summary>
	/// The getters return the current field with no copy, so a caller that changes the returned
	/// table changes the shared one. Before init, or after release, a getter returns null.
	/// </summary>
	public static ChargeUnit getSpecialShop()
	{
		return mSpecialShop;
	}

	public static ChargeUnit getDiamondShop()
	{
		return mDiamondShop;
	}

	public static ChargeUnit getCoinShop()
	{
		return mCoinShop;
	}

	public static ChargeUnit getEnergyShop()
	{
		return mEnergyShop;
	}

	public static ChargeUnit getCardDeckSocket()
	{
		return mCardDeckSocket;
	}

	public static ChargeUnit getCardBoxSocket()
	{
		return mCardBoxSocket;
	}
	
	public static ChargeUnit getCardRefund()
	{
		return mCardRefund;
	}

	/// <summary>
	/// Accepts 0 to iWeaponCount - 1, which is 0 to 19 after init. Example: 20 fails the check 20
	/// &gt; 19 and returns null, and -1 also returns null.
	/// </summary>
	public static ChargeUnit getWeaponLevelUp(int index)
	{
		if ( index < 0 || index > iWeaponCount - 1 )
			return null;
		
		return mWeaponLevelUp[index];
	}

	public static ChargeUnit getWeaponUnlock()
	{
		return mWeaponUnlock;
	}
	
	/// <summary>
	/// Uses the same range check as getWeaponLevelUp, and indexes the class-up array by the same
	/// getWeaponIndexByID slot.
	/// </summary>
	public static ChargeUnit getWeaponClassUp(int index)
	{
		if ( index < 0 || index > iWeaponCount - 1 )
			return null;
		
		return mWeaponClassUp[index];
	}

	public static ChargeUnit getItem()
	{
		return mItem;
	}
	
	public static ChargeUnit getGacha()
	{
		return mGacha;
	}

	/// <summary>
	/// Only index 0, the 15-day special, has a day count. Every other index returns 0.
	/// </summary>
	public static int getSpecialDay(int index)
	{
		if (index == 0)
		{
			return 15;
		}
		else
		{
			return 0;
		}
	}


	/// <summary>
	/// Index 0 returns 500. Any other index returns 0, just like the other getSpecial* methods.
	/// </summary>
	public static int getSpecialDiamond(int index)
	{
		if (index == 0)
		{
			return SPECIAL_15_DIAMOND;
		}
		else
		{
			return 0;
		}
	}


	public static int getSpecialDiamondDaily(int index)
	{
		if (index == 0)
		{
			return SPECIAL_15_DIAMOND_DAILY;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// Index 0 returns 5, a smaller daily count than the 7 returned for the grenade, magazine and
	/// exp-up values.
	/// </summary>
	public static int getSpecialAutoPlayDaily(int index)
	{
		if (index == 0)
		{
			return SPECIAL_15_AUTOPLAY_DAILY;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// Index 0 returns 5000, the largest of the daily amounts.
	/// </summary>
	public static int getSpecialCoinDaily(int index)
	{
		if (index == 0)
		{
			return SPECIAL_15_COIN_DAILY;
		}
		else
		{
			return 0;
		}
	}

	public static int getSpecialGrenadeDaily(int index)
	{
		if (index == 0)
		{
			return SPECIAL_15_GRENADE_DAILY;
		}
		else
		{
			return 0;
		}
	}
	
	public static int getSpecialMagazineDaily(int index)
	{
		if (index == 0)
		{
			return SPECIAL_15_MAGAZINE_DAILY;
		}
		else
		{
			return 0;
		}
	}

	public static int getSpecialExpUpDaily(int index)
	{
		if (index == 0)
		{
			return SPECIAL_15_EXP_UP_DAILY;
		}
		else
		{
			return 0;
		}
	}
}
