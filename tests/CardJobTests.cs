using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static CardDefine;

// cards: gacha, equip, unequip, sell, a card slot, card storage, the card book, and the shop
// the "not enough" dialogs lead to
public class CardJobTests
{
	// the card page, past its first-visit tutorial talk
	static void OpenCardPage()
	{
		Game.Command("call MainMenuMgr onCardButtonClick");
		Engine.Frames(31);	// Talk ignores the first 30 frames' touches
		for (int i = 0; i < 10 && Game.Find<Talk>() != null; i++) Game.Command("call Talk OnTouchDown");
	}

	const string FIRST_STORED_CARD = "call Canvas/MainHandler/CardPage(Clone)/BoardBack/CardDeckPrefab(Clone)/CardDeckScrollView/Cell(Clone) onCellClick";

	static int TotalExp()
	{
		CardSaveData cards = GlobalData.getCardData();
		return Enumerable.Range(0, cards.getCardCount()).Sum(i => cards.getCardDataByIndex(i).getTotalExp());
	}

	static void Own(params CARD_ID[] ids)
	{
		foreach (CARD_ID id in ids) GlobalData.getCardData().add(new CardDataUnit(id, 0, 0));
	}

	// a normal draw with a ticket and a premium one for its diamonds, each a card or exp more;
	// a normal draw with no ticket and too few coins is refused
	[Fact]
	public void GachaDrawsSpendATicketOrDiamondsAndTooFewCoinsAreRefused()
	{
		Game.StartAfterTutorial();
		GlobalData.addCardTicketCount(1);
		Game.Command("call MainMenuMgr onLotteryButtonClick");

		Game.Command("call LotteryWindowMgr onNormalButtonClick");
		Assert.Equal(0, GlobalData.getCardTicketCount());
		Game.Command("call LotteryEventMgr onOKButtonClick");
		Assert.Equal(1, GlobalData.getCardData().getCardCount());

		long diamonds = GlobalData.getDiamondCount(), coins = GlobalData.getCoinCount();
		int exp = TotalExp();
		Game.Command("call LotteryWindowMgr onPremiumButtonClick");
		Assert.Equal(diamonds - ChargeData.getGacha().getPrice(1), GlobalData.getDiamondCount());
		Game.Command("call LotteryEventMgr onOKButtonClick");
		Assert.True(GlobalData.getCardData().getCardCount() == 2 || TotalExp() > exp);
		if (Game.Find<CardLevelUpEventMgr>() != null) Game.Command("call CardLevelUpEventMgr OnOKButtonClick");

		Assert.True(coins < ChargeData.getGacha().getPrice(0));
		int cards = GlobalData.getCardData().getCardCount();
		exp = TotalExp();
		Game.Command("call LotteryWindowMgr onNormalButtonClick");
		Assert.NotNull(Game.Find<YesNoWindowMgr>());
		Assert.Null(Game.Find<LotteryEventMgr>());
		Assert.Equal(coins, GlobalData.getCoinCount());
		Assert.Equal(cards, GlobalData.getCardData().getCardCount());
		Assert.Equal(exp, TotalExp());
		Game.Command("call YesNoWindowMgr onNoClick");
		Assert.Null(Game.Find<ShopWindowMgr>());
	}

	// two cards equipped in turn into slot 1 (the second replaces the first), kept on a new
	// start; unequipped; with the storage full the unequip is refused
	[Fact]
	public void EquipTwoCardsInTurnUnequipAndAFullStorageRefusesTheUnequip()
	{
		string save = Game.StartAfterTutorial();
		Own(CARD_ID.ATTACK, CARD_ID.STAMINA);
		OpenCardPage();
		Game.Command("call CardPageMgr onCardSlotClick 0");

		Game.Command(FIRST_STORED_CARD);
		Game.Command("call DeckWindowMgr onEquipButtonClick");
		Assert.Equal(CARD_ID.ATTACK, GlobalData.getCardData().getCardBoxID(0));
		Game.Command(FIRST_STORED_CARD);	// the first stored card is now the other one
		Game.Command("call DeckWindowMgr onEquipButtonClick");
		Assert.Equal(CARD_ID.STAMINA, GlobalData.getCardData().getCardBoxID(0));
		Assert.False(GlobalData.getCardData().isEquipCard(CARD_ID.ATTACK));

		Game.Start(save);
		Assert.Equal(CARD_ID.STAMINA, GlobalData.getCardData().getCardBoxID(0));
		OpenCardPage();
		Game.Command("call CardPageMgr onCardSlotClick 0");
		Game.Command("call CardDeckMgr onUnEquipButtonClick");
		Assert.Equal(CARD_ID.NONE, GlobalData.getCardData().getCardBoxID(0));

		Game.Command(FIRST_STORED_CARD);
		Game.Command("call DeckWindowMgr onEquipButtonClick");
		for (int id = 1; GlobalData.getCardData().isPossible(); id++) Own((CARD_ID)id);
		CARD_ID equipped = GlobalData.getCardData().getCardBoxID(0);
		int stored = GlobalData.getCardData().getCardListCount();
		Game.Command("call CardDeckMgr onUnEquipButtonClick");
		Engine.Frame();
		Assert.NotNull(Game.Find<YesNoWindowMgr>());
		Assert.Equal(equipped, GlobalData.getCardData().getCardBoxID(0));
		Assert.Equal(stored, GlobalData.getCardData().getCardListCount());
	}

	// a stored card sold from its detail window and the equipped one from the slot board, each
	// for its class's refund
	[Fact]
	public void SellingAStoredAndTheEquippedCardPaysTheirRefunds()
	{
		Game.StartAfterTutorial();
		Own(CARD_ID.ATTACK, CARD_ID.STAMINA);
		GlobalData.getCardData().setCardBoxID(0, CARD_ID.STAMINA);
		OpenCardPage();
		Game.Command("call CardPageMgr onCardSlotClick 0");
		long coins = GlobalData.getCoinCount(), refund = ChargeData.getCardRefund().getPrice(0);

		Game.Command(FIRST_STORED_CARD);
		Game.Command("call DeckWindowMgr onSellButtoClick");
		Game.Command("call SellCardWindowMgr onYesClick");
		Assert.Null(GlobalData.getCardData().getCardDataByCardID(CARD_ID.ATTACK));
		Assert.Equal(coins + refund, GlobalData.getCoinCount());

		Game.Command("call CardDeckMgr onSelleButtonClick");
		Game.Command("call SellCardWindowMgr onYesClick");
		Assert.Equal(0, GlobalData.getCardData().getCardCount());
		Assert.Equal(CARD_ID.NONE, GlobalData.getCardData().getCardBoxID(0));
		Assert.Equal(coins + 2 * refund, GlobalData.getCoinCount());

		// the equipped card sold while the storage is full: the slot empties all the same
		Own(CARD_ID.STAMINA);
		GlobalData.getCardData().setCardBoxID(0, CARD_ID.STAMINA);
		for (int id = 1; GlobalData.getCardData().isPossible(); id++) if ((CARD_ID)id != CARD_ID.STAMINA) Own((CARD_ID)id);
		Game.Command("call CardPageMgr onCardSlotClick 0");
		Game.Command("call CardDeckMgr onSelleButtonClick");
		Game.Command("call SellCardWindowMgr onYesClick");
		Engine.Frame();
		Assert.Null(Game.Find<YesNoWindowMgr>());
		Assert.Equal(CARD_ID.NONE, Game.Find<CardDeckMgr>().getEquipCardID());
	}

	// the second card slot, refused while the diamonds are short of its price, bought once they
	// are not
	[Fact]
	public void TheNextCardSlotIsRefusedWithTooFewDiamondsAndBoughtWithEnough()
	{
		Game.StartAfterTutorial();
		OpenCardPage();
		int price = ChargeData.getCardBoxSocket().getPrice(1);
		Assert.True(GlobalData.getDiamondCount() < price);

		Game.Command("call CardPageMgr onCardSlotClick 1");
		Engine.Frame();
		Game.Command("call YesNoWindowMgr onYesClick");
		Engine.Frame();
		Assert.NotNull(Game.Find<YesNoWindowMgr>());
		Assert.Equal(1, GlobalData.getCardData().getBoxSlotCount());
		Game.Command("call YesNoWindowMgr onNoClick");

		GlobalData.plusDiamondCount(price);
		long diamonds = GlobalData.getDiamondCount();
		Game.Command("call CardPageMgr onCardSlotClick 1");
		Engine.Frame();
		Game.Command("call YesNoWindowMgr onYesClick");
		Assert.Equal(2, GlobalData.getCardData().getBoxSlotCount());
		Assert.Equal(diamonds - price, GlobalData.getDiamondCount());
	}

	// four more storage places for the first tier's diamonds, kept on a new start; the next tier
	// is refused for too few
	[Fact]
	public void CardStorageGrowsForItsDiamondsAndTheNextTierIsRefused()
	{
		string save = Game.StartAfterTutorial();
		OpenCardPage();
		Game.Command("call CardPageMgr onCardSlotClick 0");
		long diamonds = GlobalData.getDiamondCount();

		Game.Command("call CardDeckMgr OnPlusButtonClick");
		Engine.Frame();
		Game.Command("call YesNoWindowMgr onYesClick");
		Assert.Equal(28, GlobalData.getCardData().getDeckSlotCount());
		Assert.Equal(diamonds - ChargeData.getCardDeckSocket().getPrice(0), GlobalData.getDiamondCount());

		diamonds = GlobalData.getDiamondCount();
		Assert.True(diamonds < ChargeData.getCardDeckSocket().getPrice(1));
		Assert.True(Game.RunUntil(() => Game.Find<TimerWindowMgr>() == null));	// the success toast goes first
		Game.Command("call CardDeckMgr OnPlusButtonClick");
		Engine.Frame();
		Game.Command("call YesNoWindowMgr onYesClick");
		Engine.Frame();
		Assert.NotNull(Game.Find<YesNoWindowMgr>());
		Assert.Equal(28, GlobalData.getCardData().getDeckSlotCount());
		Assert.Equal(diamonds, GlobalData.getDiamondCount());

		Game.Start(save);
		Assert.Equal(28, GlobalData.getCardData().getDeckSlotCount());
	}

	// the book's first card, not owned, in the one-card window; an owned card in the two-card one
	[Fact]
	public void TheCardBookShowsAnUnownedAndAnOwnedCard()
	{
		Game.StartAfterTutorial();
		Own(CARD_ID.ATTACK);
		OpenCardPage();
		MainHandlerMgr.GetTransformInChildren(Game.Find<CardPageMgr>().gameObject, "CardBookTab").GetComponent<Toggle>().isOn = true;
		Engine.Frame();

		Game.Command("call Canvas/MainHandler/CardPage(Clone)/BoardBack/CardBookPrefab(Clone)/Cell(Clone) onCardClick");
		Assert.NotNull(Game.Find<Card1WindowMgr>());
		Assert.Null(Game.Find<Card2WindowMgr>());
		Game.Command("call Card1WindowMgr onBackButtonClick");
		Assert.Null(Game.Find<Card1WindowMgr>());

		Game.Command("call CardBookMgr onCardBookWindowOpen ATTACK");
		Assert.NotNull(Game.Find<Card2WindowMgr>());
		Assert.Equal(1, GlobalData.getCardData().getCardCount());
	}

	// the shop from the main menu lists the diamond shop's first (ad) entry, the coin tab the coin
	// shop's; the gacha's "not enough coins" answered yes opens it on the coin tab
	[Fact]
	public void TheShopListsItsAdEntriesAndOpensFromAGachaRefusal()
	{
		Game.StartAfterTutorial();
		long diamonds = GlobalData.getDiamondCount(), coins = GlobalData.getCoinCount();
		Game.Command("call MainMenuMgr onShopButtonClick");
		Assert.Equal("x " + ChargeData.getDiamondShop().getOriginalCount(0), ShownEntry());
		MainHandlerMgr.GetTransformInChildren(Game.Find<ShopWindowMgr>().gameObject, "CoinTab").GetComponent<Toggle>().isOn = true;
		Engine.Frame();
		Assert.Equal("x " + ChargeData.getCoinShop().getOriginalCount(0), ShownEntry());
		Game.Command("call ShopWindowMgr onBackButtonClick");
		Assert.Null(Game.Find<ShopWindowMgr>());

		Game.Command("call MainMenuMgr onLotteryButtonClick");
		Game.Command("call LotteryWindowMgr onNormalButtonClick");
		Game.Command("call YesNoWindowMgr onYesClick");
		Assert.Equal("x " + ChargeData.getCoinShop().getOriginalCount(0), ShownEntry());
		Assert.Equal(diamonds, GlobalData.getDiamondCount());
		Assert.Equal(coins, GlobalData.getCoinCount());
	}

	// the one listed entry: the ad button shown, the buy buttons hidden; its count label
	static string ShownEntry()
	{
		ShopCellMgr[] cells = Engine.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<ShopCellMgr>()).ToArray();
		Assert.Single(cells);
		Assert.True(MainHandlerMgr.GetTransformInChildren(cells[0].gameObject, "AdButton").gameObject.activeSelf);
		Assert.False(MainHandlerMgr.GetTransformInChildren(cells[0].gameObject, "DiamondButton").gameObject.activeSelf);
		Assert.False(MainHandlerMgr.GetTransformInChildren(cells[0].gameObject, "CoinButton").gameObject.activeSelf);
		return MainHandlerMgr.GetTransformInChildren(cells[0].gameObject, "mCountLabel").GetComponent<Text>().text;
	}
}
