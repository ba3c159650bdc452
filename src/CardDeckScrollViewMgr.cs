/*
 * Lists the player's cards that are not equipped, followed by dark placeholder cells up to the
 * deck slot count, as a table of fixed-size cells. Clicking a filled cell dims every other cell
 * and opens a card window next to it. That window's sell and equip actions are forwarded to the
 * CardDeckMgr on the parent transform. After a sell or an equip, CardDeckMgr calls finishCardSell
 * or finishEquip, and these rebuild the list and close the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public class CardDeckScrollViewMgr : TableViewController<CardDeckCellData>, DeckWindowListener
{
	[SerializeField]
	private GameObject Cell;

	[SerializeField]
	private GameObject DeckWindowPrefab;

	private float CellWidth;

	private float CellHeight;

	private CardSaveData mCardSaveData;

	private GameObject mDeckWindow;

	private GameObject mDarkBackground;

	protected override void Awake()
	{
		base.Awake();
		mCardSaveData = GlobalData.getCardData();
		// Every cell shares the template's size, which CellWidthAtIndex and CellHeightAtIndex
		// return.
		CellWidth = Cell.GetComponent<CardDeckCellMgr>().CELL_WIDTH;
		CellHeight = Cell.GetComponent<CardDeckCellMgr>().CELL_HEIGHT;
	}

	protected override void Start()
	{
		base.Start();
		Cell.SetActive(value: false);
		LoadData();
	}

	public void LoadData()
	{
		int deckSlotCount = mCardSaveData.getDeckSlotCount();
		int cardCount = mCardSaveData.getCardCount();
		base.transform.parent.GetComponent<CardDeckMgr>().getEquipCardID();
		Debug.Log("MissionScrollViewMgr : LoadData() card_count = " + cardCount + ", deck_count = " + deckSlotCount);
		tableData = new List<CardDeckCellData>();
		int cardCellCount = 0;
		mCardSaveData.getBoxSlotCount();
		for (int i = 0; i < cardCount; i++)
		{
			CardDataUnit cardDataByIndex = mCardSaveData.getCardDataByIndex(i);
			// Deleted cards and equipped cards are skipped, and filled cells are numbered without
			// gaps.
			if (cardDataByIndex != null && !CardDefine.isDeleted(cardDataByIndex.getCardID()) && !mCardSaveData.isEquipCard(cardDataByIndex.getCardID()))
			{
				tableData.Add(new CardDeckCellData(cardCellCount, cardDataByIndex.getCardID(), is_dark: false));
				cardCellCount++;
			}
		}
		// Empty slots fill out the rest. For example, 6 listed cards and 32 slots give dark cells
		// with indices 6 to 31. If the cards reach the slot count, no dark cells are added.
		for (int j = cardCellCount; j < deckSlotCount; j++)
		{
			tableData.Add(new CardDeckCellData(j, CardDefine.CARD_ID.NONE, is_dark: true));
		}
		setScrollPos(1f);
		UpdateContents();
	}

	public void reLoadData()
	{
		// Existing cell objects are destroyed before tableData is rebuilt, so no cell keeps
		// showing stale data.
		destoryAllCells();
		tableData.Clear();
		LoadData();
	}

	protected override float CellWidthAtIndex(int index)
	{
		return CellWidth;
	}

	protected override float CellHeightAtIndex(int index)
	{
		return CellHeight;
	}

	protected override GameObject getCellObject(int index)
	{
		return Cell;
	}

	public void clickCard(int deck_index)
	{
		// Closing an open window also clears the dimming, so the isDark check below sees the
		// clicked cell's own state and only one window is open at a time.
		if (mDeckWindow != null)
		{
			closeDeckWindow();
		}
		if (tableData[deck_index].iCardID > CardDefine.CARD_ID.NONE && !tableData[deck_index].isDark)
		{
			readyOpenDeckWindow(deck_index);
			makeDeckWindow(deck_index);
		}
	}

	private void makeDeckWindow(int deck_index)
	{
		CardDeckCellData cardDeckCellData = tableData[deck_index];
		Vector2 sizeDelta = base.gameObject.GetComponent<RectTransform>().sizeDelta;
		float windowWidth = 348f;
		float windowHeight = 363f;
		float cellRightX = getCellLeftX(deck_index) + CellWidthAtIndex(deck_index);
		float cellTopY = getCellTopY(deck_index);
		float windowX = cellRightX;
		float windowY = cellTopY;
		// The 348-wide window opens to the right of the cell unless that passes the view width.
		// For example, a cell right edge of 500 in a 720-wide view gives 848, so the window moves
		// to the cell's left side.
		if (windowX + windowWidth > sizeDelta.x)
		{
			windowX = getCellLeftX(deck_index) - windowWidth;
		}
		// If the window's bottom falls below the view, it is raised by the overflow. For example,
		// a top 600 below the visible area in an 800-high view puts the bottom at -963, so it is
		// raised by 163.
		if (cellTopY - visibleRect.y - windowHeight < 0f - sizeDelta.y)
		{
			windowY += 0f - sizeDelta.y - (cellTopY - visibleRect.y - windowHeight);
		}
		mDeckWindow = UnityEngine.Object.Instantiate(DeckWindowPrefab, MainHandlerMgr.GetTransformInChildren(base.gameObject, "Content"));
		mDeckWindow.transform.localPosition = new Vector3(windowX, windowY, 0f);
		mDeckWindow.SetActive(value: true);
		mDeckWindow.GetComponent<DeckWindowMgr>().setCardData(cardDeckCellData, this);
	}

	private void readyOpenDeckWindow(int deck_index)
	{
		int count = tableData.Count;
		Log.Print("count : " + count);
		bool isDark = false;
		for (int i = 0; i < count; i++)
		{
			// Every cell except the clicked one is dimmed.
			isDark = ((i != deck_index) ? true : false);
			tableData[i].isDark = isDark;
		}
		UpdateContents();
	}

	private void readyCloseDeckWindow()
	{
		int count = tableData.Count;
		for (int i = 0; i < count; i++)
		{
			tableData[i].isDark = false;
		}
		UpdateContents();
	}

	public void closeDeckWindow()
	{
		readyCloseDeckWindow();
		UnityEngine.Object.Destroy(mDeckWindow);
		// Cleared so clickCard's check treats the window as closed.
		mDeckWindow = null;
	}

	public void onClosebuttonClick()
	{
		closeDeckWindow();
	}

	public void onSellButtonClick(CardDefine.CARD_ID card_id)
	{
		base.transform.parent.GetComponent<CardDeckMgr>().makeSellCardWindow(card_id);
	}

	public void onEquipButtonClick(CardDefine.CARD_ID card_id)
	{
		base.transform.parent.GetComponent<CardDeckMgr>().setEquipCard(card_id);
		closeDeckWindow();
	}

	public void finishCardSell()
	{
		reLoadData();
		closeDeckWindow();
	}

	public void finishEquip()
	{
		reLoadData();
		closeDeckWindow();
	}
}
