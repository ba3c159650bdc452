/*
 * Shows one player model on a board and lets the user step through the equipped weapons with
 * buttons or a horizontal drag. The current model slides out while a newly built one holding the
 * next or previous weapon slides in. Selection is kept as current and previous pairs of index, ID
 * and count, so setWeaponState redraws the equipped weapon, name label and dot row only for values
 * that changed. setPlayer must run before setShow or any slide, since those use the model it
 * creates. The name label also shows the remaining level-up or repair time.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class CharacterBoardMgr : ViewController
    , IBeginDragHandler
    , IDragHandler
    , IEndDragHandler
{
    [SerializeField]
    private ViewController PlayerRectPrefab;
    [SerializeField] private Text WeaponNameLabel;
    [SerializeField] private WeaponDotMgr WeaponDot;
    [SerializeField] private GameObject WaitImage;

    private ViewController mCurrentPlayer;
    private Vector2 startPosition = Vector2.zero;
    private Vector2 prevPosition = Vector2.zero;
    private Vector2 draggingOffset = new Vector2(4,0);
    /// <summary>
    /// Layout offsets of the model's rect as created, saved in setPlayer so setShow(true) can put
    /// the rect back after a hide has moved it.
    /// </summary>
    private Vector2 player_offsetMin;
    private Vector2 player_offsetMax;
    /// <summary>
    /// Set from the start of a slide until the incoming view's tween finishes; moveLeft, moveRight
    /// and OnBeginDrag return early while it is set, so slides cannot overlap.
    /// </summary>
    private bool bMoving;

    /// <summary>
    /// Each value below has a previous twin: the setters copy the current value into it before
    /// writing, and setWeaponState compares the pairs to pick what to redraw.
    /// </summary>
    private PrefabManager.PLAYER iPlayerID;
    private PrefabManager.WEAPON iWeaponID;
    private PrefabManager.WEAPON iPrevWeaponID;
    private int iWeaponIndex;
    private int iPrevWeaponIndex;
    private int iWeaponCount;
    private int iPrevWeaponCount;

    public void setPlayer(PrefabManager.PLAYER player_id)
    {
        iPlayerID = player_id;

        // On the first call mCurrentPlayer is still null. On later calls the previous GameObject
        // is removed from the hierarchy.
        if (mCurrentPlayer != null)
        {
            GameObject.Destroy(mCurrentPlayer.gameObject);
        }

        mCurrentPlayer = GameObject.Instantiate<ViewController>(PlayerRectPrefab, transform);
        mCurrentPlayer.gameObject.SetActive(true);
        mCurrentPlayer.GetComponent<PlayerRectMgr>().setPlayer(iPlayerID);

        player_offsetMin = mCurrentPlayer.CachedRectTransform.offsetMin;
        player_offsetMax = mCurrentPlayer.CachedRectTransform.offsetMax;

        // Index -1 and ID NONE make the previous values differ from the new ones: after
        // setWeaponIndex(0) the previous index is -1 and the current one 0, so setShow(true) below
        // redraws the select dot, and equips and names weapon 0 whenever its ID is not NONE.
        iWeaponIndex = -1;
        iWeaponID = PrefabManager.WEAPON.NONE;
        setWeaponIndex(0);

        setShow(true);
    }

    public void setShow(bool state)
    {
        Vector3 offsetMin = new Vector3();
        Vector3 offsetMax = new Vector3();

        // Hiding fades the CanvasGroup and also moves the model's rect to a y offset of 10000 with
        // x at 0, far from its layout position, which carries the model parented under it along.
        if (!state)
        {
            GetComponent<CanvasGroup>().alpha = 0.0f;
            offsetMin.y = 10000;
            offsetMax.y = 10000;
        }
        else
        {
            GetComponent<CanvasGroup>().alpha = 1.0f;
            offsetMin = player_offsetMin;
            offsetMax = player_offsetMax;
        }

        mCurrentPlayer.CachedRectTransform.offsetMin = offsetMin;
        mCurrentPlayer.CachedRectTransform.offsetMax = offsetMax;
        

        Log.Print("iPrevWeaponID = " + iPrevWeaponID + ", iWeaponID = " + iWeaponID);
        if (state)
        {
            // Weapon state is re-read only when showing, so equip or count changes made while
            // hidden are picked up on return.
            setWeaponState();
        }
    }

    public void setWeaponState()
    {
        setWeaponIDByIndex();
        setWeaponCount();
        setWaitImage();

        if (iWeaponID != iPrevWeaponID)
        {
            setCurrentPlayer();
            setWeaponName();
        }
        
        bool bWeaponCountChanged = false;
        // A changed equip count is passed to the dot row, and the selected dot is then set again
        // even if the index stayed the same.
        if (iWeaponCount != iPrevWeaponCount)
        {
            bWeaponCountChanged = true;
            WeaponDot.set(iWeaponCount);
        }

        if (iWeaponIndex != iPrevWeaponIndex || bWeaponCountChanged)
        {
            setWeaponSelectDot();
        }
    }

    public void setCurrentPlayer()
    {
        setWeaponByEquipIndex(mCurrentPlayer);
    }

    public void setWeaponByEquipIndex(ViewController player_view)
    {
        player_view.GetComponent<PlayerRectMgr>().equipWeapon(iWeaponID);
    }

    public void setWeaponIndex(int index)
    {
        iPrevWeaponIndex = iWeaponIndex;
        iWeaponIndex = index;
    }

    /// <summary>
    /// Steps forward and wraps: with 3 weapons equipped, index 2 becomes 0. The ID is refreshed
    /// too, but iWeaponCount is not.
    /// </summary>
    public void setNextWeaponIndex()
    {
        iPrevWeaponIndex = iWeaponIndex;

        WeaponSaveData weaponHandler = GlobalData.getWeaponHandler();

        iWeaponIndex += 1;
        if (iWeaponIndex >= weaponHandler.getEquipWeaponCount())
        {
            iWeaponIndex = 0;
        }

        setWeaponIDByIndex();
    }

    /// <summary>
    /// Steps back and wraps: with 3 equipped, index 0 becomes 2; with none equipped it becomes -1.
    /// </summary>
    public void setPrevWeaponIndex()
    {
        iPrevWeaponIndex = iWeaponIndex;

        WeaponSaveData weaponHandler = GlobalData.getWeaponHandler();
        iWeaponIndex -= 1;
        if (iWeaponIndex < 0)
        {
            iWeaponIndex = weaponHandler.getEquipWeaponCount()-1;
        }

        setWeaponIDByIndex();
    }

    public void setWeaponIDByIndex()
    {
        iPrevWeaponID = iWeaponID;

        WeaponSaveData weaponHandler = GlobalData.getWeaponHandler();
        iWeaponID = weaponHandler.getWeaponIDByOrderIndex(iWeaponIndex);
    }

    public void setWeaponCount()
    {
        iPrevWeaponCount = iWeaponCount;

        WeaponSaveData weaponHandler = GlobalData.getWeaponHandler();
        iWeaponCount = weaponHandler.getEquipWeaponCount();
    }

    public void setWeaponName()
    {
        string lable = string.Format("<color=#5ed8dd>{0}</color><color=#e1cd45> ({1})</color>"
                                     , Weapon.GetWeaponName(iWeaponID)
                                     , Weapon.GetWeaponTypeName(iWeaponID)
                                     );

        string lable2 = null;

        WeaponSaveData weaponHandler = GlobalData.getWeaponHandler();
        if (weaponHandler != null)
        {
            WeaponDataUnit weaponData = weaponHandler.getWeaponDataByID(iWeaponID);

            // Both timers start at 0 and are set only while the matching process runs; a time
            // already past its end gives a value of 0 or less and adds no line.
            long levelup_left_time = 0;
            long repair_left_time = 0;
            if (weaponData != null && weaponData.isDoingLevelUp())
            {
                levelup_left_time = weaponData.getLevelUpEndTime() - Times.getNowTime();
            }

            if (weaponData != null && weaponData.isRepairing())
            {
                repair_left_time = weaponData.getRepairEndTime() - Times.getNowTime();
            }

            // When both run, the one ending sooner is shown: with 120 left on level-up and 300 on
            // repair, 120 < 300 picks the level-up line, and the repair branch skips because 300 <
            // 120 is false.
            if (levelup_left_time > 0)
            {
                if (levelup_left_time < repair_left_time || repair_left_time == 0)
                {
                    lable2 = string.Format("\n<color=#00ff00ff>{0}后升级完成</color>"
                                              , StaticTools.getTimeString(levelup_left_time));
                }
            }
            if (repair_left_time > 0)
            {
                if (repair_left_time < levelup_left_time || levelup_left_time == 0)
                {
                    lable2 = string.Format("\n<color=#ff0000ff>{0}后修理完成</color>"
                                              , StaticTools.getTimeString(repair_left_time));
                }
            }
            
        }

        // A null lable2 concatenates as empty, so a weapon with no running timer shows just its
        // name.
        WeaponNameLabel.text = lable + lable2;
        TextHelper.SetText(WeaponNameLabel, new Vector2(0f, 10f), new Vector2(200f, 60f), lable + lable2, 60, "NanumGothic");
    }

    public void setWeaponSelectDot()
    {
        Log.Print("setWeaponSelectDot()");
        WeaponDot.setSelectDotActive(iWeaponIndex);
    }

    public void onLeftButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
        moveLeft();
    }
    public void onRightButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
        moveRight();
    }

    /// <summary>
    /// Moving left shows the next weapon: the current view slides one board width to the left over
    /// 0.3 with easeOutSine, while a new view for the same player, already holding the next weapon,
    /// enters from the right edge to x = 0. When the incoming tween completes, the old view is
    /// destroyed, the new one becomes mCurrentPlayer, and the name, select dot and wait image are
    /// refreshed.
    /// </summary>
    public void moveLeft()
    {
        if (bMoving)
        {
            return;
        }

        setMoving(true);

        Vector2 pos = mCurrentPlayer.CachedRectTransform.anchoredPosition;
        pos.x = -this.CachedRectTransform.rect.width;
        
        mCurrentPlayer.CachedRectTransform.MoveTo(pos, 0.3f, 0.0f, iTween.EaseType.easeOutSine, () =>
        {
            mCurrentPlayer.gameObject.SetActive(false);
        });

        ViewController rightView = GameObject.Instantiate<ViewController>(PlayerRectPrefab, transform);
        rightView.gameObject.SetActive(true);
        rightView.GetComponent<PlayerRectMgr>().setPlayer(iPlayerID);

        setNextWeaponIndex();
        setWeaponByEquipIndex( rightView );

        Vector2 rpos = rightView.CachedRectTransform.anchoredPosition;
        rightView.CachedRectTransform.anchoredPosition = new Vector2(this.CachedRectTransform.rect.width, rpos.y);
        rpos.x = 0;
        rightView.CachedRectTransform.MoveTo(rpos, 0.3f, 0.0f, iTween.EaseType.easeOutSine, () =>
        {
            setMoving(false);
            GameObject.Destroy(mCurrentPlayer.gameObject);
            mCurrentPlayer = rightView;
            
            setWeaponName();
            setWeaponSelectDot();

            setWaitImage();
        });
    }
    /// <summary>
    /// Mirror of moveLeft: the current view exits to the right and a new view holding the previous
    /// weapon enters from the left edge.
    /// </summary>
    public void moveRight()
    {
        if (bMoving)
        {
            return;
        }

        setMoving(true);

        Vector2 pos = mCurrentPlayer.CachedRectTransform.anchoredPosition;
        pos.x = this.CachedRectTransform.rect.width;

        mCurrentPlayer.CachedRectTransform.MoveTo(pos, 0.3f, 0.0f, iTween.EaseType.easeOutSine, () =>
        {
            mCurrentPlayer.gameObject.SetActive(false);
        });

        ViewController leftView = GameObject.Instantiate<ViewController>(PlayerRectPrefab, transform);
        leftView.gameObject.SetActive(true);
        leftView.GetComponent<PlayerRectMgr>().setPlayer(iPlayerID);

        setPrevWeaponIndex();
        setWeaponByEquipIndex(leftView);

        Vector2 rpos = leftView.CachedRectTransform.anchoredPosition;
        leftView.CachedRectTransform.anchoredPosition = new Vector2(-this.CachedRectTransform.rect.width, rpos.y);
        rpos.x = 0;
        leftView.CachedRectTransform.MoveTo(rpos, 0.3f, 0.0f, iTween.EaseType.easeOutSine, () =>
        {
            setMoving(false);
            GameObject.Destroy(mCurrentPlayer.gameObject);
            mCurrentPlayer = leftView;
            
            setWeaponName();
            setWeaponSelectDot();

            setWaitImage();
        });
    }
    private void setMoving(bool isMoving)
    {
        bMoving = isMoving;
    }

    /// <summary>
    /// Records where the drag began; OnEndDrag compares the release point with it to choose the
    /// slide direction.
    /// </summary>
    public void OnBeginDrag(PointerEventData pointerEventData)
    {
        if (bMoving)
        {
            return;
        }

        startPosition = pointerEventData.position;
        prevPosition = pointerEventData.position;
    }
    /// <summary>
    /// Nudges the current model 0.1 units along its local x axis per drag event, toward the
    /// pointer's horizontal movement; an event with no rightward movement counts as leftward.
    /// </summary>
    public void OnDrag(PointerEventData pointerEventData)
    {
        Vector3 pos;
        if (pointerEventData.position.x > prevPosition.x)
        {
            pos = new Vector3(0.1f, 0, 0);
        }
        else
        {
            pos = new Vector3(-0.1f, 0, 0);
        }
        mCurrentPlayer.transform.Translate(pos);
        prevPosition = pointerEventData.position;
    }
    /// <summary>
    /// A release left of the start calls moveLeft (next weapon); any other release, including one
    /// with no horizontal movement, calls moveRight (previous weapon).
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (startPosition.x > eventData.position.x)
        {
            moveLeft();
        }
        else
        {
            moveRight();
        }
    }

    /// <summary>
    /// Shows WaitImage while the selected weapon is levelling up or repairing and hides it
    /// otherwise; when the weapon has no data, the image keeps its current state.
    /// </summary>
    public void setWaitImage()
    {
        if (WaitImage != null)
        {
            // The log line reports false when there is no weaponData.
            WeaponDataUnit weaponData = GlobalData.getWeaponHandler().getWeaponDataByID(iWeaponID);
            Log.Print("setWaitImage() iWeaponID = " + iWeaponID + ", " + (weaponData != null && weaponData.isDoingLevelUp()));
            if (weaponData != null)
            {
                if (weaponData.isDoingLevelUp() || weaponData.isRepairing())
                {
                    WaitImage.SetActive(true);
                }
                else
                {
                    WaitImage.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Rewrites the name label every frame while the selected weapon is levelling up or repairing,
    /// so the remaining-time text counts down.
    /// </summary>
    void Update()
    {
        WeaponSaveData weaponHandler = GlobalData.getWeaponHandler();
        if (weaponHandler != null)
        {
            WeaponDataUnit weaponData = weaponHandler.getWeaponDataByID(iWeaponID);

            if (weaponData != null)
            {
                if (weaponData.isDoingLevelUp() || weaponData.isRepairing())
                {
                    setWeaponName();
                }
            }
        }
    }
}
