/*
 * Starts hidden on Awake; setBossIconActive shows or hides the group and its boss button together,
 * setting the button up when shown.
 */
using UnityEngine;

public class LeftButtonMgr : MonoBehaviour
{
    [SerializeField]
    private GameObject mBossButton;

	// Use this for initialization
	void Awake ()
    {
        gameObject.SetActive(false);
    }
	
    public void setBossIconActive(bool state)
    {
        gameObject.SetActive(state);
        mBossButton.SetActive(state);
        if (state)
        {
            mBossButton.GetComponent<BossButtonMgr>().set();
        }
    }
}
