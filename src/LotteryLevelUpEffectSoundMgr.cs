/*
 * Plays the gacha sound effect once the object is turned on. Awake turns the object off, so Start
 * and the sound wait until other code activates it.
 */
using UnityEngine;

public class LotteryLevelUpEffectSoundMgr : MonoBehaviour
{
    private void Awake()
    {
        gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start ()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_GACHA);
    }
}
