/*
 * Shows a one-off weapon notice window. startEvent plays the upgrade-success sound, shows the
 * weapon on the WeaponBoard child and sets the name and OK caption. The OK handler runs the
 * optional close callback, destroys the window and then moves the tutorial to its next state, if a
 * tutorial exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponEventWindowMgr : MonoBehaviour {
    public delegate void OnWindowClose();

    [SerializeField] private Text WeaponNameLabel;

    private WeaponEventWindowMgr.OnWindowClose mCallback;

    public void startEvent(PrefabManager.WEAPON weapon_id) {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_UPGRADE_SUCCESS);

        MainHandlerMgr.GetTransformInChildren(this.gameObject, "WeaponBoard").gameObject.GetComponent<WeaponBoardMgr>().updateWeapon(weapon_id, 1.0f);
        this.WeaponNameLabel.text = Weapon.GetWeaponName(weapon_id);

        // GameObject.Find searches the whole scene for an active object named OKButton, not only
        // this window's children.
        TextHelper.SetText(GameObject.Find("OKButton").GetComponentInChildren<Text>(), new Vector2(0, 10), new Vector2(200, 100), "确定", 80);
    }

    public void SetClose(WeaponEventWindowMgr.OnWindowClose callback) {
        this.mCallback = callback;
    }

    public void onOKButtonClick() {
        if(this.mCallback != null) {
            this.mCallback();
        }

        Object.Destroy(gameObject);


        TutorialHandler handler = GlobalData.getTutorialHandler();
        if(handler != null) {
            handler.setNextState();
        }
    }
}
