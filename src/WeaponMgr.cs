/*
 * Runs the weapon screen: Awake finds the child panels and the main handler, the scroll view picks
 * the current weapon, and that weapon's data is pushed into the board, data panel and buttons.
 * Each action opens a yes/no window tagged with one of the ID constants, and its yes path sends a
 * request packet. The reply is read from a DataQueue as an int result, then further fields or an
 * error string. A successful request refreshes the screen through updateWeapon, which reloads the
 * scroll view and may through it call back into setCurrentWeapon. Update polls the timer handler
 * for pending level-up IDs.
 */
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class WeaponMgr : MonoBehaviour, YesNoWindowListener {
    /// <summary>
    /// Tags passed to makeYesNoWindow. updateWeapon reads the open window's tag back through
    /// getYesNoWindowID, and onYesClick and onNoClick switch on it.
    /// </summary>
    private const int ID_UNLOCK_WINDOW = 1;
    private const int ID_LEVELUP_WINDOW = 2;
    private const int ID_BUY_WINDOW = 3;
    private const int ID_TIMER_WINDOW = 4;
    private const int ID_REPAIR_WINDOW = 5;
    private const int ID_REPAIR_FINISH_WINDOW = 6;
    private const int ID_LEVELUP_FINISH_WINDOW = 7;
    private const int ID_BUY_ASSET_WINDOW = 8;

    /// <summary>
    /// Resolved once in Awake. mCurrentWeaponData holds the selected weapon; setCurrentWeapon
    /// replaces it, and all the price and request methods below read it.
    /// </summary>
    private MainHandlerMgr mMainHandler;
    private WeaponSaveData mWeaponHandler;
    private WeaponBoardMgr mWeaponBoard;
    private WeaponScrollViewMgr mScrollView;
    private WeaponDataMgr mWeaponData;
    private WeaponButtonMgr mWeaponButtons;
    private WeaponDataUnit mCurrentWeaponData;

    void Awake()
    {
        // Paired with RemoveWeaponSprietes in OnDestroy, so the weapon sprite sheets stay loaded
        // while this screen exists.
        WeaponImageMgr.LoadWeaponSprites();

        // Looked up by object name. The scene must hold an object called MainHandler, or
        // GetComponent is called on a null result and throws.
        mMainHandler = GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();
        mWeaponHandler = GlobalData.getWeaponHandler();
        mWeaponBoard = GetComponentInChildren<WeaponBoardMgr>();
        mScrollView = GetComponentInChildren<WeaponScrollViewMgr>();
        mWeaponData = GetComponentInChildren<WeaponDataMgr>();
        mWeaponButtons = GetComponentInChildren<WeaponButtonMgr>();
    }
    void Start()
    {
        // Loading here rather than in Awake matters. LoadData selects the current cell, that calls
        // setCurrentWeapon, and setCurrentWeapon needs mWeaponHandler from this object's Awake.
        if (mScrollView != null)
        {
            mScrollView.LoadData();
        }
    }

	void OnDestroy()
	{
		WeaponImageMgr.RemoveWeaponSprietes();
	}

    void Update()
    {
        GameObject mainhandler = MainHandlerMgr.getInstance().gameObject;
        if (mainhandler != null)
        {
            WeaponTimerHandler handle = mainhandler.GetComponent<WeaponTimerHandler>();
            // Skipped when the main handler has no WeaponTimerHandler or no IDs are waiting.
            if (handle != null && handle.GetWeaponLevelUpIDCount() > 0)
            {
                PrefabManager.WEAPON weapon_id = handle.GetWeaponLevelUpID();
                // At most one ID is handled per frame; any further IDs wait for later frames while
                // the count stays above zero.
                handle.InitWeaponLevelUpID(weapon_id);

                PopupWindowData data = new PopupWindowData(5);

                // The popup's close action deletes it by the index stored in data, which the
                // lambda captures.
                PopupWindowHandler.getInstance().addWindow(data, (window) =>
                {
                    window.GetComponent<WeaponUpgradeWindow>().set(weapon_id);
                    window.GetComponent<WeaponUpgradeWindow>().SetClose(() =>
                    {
                        PopupWindowHandler.getInstance().deleteWindow(data.iIndex);
                    });
                });
            }
        }
    }

    /// <summary>
    /// Leaves the weapon screen: the main handler destroys it, sets the top menu type to 0 and
    /// rebuilds the main menu. Without a main handler only the sound plays.
    /// </summary>
    public void onBackButtonClick()
	{
		GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

		if(mMainHandler != null)
		{
			mMainHandler.destroyWeapon();
			mMainHandler.setTopMenuType(0);
			mMainHandler.makeMainMenu();
		}
	}

    public void setCurrentWeapon(int weapon_index)
    {
        // weapon_index is a position in the handler's order, not a weapon ID. It is mapped to an
        // ID, then to that weapon's data; a null result leaves the panels unchanged, because
        // updateWeaponData skips null.
        PrefabManager.WEAPON weapon_none_id = mWeaponHandler.getWeaponIDByOrderIndex(weapon_index);
        mCurrentWeaponData = mWeaponHandler.getWeaponDataByID(weapon_none_id);
        updateWeaponData();
    }

    public void updateWeapon()
    {
        // reLoadData ends in LoadData, which reselects iCurrentIndex and may call
        // setCurrentWeapon. updateWeaponData then refreshes the panels even when the index did not
        // change.
        if (mScrollView != null)
        {
            mScrollView.reLoadData();
        }
        updateWeaponData();

        if (mMainHandler != null)
        {
            // If an open finish offer no longer applies, because the level-up or repair it would
            // speed up has ended, the window is closed. mCurrentWeaponData must be set whenever
            // such a window is open.
            int yes_no_ID = mMainHandler.getYesNoWindowID();
            if (yes_no_ID == ID_LEVELUP_FINISH_WINDOW) //levelup finish Check!!
            {
                if (!mCurrentWeaponData.isDoingLevelUp())
                {
                    mMainHandler.destroyYesNoWindow();
                    return;
                }
            }
            else if (yes_no_ID == ID_REPAIR_FINISH_WINDOW) //Repair finish Check!!
            {
                if (!mCurrentWeaponData.isRepairing())
                {
                    mMainHandler.destroyYesNoWindow();
                    return;
                }
            }
        }
    }

    public void updateWeaponData()
    {
        // Does nothing until a weapon has been selected.
        if (mCurrentWeaponData != null)
        {
            if (mWeaponBoard != null)
            {
                mWeaponBoard.updateWeapon(mCurrentWeaponData.getID(), 1.0f);
            }

            if (mWeaponData != null)
            {
                // The data panel's third argument is true only when getState() returns 1.
                mWeaponData.updateWeaponData(mCurrentWeaponData.getID()
                    , mCurrentWeaponData.getLevel()
                    , mCurrentWeaponData.getState() == 1);
            }

            if (mWeaponButtons != null)
            {
                mWeaponButtons.updateButtons(mCurrentWeaponData.getID());
            }
           
        }
    }

	public void setMainMenu()
	{
		// Refreshes the main menu character after a reorder. The scene needs an object named
		// MainMenuCharacter with a CharacterBoardMgr, or this throws.
		GameObject.Find("MainMenuCharacter").GetComponent<CharacterBoardMgr>().setWeaponState();
	}

    public void moveLeft()
    {
        WeaponSaveData weapon_handler = GlobalData.getWeaponHandler();

        // 0 is the lower bound passed to the handler. Only when the handler reports a move are the
        // list cells swapped, the position selected, the main menu refreshed and the data saved.
        if (mCurrentWeaponData != null
            && weapon_handler.moveLeft(mCurrentWeaponData.getIndex(), 0) == true)
        {
            if (mScrollView != null)
            {
                // changeNextContent swaps the given entry with the next one, so with getIndex()
                // returning 3, cells 3 and 4 swap.
                mScrollView.setCurrentIndex(mCurrentWeaponData.getIndex());
                mScrollView.changeNextContent(mCurrentWeaponData.getIndex());
                mScrollView.selectWeapon();
            }
            setMainMenu();
            // Persists the new order right away, after the screen has been updated.
            DataStoreHandler.save(null);
        }
    }
    public void moveRight()
    {
        WeaponSaveData weapon_handler = GlobalData.getWeaponHandler();

        // The last equipped slot is the upper bound: 5 equipped weapons give end_index 4.
        int end_index = weapon_handler.getEquipWeaponCount() - 1;
        if (mCurrentWeaponData != null
            && weapon_handler.moveRight(mCurrentWeaponData.getIndex(), end_index) == true)
        {
            if (mScrollView != null)
            {
                mScrollView.setCurrentIndex(mCurrentWeaponData.getIndex());
                // The swap starts one slot earlier than in moveLeft: with getIndex() returning 4,
                // cells 3 and 4 swap.
                mScrollView.changeNextContent(mCurrentWeaponData.getIndex() - 1);
                mScrollView.selectWeapon();
            }
            setMainMenu();
            DataStoreHandler.save(null);
        }
    }

    public void equipWeapon()
    {
        DataQueue queue = new DataQueue(255);

        SelectWeaponPacket package = new SelectWeaponPacket();
        package.send(mCurrentWeaponData.getID(), queue);

        // The reply is read in the order it was written: the int result first, then a boolean on 1
        // that picks one of two texts, otherwise an error string.
        int success = queue.GetInt();
        string str;
        
        if(success == 1)
        {
            if(queue.GetBoolean() == true)
            {
                str = MenuString.loadText(6, 39);
            }
            else
            {
                str = MenuString.loadText(6, 40);
            }

            if (mScrollView != null)
            {
                mScrollView.setCurrentIndex(mCurrentWeaponData.getIndex());
            }
        }
        else
        {
            str = queue.GetString();
        }

        // Success and failure share this timed popup; only str differs.
        PopupWindowData data = new PopupWindowData(10);

        PopupWindowHandler.getInstance().addWindow(data, (window) =>
        {
            window.GetComponent<TimerWindowMgr>().set(0, str, 2000d, null);
        });

        // Reloads mCurrentWeaponData from the handler by its index, so the panels show the
        // weapon's state after the request, then rebuilds the list.
        setCurrentWeapon(mCurrentWeaponData.getIndex());
        updateWeapon();
    }

    public void makeUnlockWindow()
    {
        // The unlock message text comes from MenuString and is cut at its "@@" marker by
        // subNextStrig.
        string str = StaticTools.subNextStrig(MenuString.loadSourceText(6, 31), "@@");

        Log.Print("str = " + str);
        int weapon_index = WeaponDefine.getWeaponIndexByID(mCurrentWeaponData.getID());

        // The price type and amount come from the unlock table at the weapon's index, which
        // WeaponDefine maps from its ID. getAssetString turns them into the displayed price.
        int price_type = ChargeData.getWeaponUnlock().getPriceType(weapon_index);
        int price = ChargeData.getWeaponUnlock().getPrice(weapon_index);
        string price_str = MenuString.getAssetString(price_type, price);

        if (mMainHandler != null)
        {
            // Both buttons play the select sound and are routed, with this window's tag, to
            // onYesClick or onNoClick, which close the window afterwards.
            mMainHandler.makeYesNoWindow(ID_UNLOCK_WINDOW, str, price_str, (script, button) =>
            {
                GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
                if (button == YesNoWindowMgr.BUTTON.BUTTON_YES)
                {
                    onYesClick(ID_UNLOCK_WINDOW);
                }
                else
                {
                    onNoClick(ID_UNLOCK_WINDOW);
                }
            });
        }
    }

    public void makeLevelUpWindow()
    {
        int weapon_index = WeaponDefine.getWeaponIndexByID(mCurrentWeaponData.getID());

        string str = MenuString.loadSourceText(6, 72);

        // The level-up price is looked up by the current level, so a weapon at level 2 is charged
        // entry 2 of its level-up table.
        int type = ChargeData.getWeaponLevelUp(weapon_index).getPriceType(mCurrentWeaponData.getLevel());
        int price = ChargeData.getWeaponLevelUp(weapon_index).getPrice(mCurrentWeaponData.getLevel());

        string price_str = MenuString.getAssetString(type, price);

        if (mMainHandler != null)
        {
            mMainHandler.makeYesNoWindow(ID_LEVELUP_WINDOW, str, price_str, (script, button) =>
            {
                GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
                if (button == YesNoWindowMgr.BUTTON.BUTTON_YES)
                {
                    onYesClick(ID_LEVELUP_WINDOW);
                }
                else
                {
                    onNoClick(ID_LEVELUP_WINDOW);
                }
            });
        }
    }
    public void makeLevelUpFinishWindow()
    {
        int weapon_index = WeaponDefine.getWeaponIndexByID(mCurrentWeaponData.getID());
        string str = MenuString.loadSourceText(6, 73);
        int type = WeaponDefine.getLevelUpFinishPriceType();
        // The skip price is derived from the level-up end time. type and price are captured by the
        // lambda and sent unchanged by levelupFinishProc, so the request carries the amount that
        // was shown even if time passes while the window is open.
        int price = WeaponDefine.getLevelUpFinishPrice(mCurrentWeaponData.getLevelUpEndTime());
        string price_str = MenuString.getAssetString(type, price);

        if (mMainHandler != null)
        {
            mMainHandler.makeYesNoWindow(ID_LEVELUP_FINISH_WINDOW, str, price_str, (script, button) =>
            {
                GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
                if (button == YesNoWindowMgr.BUTTON.BUTTON_YES)
                {
                    // The yes path goes straight to levelupFinishProc, not through onYesClick, so
                    // it does not close this window itself; updateWeapon's check closes it once
                    // the level-up has ended.
                    levelupFinishProc(type, price);
                }
                else
                {
                    onNoClick(ID_LEVELUP_FINISH_WINDOW);
                }
            });
        }
    }

    public void makeBuyWindow()
    {
        string str = StaticTools.subNextStrig(MenuString.loadSourceText(6, 30), "@@");

        int weapon_index = WeaponDefine.getWeaponIndexByID(mCurrentWeaponData.getID());
        
        // The buy price is entry 0 of the weapon's level-up table, the same table
        // makeLevelUpWindow indexes by level.
        int type = ChargeData.getWeaponLevelUp(weapon_index).getPriceType(0);
        int price = ChargeData.getWeaponLevelUp(weapon_index).getPrice(0);
        string price_str = MenuString.getAssetString(type, price);

        if (mMainHandler != null)
        {
            mMainHandler.makeYesNoWindow(ID_BUY_WINDOW, str, price_str, (script, button) =>
            {
                GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
                if (button == YesNoWindowMgr.BUTTON.BUTTON_YES)
                {
                    onYesClick(ID_BUY_WINDOW);
                }
                else
                {
                    onNoClick(ID_BUY_WINDOW);
                }
            });
        }
    }

    public void makeRepairWindow()
    {
        float repair_rate = WeaponDefine.getRepairRate(mCurrentWeaponData.getID());
        int weapon_level = mCurrentWeaponData.getLevel();

        int type = WeaponDefine.getRepairPriceType(mCurrentWeaponData.getID());
        // The repair price depends on the weapon's repair rate and its level.
        int price = WeaponDefine.getRepairPrice(mCurrentWeaponData.getID(), repair_rate, weapon_level);
        string price_str = MenuString.getAssetString(type, price);

        string src = MenuString.loadText(6, 32);
        // The rate is shown as a whole percent: 0.25 becomes 25, with any fraction cut by the int
        // cast.
        int rate = (int)(repair_rate * 100.0f);
        // The text's "%d %%" placeholder is rewritten to "{0}%", so string.Format prints 25%.
        string str = str = string.Format(src.Replace("%d %%", "{0}%"), rate);

        if (mMainHandler != null)
        {
            mMainHandler.makeYesNoWindow(ID_REPAIR_WINDOW, str, price_str, (script, button) =>
            {
                GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
                if (button == YesNoWindowMgr.BUTTON.BUTTON_YES)
                {
                    onYesClick(ID_REPAIR_WINDOW);
                }
                else
                {
                    onNoClick(ID_REPAIR_WINDOW);
                }
            });
        }
    }

    public void makeRepairFinishWindow()
    {
        string str = MenuString.loadText(6, 33);
        int weapon_index = WeaponDefine.getWeaponIndexByID(mCurrentWeaponData.getID());
        int price_type = WeaponDefine.getRepairFinishPriceType();
        // Mirror of the level-up finish offer. The price comes from the repair end time and is
        // captured for repairFinishProc, and updateWeapon closes the window once the repair has
        // ended.
        int price = WeaponDefine.getRepairFinishPrice(mCurrentWeaponData.getRepairEndTime());
        string price_str = MenuString.getAssetString(price_type, price);

        if (mMainHandler != null)
        {
            mMainHandler.makeYesNoWindow(ID_REPAIR_FINISH_WINDOW, str, price_str, (script, button) =>
            {
                GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
                if (button == YesNoWindowMgr.BUTTON.BUTTON_YES)
                {
                    repairFinishProc(price_type, price);
                }
                else
                {
                    onNoClick(ID_REPAIR_FINISH_WINDOW);
                }
            });
        }
    }

    public void levelupProc()
    {
        DataQueue queue = new DataQueue(255);

        LevelUpWeaponPacket package = new LevelUpWeaponPacket();
        package.send(mCurrentWeaponData.getID(), mCurrentWeaponData.getLevel(), queue);

        // 1 means success; on any other value the queue next holds an error string.
        if(queue.GetInt() == 1)
        {
            if (mWeaponButtons != null)
            {
                mWeaponButtons.updateButtons(mCurrentWeaponData.getID());
            }
            if (mWeaponBoard != null)
            {
                // The board and buttons switch to their waiting state and the top menu is updated.
                // The list itself is not reloaded here.
                mWeaponBoard.setWaitImage();
            }

            //icon handler set
            MainHandlerMgr.getInstance().updateTopMenu();
        }
        else//economy fail
        {
            string str = queue.GetString();

            // The error popup's yes button opens the shop window with 2 as its first argument.
            PopupWindowData data = new PopupWindowData(8);

            PopupWindowHandler.getInstance().addWindow(data, (window) =>
            {
                window.GetComponent<YesNoWindowMgr>().set(8, str, null, (script, button) =>
                {
                    if (button == YesNoWindowMgr.BUTTON.BUTTON_YES)
                    {
                        mMainHandler.makeShopWindow(2, false, false, null);
                    }
                });
            });
        }
    }

    void buyProc()
    {
        DataQueue queue = new DataQueue(255);
      
        BuyWeaponPacket package = new BuyWeaponPacket();
        package.send(mCurrentWeaponData.getID(), queue);

        if(queue.GetInt() == 1)
        {
            string str = MenuString.loadText(6, 14);

            PopupWindowData data = new PopupWindowData(10);

            PopupWindowHandler.getInstance().addWindow(data, (window) =>
            {
                window.GetComponent<TimerWindowMgr>().set(0, str, 2000d, null);
            });

            // The index is set before updateWeapon rebuilds the list, so the reload keeps the
            // bought weapon selected.
            mScrollView.setCurrentIndex(mCurrentWeaponData.getIndex());

            updateWeapon();
            MainHandlerMgr.getInstance().updateTopMenu();
        }
        else
        {
            string str = queue.GetString();

            PopupWindowData data = new PopupWindowData(8);

            PopupWindowHandler.getInstance().addWindow(data, (window) =>
            {
                window.GetComponent<YesNoWindowMgr>().set(8, str, null, (script, button) =>
                {
                    if (button == YesNoWindowMgr.BUTTON.BUTTON_YES)
                    {
                        mMainHandler.makeShopWindow(2, false, false, null);
                    }
                });
            });
        }
    }

    void unlockProc()
    {
        DataQueue queue = new DataQueue(255);
        
        UnlockWeaponPacket package = new UnlockWeaponPacket();
        package.send(2, mCurrentWeaponData.getID(), queue);

        if(queue.GetInt() == 1)
        {      
            string str = MenuString.loadText(6, 16);

            PopupWindowData data = new PopupWindowData(10);

            PopupWindowHandler.getInstance().addWindow(data, (window) =>
            {
                window.GetComponent<TimerWindowMgr>().set(0, str, 2000d, null);
            });

            mScrollView.setCurrentIndex(mCurrentWeaponData.getIndex());

            updateWeapon();
            MainHandlerMgr.getInstance().updateTopMenu();
        }
        else
        {
            string str = queue.GetString();

            if (mMainHandler != null)
            {
                // On failure the offer window is closed before the error popup opens. That popup's
                // yes opens the shop with 1 instead of 2.
                mMainHandler.destroyYesNoWindow();

                PopupWindowData data = new PopupWindowData(8);

                PopupWindowHandler.getInstance().addWindow(data, (window) =>
                {
                    window.GetComponent<YesNoWindowMgr>().set(8, str, null, (script, button) =>
                    {
                        if (button == YesNoWindowMgr.BUTTON.BUTTON_YES)
                        {
                            mMainHandler.makeShopWindow(1, false, false, null);
                        }
                    });
                });
            }
        }
    }

    void repairProc()
    {
        DataQueue queue = new DataQueue(255);
      
        RepairWeaponPacket package = new RepairWeaponPacket();
        package.send(mCurrentWeaponData.getID(), queue);

        // Same flow as levelupProc: success puts the buttons and board into their waiting state
        // and updates the top menu.
        if(queue.GetInt() == 1)
        {        
            if (mWeaponButtons != null)
            {
                mWeaponButtons.updateButtons(mCurrentWeaponData.getID());
            }
            if (mWeaponBoard != null)
            {
                mWeaponBoard.setWaitImage();
            }

            //icon handler set
            MainHandlerMgr.getInstance().updateTopMenu();
        }
        else//economy fail
        {
            string str = queue.GetString();

            PopupWindowData data = new PopupWindowData(8);

            PopupWindowHandler.getInstance().addWindow(data, (window) =>
            {
                window.GetComponent<YesNoWindowMgr>().set(8, str, null, (script, button) =>
                {
                    if (button == YesNoWindowMgr.BUTTON.BUTTON_YES)
                    {
                        mMainHandler.makeShopWindow(2, false, false, null);
                    }
                });
            });
        }
    }

    private void repairFinishProc(int price_type, int price)
    {
        DataQueue queue = new DataQueue(255);

        WaitingFinishPacket package = new WaitingFinishPacket();
        package.send(1, mCurrentWeaponData.getID(), price_type, price, queue);

        if(queue.GetInt() == 1)
        {
            // On success, updateWeapon reloads the list and closes the finish window if the repair
            // has ended.
            updateWeapon();
            MainHandlerMgr.getInstance().updateTopMenu();
        }
        else
        {
            string str = queue.GetString();

            PopupWindowData data = new PopupWindowData(8);

            PopupWindowHandler.getInstance().addWindow(data, (window) =>
            {
                window.GetComponent<YesNoWindowMgr>().set(8, str, null, (script, button) =>
                {
                    if (button == YesNoWindowMgr.BUTTON.BUTTON_YES)
                    {
                        mMainHandler.makeShopWindow(2, false, false, null);
                    }
                });
            });
        }
    }

    private void levelupFinishProc(int price_type, int price)
    {
        DataQueue queue = new DataQueue(255);

        WaitingFinishPacket package = new WaitingFinishPacket();
        package.send(2, mCurrentWeaponData.getID(), price_type, price, queue);

        if(queue.GetInt() == 1)
        {
            updateWeapon();
            MainHandlerMgr.getInstance().updateTopMenu();
        }
        else
        {
            string str = queue.GetString();

            PopupWindowData data = new PopupWindowData(8);

            PopupWindowHandler.getInstance().addWindow(data, (window) =>
            {
                window.GetComponent<YesNoWindowMgr>().set(8, str, null, (script, button) =>
                {
                    if (button == YesNoWindowMgr.BUTTON.BUTTON_YES)
                    {
                        mMainHandler.makeShopWindow(2, false, false, null);
                    }
                });
            });
        }
    }

    /* YesNoWindow Listeners */
	public void onYesClick(int window_id)
	{
		// Runs the request for the tagged window, then closes the yes/no window whenever a main
		// handler exists. The two finish tags do nothing here, because their windows call the
		// finish procs directly.
		switch(window_id)
		{
			case ID_UNLOCK_WINDOW:
			{
				unlockProc();
			}break;

			case ID_BUY_WINDOW:
			{
				buyProc();
			}break;

            case ID_LEVELUP_WINDOW:
            {
                levelupProc();
            }break;

			case ID_REPAIR_WINDOW:
			{
				repairProc();
			}break;

			case ID_REPAIR_FINISH_WINDOW:
			case ID_LEVELUP_FINISH_WINDOW:
			{
			}break;
		}

		if(mMainHandler != null)
		{
			mMainHandler.destroyYesNoWindow();
		}
	}

	public void onNoClick(int window_id)
	{
        // Each of the six tags used with makeYesNoWindow here closes the window; any other value
        // does nothing.
        switch (window_id)
        {
            case ID_UNLOCK_WINDOW:
            case ID_LEVELUP_WINDOW:
            case ID_BUY_WINDOW:
            case ID_REPAIR_WINDOW:
            case ID_REPAIR_FINISH_WINDOW:
            case ID_LEVELUP_FINISH_WINDOW:
            {
                if (mMainHandler != null)
                {
                    mMainHandler.destroyYesNoWindow();
                }   
            }break; 
		}
	}
}
