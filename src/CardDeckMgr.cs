/*
 * Shows and edits the card equipped in one deck slot, and sells cards or buys more card storage
 * through server packets. A parent scroll view of unequipped cards calls back into it, and it
 * tells that view to reload through finishEquip and finishCardSell after every change.
 * setCardSlotIndex must run after Awake and before any equip or unequip, because saveEquipCard
 * sends iCardSlotIndex to the server. Each change of slot content runs the same order: update
 * local data, send the packet, redraw with setSelectCard, refresh the count, then reload the list.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CardDeckMgr : MonoBehaviour, YesNoWindowListener
{
	/// <summary>
	/// Identifies the sell window in onYesClick and onNoClick.
	/// </summary>
	private const int ID_SELL_CARD_WINDOW = 1;

	/// <summary>
	/// Declared alongside the sell window id; onYesClick and onNoClick check only
	/// ID_SELL_CARD_WINDOW.
	/// </summary>
	private const int ID_ERROR_WINDOW = 2;

	[SerializeField]
	private Text SlotNumberLabel;

	[SerializeField]
	private Text CardLevel;

	[SerializeField]
	private Image CardExpBar;

	[SerializeField]
	private GameObject CardDeck;

	[SerializeField]
	private GameObject CardPrefab;

	[SerializeField]
	private Text CardExplainLabel;

	[SerializeField]
	private GameObject SellButton;

	[SerializeField]
	private GameObject UnEquipButton;

	[SerializeField]
	private Text CardCountLabel;

	[SerializeField]
	private GameObject PlusButton;

	/// <summary>
	/// Zero-based slot index. The label shows it plus one, so index 0 is shown as slot 1.
	/// </summary>
	private int iCardSlotIndex;

	private MainHandlerMgr mMainHandler;

	private CardSaveData mCardSaveData;

	/// <summary>
	/// Card currently shown in this slot. The unequip and sell buttons act on it.
	/// </summary>
	private CardDefine.CARD_ID iEquipCardID;

	/// <summary>
	/// Remembered when the sell window opens, because the window's yes and no callbacks report only
	/// the window id.
	/// </summary>
	private CardDefine.CARD_ID iSellCardID;

	private GameObject mSellCardWindow;

	/// <summary>
	/// Card visual created by setCard. It is destroyed and rebuilt on each selection.
	/// </summary>
	private GameObject mCard;

	private void Awake()
	{
		// A GameObject named MainHandler must already exist in the scene when Awake runs, or
		// GetComponent is called on null.
		mMainHandler = GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();
		mCardSaveData = GlobalData.getCardData();
		setCardCount();
		TextHelper.SetText(SellButton.transform.Find("Text").GetComponent<Text>(), new Vector2(0f, 10f), new Vector2(200f, 100f), "出售", 80, "NanumGothic");
		TextHelper.SetText(UnEquipButton.transform.Find("Text").GetComponent<Text>(), new Vector2(0f, 10f), new Vector2(200f, 100f), "卸除", 80, "NanumGothic");
	}

	public void setCardSlotIndex(int slot_index)
	{
		iCardSlotIndex = slot_index;
		TextHelper.SetText(SlotNumberLabel, new Vector2(0f, 220f), new Vector2(200f, 100f), $"卡槽编号.{slot_index + 1}", 80, "NanumGothic");
		// The slot's stored card id is read from save data, so the panel opens showing whatever is
		// already equipped there.
		CardDefine.CARD_ID card_id = mCardSaveData.getCardBoxID(iCardSlotIndex);
		setSelectCard(card_id);
	}

	public CardDefine.CARD_ID getEquipCardID()
	{
		return iEquipCardID;
	}

	/// <summary>
	/// Redraws the whole panel for card_id. With no card data it shows level 0/5, an empty exp bar
	/// and no text, and it disables both buttons.
	/// </summary>
	public void setSelectCard(CardDefine.CARD_ID card_id)
	{
		iEquipCardID = card_id;
		CardDataUnit cardDataByCardID = mCardSaveData.getCardDataByCardID(card_id);
		int level = 0;
		int maxLevel = 5;
		if (cardDataByCardID != null)
		{
			level = cardDataByCardID.getLevel();
			maxLevel = CardDefine.getMaxLevel(cardDataByCardID.getClassLevel());
		}
		TextHelper.SetText(CardLevel, new Vector2(-130f, 175f), new Vector2(200f, 100f), $"卡片等级 {level}/{maxLevel}", 80, "NanumGothic");
		float expFill = 0f;
		if (cardDataByCardID != null)
		{
			// The exp bar fills as a fraction of the exp needed at this class level. For example,
			// 30 exp out of 120 gives a fill of 0.25.
			expFill = (float)cardDataByCardID.getExp() / (float)CardLevelData.getExpByClassLevel(cardDataByCardID.getClassLevel());
		}
		CardExpBar.fillAmount = expFill;
		setCard(cardDataByCardID);
		if (cardDataByCardID != null)
		{
			CardExplainLabel.text = MenuString.getCardText(cardDataByCardID.getCardID(), cardDataByCardID.getClassLevel(), cardDataByCardID.getLevel());
		}
		else
		{
			CardExplainLabel.text = null;
		}
		if (cardDataByCardID != null)
		{
			setButtonActive(SellButton, state: true);
			setButtonActive(UnEquipButton, state: true);
		}
		else
		{
			setButtonActive(SellButton, state: false);
			setButtonActive(UnEquipButton, state: false);
		}
	}

	public void setCard(CardDataUnit card_data)
	{
		// Any earlier visual is removed first, so at most one card sits in CardDeck.
		if (mCard != null)
		{
			UnityEngine.Object.Destroy(mCard);
		}
		if (card_data != null)
		{
			mCard = UnityEngine.Object.Instantiate(CardPrefab, CardDeck.transform);
			CardDefine.CARD_ID cardID = card_data.getCardID();
			int classLevel = card_data.getClassLevel();
			int level = card_data.getLevel();
			mCard.GetComponent<CardMgr>().UpdateContent(cardID, classLevel, level);
			// The card is scaled to fit the deck width minus 8, divided by 159. For example, a
			// width of 167 gives a scale of 1 and a width of 326 gives a scale of 2.
			float scale = (CardDeck.GetComponent<RectTransform>().sizeDelta.x - 8f) / 159f;
			mCard.transform.localScale = new Vector2(scale, scale);
			mCard.SetActive(value: true);
		}
	}

	public void onSelleButtonClick()
	{
		makeSellCardWindow(iEquipCardID);
	}

	public void onUnEquipButtonClick()
	{
		setUnEquipCard();
	}

	/// <summary>
	/// The Button's interactable flag and the child DisableImage overlay are always set opposite to
	/// each other, so a disabled button also looks dimmed.
	/// </summary>
	private void setButtonActive(GameObject button_object, bool state)
	{
		if (state)
		{
			Log.Print("setSellButtonActive state == true");
			button_object.GetComponent<Button>().interactable = true;
			MainHandlerMgr.GetTransformInChildren(button_object, "DisableImage").gameObject.SetActive(value: false);
		}
		else
		{
			Log.Print("setSellButtonActive state != true");
			button_object.GetComponent<Button>().interactable = false;
			MainHandlerMgr.GetTransformInChildren(button_object, "DisableImage").gameObject.SetActive(value: true);
		}
	}

	public void setSellCard(CardDefine.CARD_ID card_id)
	{
		Log.Print("setSellCard() = " + card_id);
	}

	public void setEquipCard(CardDefine.CARD_ID card_id)
	{
		Debug.Log("setEquipCard() = " + card_id);
		// Card ids ordered at or below NONE are ignored, so an empty selection never reaches the
		// server.
		if (card_id > CardDefine.CARD_ID.NONE)
		{
			// Local data is updated first, then the server is told, then the panel and the list
			// are redrawn from the updated data.
			equipCard(card_id);
			saveEquipCard(card_id);
			setSelectCard(card_id);
			setCardCount();
			GetComponentInChildren<CardDeckScrollViewMgr>().finishEquip();
		}
	}

	public void setUnEquipCard()
	{
		Debug.Log("setUnEquipCard()");
		// Unequipping returns the card to storage, so it is blocked when storage is full. In that
		// case the player is offered more storage instead. A sold card returns nowhere.
		if (mCardSaveData.getCardDataByCardID(iEquipCardID) != null && !mCardSaveData.isPossible())
		{
			makeCardFullWarnningWindow();
			return;
		}
		CardDefine.CARD_ID card_id = CardDefine.CARD_ID.NONE;
		// NONE is stored for this slot on the server before the panel is redrawn empty.
		saveEquipCard(card_id);
		setSelectCard(card_id);
		setCardCount();
		GetComponentInChildren<CardDeckScrollViewMgr>().finishEquip();
	}

	public void makeCardFullWarnningWindow()
	{
		// Storage is bought in tiers of 4 slots above a base of 24. For example, 32 slots gives
		// tier (32-24)/4 = 2, which selects the price type and price.
		int deck_count = (GlobalData.getCardData().getDeckSlotCount() - 24) / 4;
		int price_type = ChargeData.getCardDeckSocket().getPriceType(deck_count);
		int price = ChargeData.getCardDeckSocket().getPrice(deck_count);
		PopupWindowData mPopupWindowData = new PopupWindowData(8);
		PopupWindowHandler.getInstance().addWindow(mPopupWindowData, delegate(GameObject window)
		{
			string text = MenuString.replaceText(StaticTools.subNextStrig(MenuString.loadSourceText(6, 23), "@@["));
			string text2 = MenuString.getAssetString(price_type, price);
			// Only the LEFT button starts a purchase; other buttons do nothing here.
			window.GetComponent<YesNoWindowMgr>().set(0, text, text2, delegate(YesNoWindowMgr script, YesNoWindowMgr.BUTTON button)
			{
				if (button == YesNoWindowMgr.BUTTON.LEFT)
				{
					buyCardDeck();
				}
			});
		});
	}

	public void makeSellCardWindow(CardDefine.CARD_ID card_id)
	{
		CardDataUnit cardDataByCardID = GlobalData.getCardData().getCardDataByCardID(card_id);
		if (cardDataByCardID != null)
		{
			iSellCardID = card_id;
			int classLevel = cardDataByCardID.getClassLevel();
			// The text's *00 placeholder becomes the card name and *01 becomes the refund price
			// for the card's class level.
			string message = MenuString.loadText(6, 22).Replace("*00", CardDefine.getCardName(cardDataByCardID.getCardID())).Replace("*01", ChargeData.getCardRefund().getPrice(classLevel)
				.ToString());
			mSellCardWindow = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Card/SellCardWindow") as GameObject, mMainHandler.transform);
			mSellCardWindow.SetActive(value: true);
			// Passing this as the listener routes the window's answer back to onYesClick or
			// onNoClick with ID_SELL_CARD_WINDOW.
			mSellCardWindow.GetComponent<SellCardWindowMgr>().set(ID_SELL_CARD_WINDOW, cardDataByCardID, message, this);
		}
	}

	public void onYesClick(int window_id)
	{
		if (window_id == ID_SELL_CARD_WINDOW)
		{
			// The packet writes its reply into this queue; this method does not read the reply.
			DataQueue mDataQueue = new DataQueue(255);
			new SellCardPacket().send(iSellCardID, mDataQueue);
			UnityEngine.Object.Destroy(mSellCardWindow);
			mMainHandler.updateTopMenu();
			// Selling the equipped card also empties the slot.
			if (iSellCardID == iEquipCardID)
			{
				onUnEquipButtonClick();
			}
			// The count and list are refreshed after any unequip, so both reflect the card being
			// gone.
			setCardCount();
			GetComponentInChildren<CardDeckScrollViewMgr>().finishCardSell();
		}
	}

	public void onNoClick(int window_id)
	{
		if (window_id == ID_SELL_CARD_WINDOW)
		{
			UnityEngine.Object.Destroy(mSellCardWindow);
		}
	}

	public void equipCard(CardDefine.CARD_ID card_id)
	{
		// Nothing happens when the card is not found.
		CardDataUnit cardDataByCardID = mCardSaveData.getCardDataByCardID(card_id);
		if (cardDataByCardID != null)
		{
			// A copy is taken before deleteCardData so the card's values survive the deletion and
			// are added back as a new record.
			CardDataUnit cardDataUnit = new CardDataUnit();
			cardDataUnit.copy(cardDataByCardID);
			mCardSaveData.deleteCardData(card_id);
			mCardSaveData.add(cardDataUnit);
		}
	}

	private void saveEquipCard(CardDefine.CARD_ID card_id)
	{
		DataQueue mDataQueue = new DataQueue(255);
		new SaveCardBoxPacket().send(iCardSlotIndex, card_id, mDataQueue);
		// A reply value of 1 means success. Any other value is followed by a message string, which
		// is shown in a timed popup. Callers carry on either way.
		if (mDataQueue.GetInt() != 1)
		{
			string mMsg = mDataQueue.GetString();
			Debug.Log("saveEquipCard() : str = " + mMsg);
			PopupWindowData mPopupWindowData = new PopupWindowData(10);
			PopupWindowHandler.getInstance().addWindow(mPopupWindowData, delegate(GameObject window)
			{
				window.GetComponent<TimerWindowMgr>().set(0, mMsg, 200.0, null);
			});
		}
		Debug.Log("saveEquipCard() : iCardSlotIndex = " + iCardSlotIndex + ", card_id = " + card_id);
	}

	private void setCardCount()
	{
		CardSaveData cardData = GlobalData.getCardData();
		bool active = true;
		// The plus button is hidden once there are 52 slots, which is tier (52-24)/4 = 7.
		if (cardData.getDeckSlotCount() >= 52)
		{
			active = false;
		}
		// Both fields are null-checked, so this panel also works where they are not assigned in
		// the Inspector.
		if (PlusButton != null)
		{
			PlusButton.SetActive(active);
		}
		if (CardCountLabel != null)
		{
			// Shown as cards held / total slots, for example 18 / 32.
			CardCountLabel.text = string.Format("{0} / {1}", cardData.getCardListCount(), cardData.getDeckSlotCount());
		}
	}

	/// <summary>
	/// Same purchase prompt as makeCardFullWarnningWindow with a different text, offered from the
	/// plus button.
	/// </summary>
	public void OnPlusButtonClick()
	{
		int deck_count = (GlobalData.getCardData().getDeckSlotCount() - 24) / 4;
		int price_type = ChargeData.getCardDeckSocket().getPriceType(deck_count);
		int price = ChargeData.getCardDeckSocket().getPrice(deck_count);
		PopupWindowData mPopupWindowData = new PopupWindowData(8);
		PopupWindowHandler.getInstance().addWindow(mPopupWindowData, delegate(GameObject window)
		{
			string text = MenuString.replaceText(StaticTools.subNextStrig(MenuString.loadSourceText(6, 21), "@@["));
			string text2 = MenuString.getAssetString(price_type, price);
			window.GetComponent<YesNoWindowMgr>().set(0, text, text2, delegate(YesNoWindowMgr script, YesNoWindowMgr.BUTTON button)
			{
				if (button == YesNoWindowMgr.BUTTON.LEFT)
				{
					buyCardDeck();
				}
			});
		});
	}

	public void buyCardDeck()
	{
		int num2 = (GlobalData.getCardData().getDeckSlotCount() - 24) / 4;
		DataQueue mDataQueue = new DataQueue(255);
		// Sends the price count, price type and price of the current tier. The reply is read back
		// synchronously from mDataQueue.
		new BuyCardDeckSocketPacket().send(ChargeData.getCardDeckSocket().getPriceCount(num2), ChargeData.getCardDeckSocket().getPriceType(num2), ChargeData.getCardDeckSocket().getPrice(num2), mDataQueue);
		if (mDataQueue == null)
		{
			return;
		}
		if (mDataQueue.GetInt() == 1)
		{
			// On success a timed popup is shown, the list is reloaded so new empty slots appear,
			// and the top menu and count label are refreshed.
			string str = MenuString.loadText(6, 14);
			PopupWindowData mPopupWindowData = new PopupWindowData(10);
			PopupWindowHandler.getInstance().addWindow(mPopupWindowData, delegate(GameObject window)
			{
				window.GetComponent<TimerWindowMgr>().set(0, str, 2000.0, null);
			});
			GetComponentInChildren<CardDeckScrollViewMgr>().reLoadData();
			MainHandlerMgr.getInstance().updateTopMenu();
			setCardCount();
		}
		else
		{
			string mMsg = mDataQueue.GetString();
			PopupWindowData mPopupWindowData2 = new PopupWindowData(8);
			PopupWindowHandler.getInstance().addWindow(mPopupWindowData2, delegate(GameObject window)
			{
				window.GetComponent<YesNoWindowMgr>().set(0, mMsg, null, delegate(YesNoWindowMgr script, YesNoWindowMgr.BUTTON button)
				{
					if (button == YesNoWindowMgr.BUTTON.LEFT)
					{
						// On failure the server message is shown, and LEFT opens the shop window.
						mMainHandler.makeShopWindow(1, is_show_all: false, is_special_popup: false, null);
					}
				});
			});
		}
	}
}
