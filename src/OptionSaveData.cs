/*
 * Holds the player's option settings and persists them through a versioned save record.
 * Construction creates the option unit, a game option snapshot and a save handler. init sets
 * defaults and the language from the device. load and save read and write a header through
 * mSaveHandler, then the option data, in the same order. The remaining members report settings or
 * gate sounds on them.
 */
using UnityEngine;

public class OptionSaveData : SaveBehavior
{
	private const int SAVE_VERSION = 1;

	/// <summary>
	/// The option unit that load, save and the getters read; release sets it to null, after which
	/// most getters would fail.
	/// </summary>
	private OptionDataUnit mOptionData;

	/// <summary>
	/// A single snapshot object refilled by getGameOption on each call, so every caller shares the
	/// same instance.
	/// </summary>
	private GameOptionDataUnit mGameoption;

	/// <summary>
	/// Writes and reads the record header and accumulates the record size.
	/// </summary>
	private SaveDataHandler mSaveHandler;

	public OptionSaveData()
	{
		this.mSaveHandler = new SaveDataHandler();
		this.mOptionData = new OptionDataUnit();
		this.mGameoption = new GameOptionDataUnit();
	}

	public void release()
	{
		if(this.mOptionData != null)
        {
			this.mOptionData.release();
			this.mOptionData = null;
        }
		if (this.mGameoption != null)
        {
			this.mGameoption = null;
        }
	}

	public bool init()
	{
		mOptionData.init();
		// The language is taken from the device system language at init, before any saved data is
		// loaded.
		mOptionData.setLanguage(initLanauge());
		bool result = true;
		mOptionData.isMusicOn();
		mOptionData.isSoundFxOn();
		return result;
	}

	public void load(DataQueue queue)
	{
		if (queue == null)
			return;
		int version;
		// The option data is read only when the header's version is at least 1; setOffset is
		// called whether or not the body was read.
		if ((version = this.mSaveHandler.loadHeader(queue)) >= 1)
		{
			if (this.mOptionData != null)
			{
				this.mOptionData.load(queue);
			}
		}
		this.mSaveHandler.setOffset(queue);
	}

	public int getSaveSize()
	{
		int version;
		version = SAVE_VERSION;
		// The size is the header size plus the option data size, accumulated in mSaveHandler.
		this.mSaveHandler.setHeaderSize();
		if (version >= 1)
		{
			if (this.mOptionData != null)
			{
				this.mSaveHandler.add(this.mOptionData.getSaveSize());
			}
		}
		return this.mSaveHandler.getSaveSize();
	}

	public void save(DataQueue queue)
	{
		if (queue != null)
		{
			int version;
			version = SAVE_VERSION;
			// The header gets the full size from getSaveSize and SAVE_VERSION, and the option data
			// follows it, matching the order load reads.
			this.mSaveHandler.saveHeader(queue, this.getSaveSize(), version);
			if (version >= 1)
			{
				if (this.mOptionData != null)
				{
					this.mOptionData.save(queue);
				}
			}
		}
	}

	/// <summary>
	/// Maps the device language to a language code, defaulting to 2, e.g. Korean gives 1 and
	/// Russian 16. Languages listed without a code, and any unlisted language, keep the default.
	/// </summary>
	private int initLanauge()
	{
		int result = 2;
		switch (Application.systemLanguage)
		{
			case SystemLanguage.Korean:
				result = 1;
				break;
			case SystemLanguage.Japanese:
				result = 3;
				break;
			case SystemLanguage.ChineseTraditional:
				result = 4;
				break;
			case SystemLanguage.Spanish:
				result = 5;
				break;
			case SystemLanguage.Portuguese:
				result = 6;
				break;
			case SystemLanguage.Indonesian:
				result = 7;
				break;
			case SystemLanguage.ChineseSimplified:
				result = 8;
				break;
			case SystemLanguage.Italian:
				result = 9;
				break;
			case SystemLanguage.French:
				result = 10;
				break;
			case SystemLanguage.German:
				result = 11;
				break;
			case SystemLanguage.Thai:
				result = 12;
				break;
			case SystemLanguage.Turkish:
				result = 13;
				break;
			case SystemLanguage.Vietnamese:
				result = 14;
				break;
			case SystemLanguage.Russian:
				result = 16;
				break;
			case SystemLanguage.Greek:
				break;
			case SystemLanguage.Hebrew:
				break;
			case SystemLanguage.Hungarian:
				break;
			case SystemLanguage.Icelandic:
				break;
			case SystemLanguage.Romanian:
				break;
			case SystemLanguage.SerboCroatian:
				break;
			case SystemLanguage.Slovak:
				break;
			case SystemLanguage.Slovenian:
				break;
			case SystemLanguage.Swedish:
				break;
			case SystemLanguage.Ukrainian:
				break;
		}
		return result;
	}

	public OptionDataUnit getOptionData()
	{
		return this.mOptionData;
	}

	public void playBGM()
	{
		// BGM is started only when music is enabled.
		if (this.mOptionData.isMusicOn())
		{
			MenuSound.GetInstance().PlayBGM(true);
		}
	}

	public void stopBGM()
	{
		// Stopping BGM also goes through the music setting, so with music disabled this makes no
		// call.
		if (this.mOptionData.isMusicOn())
		{
			MenuSound.GetInstance().PlayBGM(false);
		}
	}

	public void playEffect(MenuSound.SOUND id)
	{
		if (this.mOptionData.isSoundFxOn())
		{
			// Effects are played only when sound effects are enabled.
			MenuSound.GetInstance().Play(id);
		}
	}

	public void playSelectSound()
	{
	}

	public void vib(int dur)
	{
		this.mOptionData.isVibrateOn();
	}

	public GameOptionDataUnit getGameOption()
	{
		// Each call copies the current music, effect, vibration, control and graphic settings into
		// the shared snapshot before returning it.
		if (this.mGameoption != null)
		{
			this.mGameoption.bBGMSound = this.mOptionData.isMusicOn();
			this.mGameoption.bEffectSound = this.mOptionData.isSoundFxOn();
			this.mGameoption.bVib = this.mOptionData.isVibrateOn();
			this.mGameoption.ControlSensitivity = this.mOptionData.getControl();
			this.mGameoption.GraphicSensitivity = this.mOptionData.getGraphic();
		}
		return this.mGameoption;
	}

	public int getLanguage()
	{
		// Without option data the language falls back to 2, the same default initLanauge uses.
		if (this.mOptionData != null)
		{
			return this.mOptionData.getLanguage();
		}
		return 2;
	}

	public void setLanguage(int lan)
	{
		if (this.mOptionData != null)
		{
			this.mOptionData.setLanguage(lan);
		}
	}

	public bool isKorean()
	{
		// Language code 1 is the one initLanauge assigns to Korean.
		if (this.mOptionData.getLanguage() != 1)
		{
			return false;
		}
		return true;
	}
}
