/*
 * Batches one-shot sound requests and switches three looping child audio sources. Play and
 * AddSoundData record a request in a 20-slot table, merging repeats of the same sound until the
 * next flush. LateUpdate flushes the table through PlayOneShot on this object's AudioSource and
 * clears it. The BGM, BulletTime and Heartbeat children share one volume taken from the music
 * option.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	private static SoundManager sSM;
	private AudioSource mAudioSource;
	/// <summary>
	/// Indexed by SOUND value, so clip order must follow the enum.
	/// </summary>
	[SerializeField] private AudioClip[] mAudioClip;
	private int mChainsawPlayCount;

	private SoundData[] mSoundDataList;

	public enum SOUND
	{
		NONE = -1,
		SHOT_COLT1911,
		WAVE_START,
		ZOMBIE_IN_1,
		ZOMBIE_IN_3,
		PLAYER_DAMAGE,
		CLIP_OUT,
		CLIP_IN,
		BOLT_PULL,
		DRAW,
		SHOT_AK47,
		SHOT_UZI,
		SHOT_G36,
		SHOT_M4SUPER,
		SHOT_M134,
		SHOT_MP5,
		SHOT_P90,
		SHOT_THOMPSON,
		BOMB,
		BAZOOKA,
		EMPTY,
		CHAINSAW1,
		CHAINSAW2,
		ITEM_GET,
		KUNG,
		KWANG,
		SWING,
		SHOUT,
		BOSS_IN,
		BOSS_DEATH,
		BOSS_ATTACK1,
		BOSS_ATTACK2,
		BOSS_ATTACK3,
		BOSS_IN2,
		BOSS_DAMAGE1,
		BOSS_DAMAGE2,
		BOSS_DAMAGE3,
		ZOMBIE_ATTACK1,
		ZOMBIE_ATTACK2,
		ZOMBIE_ATTACK3,
		ZOMBIE_DAMAGE1,
		ZOMBIE_DAMAGE2,
		ZOMBIE_DAMAGE3,
		SHIELD,
		
		LAST
	}

	void Awake()
	{
		sSM = this;
		mAudioSource = GetComponent<AudioSource>();

		// Twenty slots: at most twenty different sounds can wait for a flush.
		mSoundDataList = new SoundData[SoundManager.SoundData.SOUND_COUNT];
		for (int i = 0; i < mSoundDataList.Length; ++i)
		{
			mSoundDataList[i] = new SoundData();
		}
	}

	public static SoundManager GetInstance()
	{
		return sSM;
	}

	void LateUpdate()
	{
		// 사운드 데이터 정리
		CheckSoundData();
	}

	public void Play(SoundManager.SOUND soundIdx)
	{
		AddSoundData(soundIdx, 1f);
	}

	public void Play(SoundManager.SOUND soundIdx, float volume)
	{
		AddSoundData(soundIdx, volume);
	}

	public bool AddSoundData(SoundManager.SOUND soundIdx, float volume)
	{
		if (mSoundDataList != null)
		{
			for (int i = 0; i < mSoundDataList.Length; ++i)
			{
				// Slots fill from the front and are emptied together, so a matching slot is always
				// reached before the first free one. A repeat keeps the louder volume: SHOT_AK47
				// at 0.5 then 0.8 plays once at 0.8.
				if (mSoundDataList [i].mSoundIdx == SoundManager.SOUND.NONE || mSoundDataList [i].mSoundIdx == soundIdx)
				{
					mSoundDataList [i].mSoundIdx = soundIdx;
					if (mSoundDataList [i].mVolume < volume)
					{
						mSoundDataList [i].mVolume = volume;
					}

					return true;
				}
			}
		}

		// Reached when all twenty slots hold other sounds; the request is dropped.
		return false;
	}

	public void CheckSoundData()
	{
		if (mSoundDataList != null)
		{
			for (int i = 0; i < mSoundDataList.Length; ++i)
			{
				if (mSoundDataList [i].mSoundIdx != SoundManager.SOUND.NONE)
				{
					if (GlobalData.getOptionData ().getOptionData ().isSoundFxOn ())
					{
						mAudioSource.PlayOneShot (
							mAudioClip [(int)(mSoundDataList [i].mSoundIdx)],
							mSoundDataList [i].mVolume);
					}
					// Cleared even when sound effects are off, so muted requests are discarded
					// rather than played later.
					mSoundDataList [i].mSoundIdx = SoundManager.SOUND.NONE;
					mSoundDataList [i].mVolume = 0f;
				}
			}
		}
	}

	private class SoundData
	{
		public const int SOUND_COUNT = 20;

		public SoundManager.SOUND mSoundIdx;
		public float mVolume;
		
		public SoundData()
		{
			mSoundIdx = SoundManager.SOUND.NONE;
			mVolume = 0f;
		}
	}

	public void PlayBGM(bool play)
	{
		// Looks up the child named BGM on each call; after playing or stopping it, the music
		// option is reapplied to all three children.
		var temp1 = GameProcess.GetTransformInChildren (this.gameObject, "BGM"); 
		var audio1 = temp1.gameObject.GetComponent<AudioSource> ();
		if (play)
			audio1.Play ();
		else
			audio1.Stop ();

		if (GlobalData.getOptionData ().getOptionData ().isMusicOn ())
			SetBGMsVolume (1);
		else
			SetBGMsVolume (0);
	}

	public void PlayBulletTime(bool play)
	{
		var temp1 = GameProcess.GetTransformInChildren (this.gameObject, "BulletTime");
		var audio1 = temp1.gameObject.GetComponent<AudioSource> ();
		if (play)
			audio1.Play ();
		else
			audio1.Stop ();
		
		if (GlobalData.getOptionData ().getOptionData ().isMusicOn ())
			SetBGMsVolume (1);
		else
			SetBGMsVolume (0);
	}

	public void PlayHeartbeat(bool play)
	{
		var temp1 = GameProcess.GetTransformInChildren (this.gameObject, "Heartbeat");
		var audio1 = temp1.gameObject.GetComponent<AudioSource> ();
		if (play)
			audio1.Play ();
		else
			audio1.Stop ();
		
		if (GlobalData.getOptionData ().getOptionData ().isMusicOn ())
			SetBGMsVolume (1);
		else
			SetBGMsVolume (0);
	}

	/// <summary>
	/// Sets one volume on the BGM, BulletTime and Heartbeat children, so any of the three Play
	/// methods resets the other two as well.
	/// </summary>
	public void SetBGMsVolume(float volume)
	{
		var temp1 = GameProcess.GetTransformInChildren (this.gameObject, "BGM");
		var temp2 = GameProcess.GetTransformInChildren (this.gameObject, "BulletTime");
		var temp3 = GameProcess.GetTransformInChildren (this.gameObject, "Heartbeat");

		var audio1 = temp1.gameObject.GetComponent<AudioSource> ();
		var audio2 = temp2.gameObject.GetComponent<AudioSource> ();
		var audio3 = temp3.gameObject.GetComponent<AudioSource> ();

		audio1.volume = volume;
		audio2.volume = volume;
		audio3.volume = volume;
	}

}
