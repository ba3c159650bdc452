/*
 * Plays menu sound effects from a clip array set in the inspector, and starts or stops the
 * AudioSource on a child named "MENU_BGM". The first instance to wake becomes the shared one that
 * GetInstance returns, and it is kept across scene loads. Play casts the SOUND value straight to
 * an array index, so the enum order must match the order of the clips.
 */
using UnityEngine;

public class MenuSound : MonoBehaviour
{
    private static MenuSound sSM;
    private AudioSource mAudioSource;
    [SerializeField]
    private AudioClip[] mAudioClip;

    public enum SOUND
    {
        NONE = -1,
        SOUND_SELECT = 0,
        SOUND_CASH,
        SOUND_GACHA_BACK,
        SOUND_GACHA,
        SOUND_LEVELUP,
        SOUND_VELDERA_LOGO,
        SOUND_UPGRADE_SUCCESS,
        SOUND_CLICK_GAMEBUTTON,
        SOUND_BUY_SUCCESS,
        SOUND_ASSET,
        LAST,
    }

    private void Awake()
    {
        // A second copy, such as one placed in a scene loaded later, destroys its own game object
        // and returns before it can claim the shared slot.
        if (sSM != null)
        {
            Destroy(this.gameObject);
            return;
        }

        sSM = this;
        mAudioSource = GetComponent<AudioSource>();
        DontDestroyOnLoad(this.gameObject);
    }

    public static MenuSound GetInstance()
    {
        return sSM;
    }

    public void Play(SOUND soundIdx)
    {
        if (mAudioSource != null)
            mAudioSource.PlayOneShot(mAudioClip[(int)soundIdx]);
    }

    public void Play(SOUND soundIdx, float volume)
    {
        mAudioSource.PlayOneShot(mAudioClip[(int)soundIdx], volume);
    }

    /// <summary>
    /// 메뉴 배경음악 실행
    /// </summary>
    public void PlayBGM(bool play)
    {
        AudioSource audio_source;
        audio_source = GameProcess.GetTransformInChildren(this.gameObject, "MENU_BGM").gameObject.GetComponent<AudioSource>();

        if (play)
        {
            audio_source.Play();
        }
        else
        {
            audio_source.Stop();
        }
    }

}
