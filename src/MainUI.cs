/*
 * Shows or hides the main UI through the animator's "Show" bool, with the animator cached in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainUI : MonoBehaviour
{
    Animator mAnimator;
    // Use this for initialization
    void Awake()
    {
        mAnimator = GetComponent<Animator>();
    }

      #region OnGUI
    public void Show()
    {
        mAnimator.SetBool("Show", true);
    }
    
    public void Hide()
    {
        mAnimator.SetBool("Show", false);
    }
      #endregion OnGUI
}
