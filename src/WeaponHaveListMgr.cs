/*
 * Runs the owned-weapon list popup that has Game Start and Cancel buttons. Awake loads the weapon
 * sprites and finds the scroll view, and OnDestroy removes the sprites again. Start sizes the main
 * frame by the number of equipped weapons, loads the list and sets the button captions. Each
 * button reports its choice through the registered callback and then destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class WeaponHaveListMgr : MonoBehaviour {
    /// <summary>
    /// BATTLE is an alias with the same value as GAME_START, so the two compare equal.
    /// </summary>
    public enum BUTTON {
        GAME_START = 0,
        CANCEL,
        BATTLE = GAME_START
    }
    public delegate void OnButtonClick(WeaponHaveListMgr script, WeaponHaveListMgr.BUTTON  button);

    private WeaponHaveListMgr.OnButtonClick mCallback;
    private WeaponHaveScrollViewMgr mScrollView;

    void Awake() {
        WeaponImageMgr.LoadWeaponSprites();

        this.mScrollView = this.gameObject.GetComponentInChildren<WeaponHaveScrollViewMgr>();
    }

    void Start() {
        GameObject mainFrame = MainHandlerMgr.GetTransformInChildren(this.gameObject, "MainFrame").gameObject;

        

        // Three or fewer equipped weapons use the shorter frame, 520 high, and four or more use
        // the 734-high frame.
        if(GlobalData.getWeaponHandler().getEquipWeaponCount() <= 3) {
            mainFrame.GetComponent<RectTransform>().sizeDelta = new Vector2(1080, 520);
        }
        else {
            mainFrame.GetComponent<RectTransform>().sizeDelta = new Vector2(1080, 734);
        }

        if(this.mScrollView != null) {
            this.mScrollView.LoadData();
        }

        TextHelper.SetText(MainHandlerMgr.GetTransformInChildren(mainFrame, "GameStartButton").Find("Text").GetComponent<Text>(), new Vector2(0, 10), new Vector2(200, 80), "开始", 60);
        TextHelper.SetText(MainHandlerMgr.GetTransformInChildren(mainFrame, "CancelButton").Find("Text").GetComponent<Text>(), new Vector2(0, 10), new Vector2(200, 80), "取消", 60);
    }

    void OnDestroy() {
        WeaponImageMgr.RemoveWeaponSprietes();
    }

    public void SetButtonClick(WeaponHaveListMgr.OnButtonClick callback) {
        this.mCallback = callback;
    }

    public void OnGameStartButtonClick() {
        if(this.mCallback != null) {
            // The callback runs before the destroy, and the popup still closes when no callback is
            // set.
            this.mCallback(this, WeaponHaveListMgr.BUTTON.GAME_START);
        }
        Object.Destroy(this.gameObject);
    }

    public void OnCancleButtonClick() {
        if(this.mCallback != null) {
            this.mCallback(this, WeaponHaveListMgr.BUTTON.CANCEL);
        }
        Object.Destroy(this.gameObject);
    }
}
