/*
 * Runs the character page: it loads the character sprites, wires the back button, finds the board
 * and scroll view, and shows the chosen character on the board. The scroll view is filled in
 * Start, after the lookups in Awake are done.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterMgr : MonoBehaviour
{
    private MainHandlerMgr mMainHandler;

    private GameObject mBackButton;

    private CharacterBoardMgr mCharacterBoardMgr;

    private CharacterScrollViewMgr mScrollView;

    private CharacterDataUnit mCurrentData;

    void Awake()
    {
        // Sprites are loaded first so that cells and the board can fetch them once the scroll view
        // loads; Release removes the same set.
        CharacterImageMgr.LoadSprites();

        mMainHandler = GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();

        // button back
        mBackButton = MainHandlerMgr.GetTransformInChildren(gameObject, "BackButton").gameObject;
        // Leaving the page destroys it, resets the top menu type to 0 and rebuilds the main menu.
        mBackButton.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            mMainHandler.destroyCharacter();
            mMainHandler.setTopMenuType(0);
            mMainHandler.makeMainMenu();
        });

        // prefab - board
        mCharacterBoardMgr = MainHandlerMgr.GetTransformInChildren(gameObject, "CharacterBoard").gameObject.GetComponent<CharacterBoardMgr>();

        // prefab - scroll
        mScrollView = MainHandlerMgr.GetTransformInChildren(gameObject, "CharacterScrollView").gameObject.GetComponent<CharacterScrollViewMgr>();
    }

	void Start ()
    {
        if(mScrollView != null)
            mScrollView.LoadData();
    }

    public void Release()
    {
        CharacterImageMgr.RemoveSprietes();
    }

    /// <summary>
    /// Saves the game data; MainHandlerMgr calls it before the page is destroyed.
    /// </summary>
    public void SaveData()
    {
        DataStoreHandler.save(null);
    }

    public void setCurrentCharacter(int character_index)
    {
        // character_index is a position in the character order, not a player ID, and the board is
        // given the ID of that entry.
        mCurrentData = GlobalData.getCharacterData().getCharacterDataOrder(character_index);
        mCharacterBoardMgr.setPlayer(mCurrentData.getID());
    }
}
