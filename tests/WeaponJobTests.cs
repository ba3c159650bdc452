using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static PrefabManager;

// the weapon page and the main-menu preview of the carried weapons, from a start
// past the tutorial, through the handlers the page's buttons and cells are wired to
public class WeaponJobTests
{
	static WeaponDataUnit Weapon(WEAPON id) { return GlobalData.getWeaponHandler().getWeaponDataByID(id); }

	// past the tutorial (and what play has left, if given), the main menu's weapon button
	static void OpenWeaponPage(System.Action played = null)
	{
		Game.StartAfterTutorial();
		// The played action runs after the start and before the page opens, so the page is built
		// with its changes.
		if (played != null) played();
		Assert.Equal("", Game.Command("call MainMenuMgr onWeaponButtonClick"));
		Engine.Frames(5);
		Assert.True(MainHandlerMgr.getInstance().isWeaponPage());
	}

	// K_9 half worn, as matches leave it
	static void Worn()
	{
		Weapon(WEAPON.K_9).setDurability(0.5f);
	}

	// a tap on the weapon's cell in the list
	static void Select(WEAPON id)
	{
		int row = Weapon(id).getIndex();
		// This takes the active cell whose DataIndex is the weapon's index. First throws if no
		// such cell is shown.
		Engine.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<WeaponCellMgr>()).First(c => c.DataIndex == row).onCellClick();
		// One frame lets the page redraw for the new selection.
		Engine.Frame();
	}

	// a page button, then YES in the window it opened
	static void ButtonThenYes(string button)
	{
		Assert.Equal("", Game.Command("call WeaponButtonMgr " + button));
		Assert.NotNull(Game.Find<YesNoWindowMgr>());
		Assert.Equal("", Game.Command("call YesNoWindowMgr onYesClick"));
		// These frames let the purchase, or its refusal, take effect.
		Engine.Frames(3);
	}

	// the refusal: the game's yes/no popup with its message
	static bool RefusalShown()
	{
		// Only an active window with the yes/no ID counts as the refusal.
		return Engine.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<YesNoWindowMgr>())
			.Any(w => w.getWindowID() == PopupWindowHandler.ID_YES_NO_WINDOW);
	}

	static bool Shown(string name) { return Engine.Objects.Any(go => go.name == name && go.activeInHierarchy); }

	[Fact]
	public void BrowseShowsEachWeaponsStatsAndButtonsThenBack()
	{
		OpenWeaponPage();
		// After the tutorial, the list shows 20 active cells.
		Assert.Equal(20, Engine.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<WeaponCellMgr>()).Count());

		Select(WEAPON.IZH_43);
		Assert.Equal(Weapon(WEAPON.IZH_43).getIndex(), Game.Find<WeaponScrollViewMgr>().getCurrentIndex());
		Assert.Contains("IZH-43", GameObject.Find("NameLabel").GetComponent<Text>().text);
		// A locked weapon shows the unlock button and its label, not level-up or buy.
		Assert.True(Shown("UnLockButton") && Shown("Unlock"));
		Assert.False(Shown("LevelUpButton") || Shown("BuyButton"));

		Select(WEAPON.K_9);
		Assert.Contains("K-9", GameObject.Find("NameLabel").GetComponent<Text>().text);
		Assert.True(Shown("LevelUpButton") && Shown("UnEquipButton") && Shown("Level"));
		Assert.False(Shown("UnLockButton") || Shown("Unlock"));

		Assert.Equal("", Game.Command("call WeaponMgr onBackButtonClick"));
		Engine.Frames(2);
		Assert.False(MainHandlerMgr.getInstance().isWeaponPage());
		Assert.Null(Game.Find<WeaponMgr>());
	}

	[Fact]
	public void UnlockALockedWeaponWithDiamondsAndIsRefusedWithoutEnough()
	{
		OpenWeaponPage();
		long diamonds = GlobalData.getDiamondCount();
		int price = ChargeData.getWeaponUnlock().getPrice(WeaponDefine.getWeaponIndexByID(WEAPON.IZH_43));
		// The start leaves fewer diamonds than the price, so the first attempt has to be refused.
		Assert.True(diamonds < price);

		Select(WEAPON.IZH_43);
		ButtonThenYes("onUnLockButtonClick");
		Assert.True(RefusalShown());
		// The refusal keeps state 1, the same state the successful unlock below turns into 3.
		Assert.Equal(1, Weapon(WEAPON.IZH_43).getState());
		Assert.False(Weapon(WEAPON.IZH_43).isEquip());
		Assert.Equal(diamonds, GlobalData.getDiamondCount());
		Assert.Equal("", Game.Command("call YesNoWindowMgr onNoClick"));

		GlobalData.plusDiamondCount(1000);	// diamonds the player has since come by
		diamonds = GlobalData.getDiamondCount();
		ButtonThenYes("onUnLockButtonClick");
		Assert.Equal(diamonds - price, GlobalData.getDiamondCount());
		Assert.Equal(3, Weapon(WEAPON.IZH_43).getState());
		Assert.True(Weapon(WEAPON.IZH_43).isEquip());
		// The unlocked weapon is carried third, after the two from the start, so its index is 2
		// and the count is 3.
		Assert.Equal(2, Weapon(WEAPON.IZH_43).getIndex());
		Assert.Equal(3, GlobalData.getWeaponHandler().getEquipWeaponCount());
	}

	[Fact]
	public void BuyAnOpenedWeaponWithCoinsAndIsRefusedWithoutEnough()
	{
		OpenWeaponPage(delegate {
			GlobalData.setLevelPoint(LevelPoint.getTotalPoint(6));	// a player at level 7, as matches leave them
			// Without this check, GLOCK18 shows no buy button.
			new WeaponUnlockHandler().check();	// what the end of a match runs: IZH_43 and GLOCK18 open for sale
		});
		long coins = GlobalData.getCoinCount();

		Select(WEAPON.GLOCK18);
		Assert.True(Shown("BuyButton"));
		ButtonThenYes("onBuyButtonClick");
		Assert.True(RefusalShown());
		Assert.Equal(2, Weapon(WEAPON.GLOCK18).getState());
		Assert.Equal(coins, GlobalData.getCoinCount());
		Assert.Equal("", Game.Command("call YesNoWindowMgr onNoClick"));

		GlobalData.plusCoinCount(100000);	// coins the player has since come by
		coins = GlobalData.getCoinCount();
		ButtonThenYes("onBuyButtonClick");
		// Buying costs the level-up price at index 0, while a level-up below costs index 1.
		coins -= ChargeData.getWeaponLevelUp(WeaponDefine.getWeaponIndexByID(WEAPON.GLOCK18)).getPrice(0);
		Assert.Equal(coins, GlobalData.getCoinCount());
		Assert.Equal(3, Weapon(WEAPON.GLOCK18).getState());
		Assert.True(Weapon(WEAPON.GLOCK18).isEquip());
	}

	[Fact]
	public void UpgradeAWeaponForCoinsAndTheTimerFinishesIt()
	{
		OpenWeaponPage();
		GlobalData.plusCoinCount(10000);
		long coins = GlobalData.getCoinCount();
		WEAPON id = WEAPON.K_9;
		Select(id);
		long before = Times.getNowTime();
		ButtonThenYes("onLevelUpButtonClick");
		coins -= ChargeData.getWeaponLevelUp(WeaponDefine.getWeaponIndexByID(id)).getPrice(1);
		Assert.Equal(coins, GlobalData.getCoinCount());
		Assert.Equal(1, Weapon(id).getLevel());
		Assert.True(Weapon(id).isDoingLevelUp());
		// The clock may tick during the presses, so the end time can only be bounded. For example,
		// with before 1000 and a wait of 60, it lies between 1060 and now + 60.
		Assert.InRange(Weapon(id).getLevelUpEndTime(), before + WeaponDefine.getLevelUpTime(id, 1), Times.getNowTime() + WeaponDefine.getLevelUpTime(id, 1));

		// With the end time one below now, the next frames complete the level-up, and the end time
		// then reads 0.
		Weapon(id).setLevelUpEndTime(Times.getNowTime() - 1);	// as if the wait had passed
		Engine.Frames(3);
		Assert.Equal(2, Weapon(id).getLevel());
		Assert.Equal(0, Weapon(id).getLevelUpEndTime());
		Assert.NotNull(Game.Find<WeaponUpgradeWindow>());
		Assert.Equal("", Game.Command("call WeaponUpgradeWindow onConfirmButtonClick"));
	}

	[Fact]
	public void FinishAnUpgradeAtOnceForDiamonds()
	{
		OpenWeaponPage();
		GlobalData.plusCoinCount(10000);
		long diamonds = GlobalData.getDiamondCount();
		Select(WEAPON.K_9);
		ButtonThenYes("onLevelUpButtonClick");
		Assert.True(Weapon(WEAPON.K_9).isDoingLevelUp());
		// The price comes from the end time and is read while the level-up is still running.
		int price = WeaponDefine.getLevelUpFinishPrice(Weapon(WEAPON.K_9).getLevelUpEndTime());
		// The second press on the same button finishes the level-up at once for diamonds.
		ButtonThenYes("onLevelUpButtonClick");	// while levelling: the finish-now window
		Assert.Equal(diamonds - price, GlobalData.getDiamondCount());
		Assert.Equal(2, Weapon(WEAPON.K_9).getLevel());
		Assert.Equal(0, Weapon(WEAPON.K_9).getLevelUpEndTime());
	}

	[Fact]
	public void RepairAWornWeaponForCoinsAndTheTimerFinishesIt()
	{
		OpenWeaponPage(Worn);
		long coins = GlobalData.getCoinCount();
		WEAPON id = WEAPON.K_9;
		Select(id);
		Assert.True(Shown("RepairButton"));
		long before = Times.getNowTime();
		ButtonThenYes("onRepairButtonClick");
		// The price is for half wear, with 1 as the third argument.
		Assert.Equal(coins - WeaponDefine.getRepairPrice(id, 0.5f, 1), GlobalData.getCoinCount());
		Assert.True(Weapon(id).isRepairing());
		// The wait is at least 1, and at most half the wear times the unlock price times 100. For
		// example, a price of 50 gives 0.5 * 50 * 100 = 2500.
		Assert.InRange(Weapon(id).getRepairEndTime(), before + 1, Times.getNowTime() + (long)(0.5f * ChargeData.getWeaponUnlock().getPrice(WeaponDefine.getWeaponIndexByID(id)) * 100f));
		// Durability stays at half until the timer ends.
		Assert.Equal(0.5f, Weapon(id).getDurability());

		Weapon(id).setRepairEndTime(Times.getNowTime() - 1);	// as if the wait had passed
		Engine.Frames(3);
		Assert.Equal(1f, Weapon(id).getDurability());
		Assert.Equal(0, Weapon(id).getRepairEndTime());
		// A finished repair shows the completion bar.
		Assert.NotNull(Game.Find<MissionCompleteBar>());
	}

	[Fact]
	public void FinishARepairAtOnceForDiamonds()
	{
		OpenWeaponPage(Worn);
		long diamonds = GlobalData.getDiamondCount();
		Select(WEAPON.K_9);
		ButtonThenYes("onRepairButtonClick");
		Assert.True(Weapon(WEAPON.K_9).isRepairing());
		int price = WeaponDefine.getRepairFinishPrice(Weapon(WEAPON.K_9).getRepairEndTime());
		ButtonThenYes("onRepairButtonClick");	// while repairing: the finish-now window
		Assert.Equal(diamonds - price, GlobalData.getDiamondCount());
		Assert.Equal(1f, Weapon(WEAPON.K_9).getDurability());
		Assert.Equal(0, Weapon(WEAPON.K_9).getRepairEndTime());
	}

	[Fact]
	public void UnequipAndEquipAgainButNotTheLastCarriedWeapon()
	{
		OpenWeaponPage();
		WeaponSaveData weapons = GlobalData.getWeaponHandler();
		Select(WEAPON.K_9);
		Assert.Equal("", Game.Command("call WeaponButtonMgr onUnEquipButtonClick"));
		Assert.False(Weapon(WEAPON.K_9).isEquip());
		Assert.Equal(1, weapons.getEquipWeaponCount());
		// With K_9 out, COLT1911 moves up to first.
		Assert.Equal(WEAPON.COLT1911, weapons.getWeaponDataOrder(0).getID());
		// The wait runs past the notice's life so the next check starts with it gone.
		Engine.Frames(130);	// its notice closes after 2 s
		Assert.Null(Game.Find<TimerWindowMgr>());

		Select(WEAPON.COLT1911);
		Assert.Equal("", Game.Command("call WeaponButtonMgr onUnEquipButtonClick"));
		Assert.True(Weapon(WEAPON.COLT1911).isEquip());	// the last carried weapon stays, with a notice
		Assert.Equal(1, weapons.getEquipWeaponCount());
		Engine.Frames(2);
		Assert.NotNull(Game.Find<TimerWindowMgr>());

		Select(WEAPON.K_9);
		Assert.True(Shown("EquipButton"));
		Assert.Equal("", Game.Command("call WeaponButtonMgr onEquipButtonClick"));
		Assert.True(Weapon(WEAPON.K_9).isEquip());
		Assert.Equal(2, weapons.getEquipWeaponCount());
		// An equip goes to the end of the carried order.
		Assert.Equal(1, Weapon(WEAPON.K_9).getIndex());
	}

	[Fact]
	public void ReorderCarriedWeaponsLeftAndRight()
	{
		OpenWeaponPage();
		WeaponSaveData weapons = GlobalData.getWeaponHandler();
		Select(WEAPON.COLT1911);
		// Left moves the selected weapon one place earlier, and COLT1911 was second.
		Assert.Equal("", Game.Command("call WeaponButtonMgr onLeftButtonClick"));
		Assert.Equal(WEAPON.COLT1911, weapons.getWeaponDataOrder(0).getID());
		Assert.Equal(WEAPON.K_9, weapons.getWeaponDataOrder(1).getID());
		Assert.Contains("Colt M1911", GameObject.Find("MainMenuCharacter/WeaponNameLabel").GetComponent<Text>().text);

		// Left on the first weapon changes nothing and still gives an empty reply.
		Assert.Equal("", Game.Command("call WeaponButtonMgr onLeftButtonClick"));	// already first
		Assert.Equal(0, Weapon(WEAPON.COLT1911).getIndex());

		Assert.Equal("", Game.Command("call WeaponButtonMgr onRightButtonClick"));
		Assert.Equal(WEAPON.K_9, weapons.getWeaponDataOrder(0).getID());
		Assert.Equal(WEAPON.COLT1911, weapons.getWeaponDataOrder(1).getID());
		Assert.Contains("K-9", GameObject.Find("MainMenuCharacter/WeaponNameLabel").GetComponent<Text>().text);
	}

	[Fact]
	public void PreviewTheCarriedWeaponsOnTheMainMenuCharacter()
	{
		OpenWeaponPage();
		Select(WEAPON.COLT1911);
		// While COLT1911 is levelling, its preview shows the wait image.
		ButtonThenYes("onLevelUpButtonClick");	// COLT1911 levelling: its preview waits
		Assert.Equal("", Game.Command("call WeaponMgr onBackButtonClick"));
		Engine.Frames(2);
		Text label = GameObject.Find("MainMenuCharacter/WeaponNameLabel").GetComponent<Text>();
		Assert.Contains("K-9", label.text);
		// K_9 comes first in the order and is not levelling, so it shows no wait image.
		Assert.Null(GameObject.Find("MainMenuCharacter/WaitImage"));

		Assert.Equal("", Game.Command("call CharacterBoardMgr onLeftButtonClick"));
		// These frames let the board finish switching to the next weapon.
		Engine.Frames(30);
		Assert.Contains("Colt M1911", label.text);
		Assert.Equal(WEAPON.COLT1911, Game.Find<Player>().GetEquipedWeaponData().mWeaponIdx);
		Assert.NotNull(GameObject.Find("MainMenuCharacter/WaitImage"));

		CharacterBoardMgr board = Game.Find<CharacterBoardMgr>();	// a drag to the right shows the one before
		// A drag from x 100 to x 400 moves 300 to the right.
		board.OnBeginDrag(new UnityEngine.EventSystems.PointerEventData(null) { position = new Vector2(100, 0) });
		board.OnEndDrag(new UnityEngine.EventSystems.PointerEventData(null) { position = new Vector2(400, 0) });
		Engine.Frames(30);
		Assert.Contains("K-9", label.text);
		Assert.Equal(WEAPON.K_9, Game.Find<Player>().GetEquipedWeaponData().mWeaponIdx);
		Assert.Null(GameObject.Find("MainMenuCharacter/WaitImage"));
	}
}
