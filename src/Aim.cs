/*
 * Crosshair that pushes its four bars out from the center by a recoil amount and lets them settle
 * back. AddRecoil adds to the amount, which starts at 0.5 from Start, and each fixed step below
 * places the bars and decays it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class Aim : MonoBehaviour
{
    [SerializeField]
    RectTransform mLeftBar;
    [SerializeField]
    RectTransform mRightBar;
    [SerializeField]
    RectTransform mTopBar;
    [SerializeField]
    RectTransform mBottomBar;

    float mRecoil = 0;

	void Start () {
        AddRecoil(0.5f);
    }
	
	void FixedUpdate () {
        if(mRecoil != 0)
        {
            mLeftBar.localPosition = new Vector3(-(20 + mRecoil * 50), 0, 0);
            mRightBar.localPosition = new Vector3((20 + mRecoil * 50), 0, 0);
            mTopBar.localPosition = new Vector3(0, (20 + mRecoil * 50), 0);
            mBottomBar.localPosition = new Vector3(0, -(20 + mRecoil * 50), 0);

            mRecoil *= 0.85f;
            // Each step keeps 85% and snaps to zero inside ±0.05: 0.5 puts the bars 20 + 0.5 × 50
            // = 45 units out, and after 15 steps 0.5 × 0.85¹⁵ ≈ 0.044 is zeroed.
            if(mRecoil < 0.05f && mRecoil > -0.05f)
            {
                mRecoil = 0;
            }
        }
	}

    public void AddRecoil(float recoil)
    {
        mRecoil += recoil;
    }
}
