/*
 * Runs the options window. Awake resolves a stored device identifier and keeps its last 12
 * characters as a short code, then loads social sprites that OnDestroy releases. Start paints the
 * music, sound, push and control widgets from the shared option data and relabels matching Text
 * objects. Each toggle handler acts only when the stored flag actually changes: it repaints its
 * buttons, notifies the optional change callback and saves. Other handlers open popups through the
 * shared popup handler, open web pages, swap to the language window, or post the short code to a
 * reward service and credit the diamonds it returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Security.Cryptography;

public class OptionWindowMgr : MonoBehaviour
{
	/// <summary>
	/// Optional labels: SetCustomText skips any that are left unassigned in the Inspector.
	/// </summary>
	[SerializeField] private Text			CustomButtonLabel = null;
	[SerializeField] private Text			VelrovoDoorButtonLabel = null;
	/// <summary>
	/// Start hides this label's object without a null check when the language-button layout is
	/// present, so it must be assigned in that layout.
	/// </summary>
	[SerializeField] private Text         	UUIDLabel = null;
    /// <summary>
    /// Must be assigned, because setControl reads it during Start without a null check.
    /// </summary>
    [SerializeField] private Slider       	ControlSlider = null;
	[SerializeField] private Image        	LeaderboardButtonImage = null;
	[SerializeField] private Image        	AchievementButtonImage = null;
    /// <summary>
    /// Called by onBackButtonClick with this window, after the save and before the window is
    /// destroyed.
    /// </summary>
    public delegate void OnWindowClose( OptionWindowMgr script );
	/// <summary>
	/// The value handed to the option change callback; the numbering starts at 1, so no state
	/// equals the enum's default of zero.
	/// </summary>
	public enum OPTION_STATE
	{
		MUSIC_ON = 1,
		MUSIC_OFF = 2,
		SOUND_FX_ON = 3,
		SOUND_FX_OFF = 4,
	};
	public delegate void OnOptionChange(OPTION_STATE state);
	private const int ID_PUSH_WINDOW = 1;
	/// <summary>
	/// Passed as the window id to YesNoWindowMgr in makeAskLoginWindow.
	/// </summary>
	private const int ID_ASK_LOGIN_WINDOW = 2;
	private MainHandlerMgr		mMainHandler = null;
    private OnWindowClose mCallback = null;
    /// <summary>
    /// Set only through SetISMenu. When true, music-on starts the BGM, and back and sound-on play
    /// the select sound.
    /// </summary>
    private bool isMenu = false;
    private string userSuppotUUID = string.Empty;
    /// <summary>
    /// The last 12 characters of userSuppotUUID; shown in UUIDLabel and sent as the "idx" field of
    /// the reward request.
    /// </summary>
    private string csUserUUID = string.Empty;
    /// <summary>
    /// Reset to 0 before each reward request, then holds the integer the server returns.
    /// </summary>
    private int supportRewardRequest = 0;
	private OnOptionChange mOptionChangeCallBack = null;
    // Use this for initialization
	private void Awake()
	{
		// If no active object is named MainHandler, mMainHandler stays null and onBackButtonClick
		// destroys this object itself.
		if(GameObject.Find("MainHandler") != null)
			mMainHandler = GameObject.Find("MainHandler").GetComponent< MainHandlerMgr >();
            
        // A null value and an empty value both count as missing. A fresh device id is then fetched
        // and saved so that later openings reuse the same identifier.
        if(VelrovoSave.getUUID() == null || (VelrovoSave.getUUID() != null && VelrovoSave.getUUID().Equals("")))
        {
            userSuppotUUID = PlatformToolsManager.Instance.GetDeviceUUID();
            VelrovoSave.saveFile(VelrovoSave.INDEX.UUID, userSuppotUUID);
        } else {
            userSuppotUUID = VelrovoSave.getUUID();
        }
        
        // The identifier must have at least 12 characters, or Substring throws
        // ArgumentOutOfRangeException. For example, a 36-character id yields characters 24 through
        // 35.
        csUserUUID = userSuppotUUID.Substring(userSuppotUUID.Length - 12);
        Log.Print("csUserUUID = " + csUserUUID);

        // Must run before Start, which builds the leaderboard and achievement images from these
        // sprites; OnDestroy releases them.
        SpriteMgr.LoadSocialSprites();
    }

    public void SetISMenu()
    {
        isMenu = true;
    }

	// Use this for initialization
	void Start ()
	{
		// The three button painters and setControl read the stored options, so the window opens
		// showing the saved state.
		setMusicButton();
		setSoundFxButton();
        setPushButton();
        setControl();
        // The GDPR button is shown only when isGDPRCountry is true.
        GameObject gameObject = GameObject.Find("GDPRButton");
        if(gameObject != null)
            gameObject.SetActive(VelrovoCommon.isGDPRCountry);
        
        if (LeaderboardButtonImage != null)
        {
            LeaderboardButtonImage.sprite = SpriteSheetManager.GetSpriteByName(SpriteMgr.getLeaderboardButtonPath(), SpriteMgr.getLeaderboardButtonName());
        }

        if (AchievementButtonImage != null)
        {
            AchievementButtonImage.sprite = SpriteSheetManager.GetSpriteByName(SpriteMgr.getAchievementButtonPath(),SpriteMgr.getAchievementButtonName());
        }
        //추가 버튼
        SetCustomText();
        // The presence of an active object named LangaugeButton selects a compact layout. It hides
        // the custom, door and UUID widgets and the language button itself. The reference stays
        // non-null after SetActive(false), so the checks below still pick this layout's offsets.
        GameObject langaugeButton = GameObject.Find("LangaugeButton");
        if (langaugeButton != null)
        {
            langaugeButton.SetActive(false);
            // Both objects must be active here, because the Find results are used without a null
            // check.
            GameObject.Find("CustomButton").SetActive(false);
            GameObject.Find("VelrovoDoorButton").SetActive(false);
            UUIDLabel.gameObject.SetActive(false);
        }

        // FindObjectsOfType returns active Text components from the whole scene, not only from
        // this window. Each one whose text matches a fixed English word is rewritten by
        // TextHelper.SetText with a replacement string, position, size, font size and font. A
        // rewritten label no longer matches, so a second pass would leave it alone.
        Text[] objs = FindObjectsOfType<Text>();

        for ( int i = 0; i < objs.Length; i++)
        {
            if(objs[i].text == "MUSIC")
            {
                // The x offset depends on the layout: MUSIC goes to -120 in the compact layout and
                // to -220 otherwise. CONTROL, LOW and HIGH shift the same way by their own
                // amounts.
                if (langaugeButton != null)
                {
                    TextHelper.SetText(objs[i], new Vector2(-120.0f, 0.0f), new Vector2(160.0f, 60.0f), "音乐", 60, "NanumGothic");
                }
                else
                {
                    TextHelper.SetText(objs[i], new Vector2(-220.0f, 0.0f), new Vector2(160.0f, 60.0f), "音乐", 60, "NanumGothic");
                }
            }
            else if (objs[i].text == "SOUND FX")
            {
                if (langaugeButton != null)
                {
                    TextHelper.SetText(objs[i], new Vector2(-120.0f, 0.0f), new Vector2(160.0f, 60.0f), "声音", 60, "NanumGothic");
                }
                else
                {
                    TextHelper.SetText(objs[i], new Vector2(-220.0f, 0.0f), new Vector2(160.0f, 60.0f), "声音", 60, "NanumGothic");
                }
            }
            else if (objs[i].text == "PUSH")
            {
                TextHelper.SetText(objs[i], new Vector2(-120.0f, 0.0f), new Vector2(160.0f, 60.0f), "推送", 60, "NanumGothic");
            }
            else if (objs[i].text == "CONTROL")
            {
                if (langaugeButton != null)
                {
                    TextHelper.SetText(objs[i], new Vector2(-320.0f, 0.0f), new Vector2(160.0f, 60.0f), "控制", 60, "NanumGothic");
                }
                else
                {
                    TextHelper.SetText(objs[i], new Vector2(-230.0f, 0.0f), new Vector2(160.0f, 60.0f), "控制", 60, "NanumGothic");
                }
            }
            else if (objs[i].text == "OPTION")
            {
                TextHelper.SetText(objs[i], new Vector2(0.0f, 10.0f), new Vector2(160.0f, 65.0f), "设置", 65, "NanumGothic");
            }
            else if (objs[i].text == "ON")
            {
                TextHelper.SetText(objs[i], new Vector2(0.0f, 0.0f), new Vector2( 80.0f, 60.0f), "开", 60, "NanumGothic");
            }
            else if (objs[i].text == "OFF")
            {
                TextHelper.SetText(objs[i], new Vector2(0.0f, 0.0f), new Vector2( 80.0f, 60.0f), "关", 60, "NanumGothic");
            }
            else if (objs[i].text == "LOW")
            {
                if (langaugeButton != null)
                {
                    TextHelper.SetText(objs[i], new Vector2(-130.0f, 0.0f), new Vector2(80.0f, 60.0f), "低", 60, "NanumGothic");
                }
                else
                {
                    TextHelper.SetText(objs[i], new Vector2(-40.0f, 0.0f), new Vector2(80.0f, 60.0f), "低", 60, "NanumGothic");
                }
            }
            else if (objs[i].text == "HIGH")
            {
                if (langaugeButton != null)
                {
                    TextHelper.SetText(objs[i], new Vector2(300.0f, 0.0f), new Vector2(80.0f, 60.0f), "高", 60, "NanumGothic");
                }
                else
                {
                    TextHelper.SetText(objs[i], new Vector2(220.0f, 0.0f), new Vector2(80.0f, 60.0f), "高", 60, "NanumGothic");
                }
            }
        }
    }

    /// <summary>
    /// Fills the optional labels from MenuString table 20. Entry 8 must contain "%s", which is
    /// replaced by the short code. This also runs again when the language window closes, so the
    /// labels follow the newly chosen language.
    /// </summary>
    void SetCustomText()
    {
        if (CustomButtonLabel != null)
        {
            CustomButtonLabel.text = MenuString.loadText(20, 7);
        }

        if (VelrovoDoorButtonLabel != null)
        {
            VelrovoDoorButtonLabel.text = MenuString.loadText(20, 9);
        }

        if (UUIDLabel != null)
        {
            String labelString = MenuString.loadText(20, 8).Replace("%s", csUserUUID);
            UUIDLabel.text = labelString;
        }
    }

    /// <summary>
    /// Releases the sprites loaded in Awake.
    /// </summary>
    private void OnDestroy()
    {
        SpriteMgr.RemoveSocialSprietes();
    }

    private void Update()
    {
        // Each frame, any active object named "Buttons" is looked up and deactivated, so it stays
        // hidden while this window exists.
        GameObject buttons = GameObject.Find("Buttons");
        if (buttons != null)
            buttons.SetActive(false);
    }

    public void SetOptionChangeCallBack(OnOptionChange callback)
	{
		mOptionChangeCallBack = callback;
	}

	/// <summary>
	/// The steps run in a fixed order: save, optionally play the select sound, run the close
	/// callback while the window still exists, then destroy the window.
	/// </summary>
	public void onBackButtonClick()
	{
		DataStoreHandler.save (null);

        if (isMenu)
        {
            GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
        }

        if (mCallback != null)
            mCallback(this);

		// Destruction goes through the main handler found in Awake; without one, the window
		// destroys its own object.
		if(mMainHandler!=null)
			mMainHandler.destroyOptionWindow();
		else
			Destroy(gameObject);
	}

    public void setCallBack(OnWindowClose callback)
    {
        mCallback = callback;
    }

	/// <summary>
	/// There are three outcomes. A signed-in user gets the leaderboard UI. If sign-in is off and a
	/// sign-in failure is flagged, a confirm popup with text (23, 0) opens, and its button deletes
	/// the popup by index. Otherwise the user is asked to log in.
	/// </summary>
	public void onLeaderboardButtonClick()
	{
		if(!SocialMgr.IsSignIn())
		{
			if(TitleHandler.SIGNIN_FAIL == true)
			{
				PopupWindowData data = new PopupWindowData(11);
				PopupWindowHandler.getInstance().addWindow(data,(GameObject window)=>{
					string text = MenuString.loadText(23, 0);
					window.GetComponent<ConfirmWindowMgr>().set(text,null, () =>
					{
						PopupWindowHandler.getInstance().deleteWindow(data.iIndex);
					});
				});
				return;
			}
			
			makeAskLoginWindow();
			return;
		}

		SocialMgr.ShowLeaderboardUI();
	}

	/// <summary>
	/// Same three-way flow as onLeaderboardButtonClick, ending in the achievement UI.
	/// </summary>
	public void onAchievementButtonClick()
	{
		if(!SocialMgr.IsSignIn())
		{
			if(TitleHandler.SIGNIN_FAIL == true)
			{
				PopupWindowData data = new PopupWindowData(11);
				PopupWindowHandler.getInstance().addWindow(data,(GameObject window)=>{
					string text = MenuString.loadText(23, 0);
					window.GetComponent<ConfirmWindowMgr>().set(text,null, () =>
					{
						PopupWindowHandler.getInstance().deleteWindow(data.iIndex);
					});
				});
				return;
			}
			
			makeAskLoginWindow();
			return;
		}

		SocialMgr.ShowAchievementUI();
	}

	/// <summary>
	/// Opens popup type 8 with text (6, 77). Only YES acts, by calling GotoTitle; any other button
	/// leaves all state unchanged here.
	/// </summary>
	private void makeAskLoginWindow()
	{
		PopupWindowData data = new PopupWindowData(8);

		PopupWindowHandler.getInstance().addWindow(data, 
				(GameObject window) => 
				{
					int textIndex = 77;
					string text = MenuString.loadText(6, textIndex);
		
					window.GetComponent<YesNoWindowMgr>().set(ID_ASK_LOGIN_WINDOW, text, null, 
						(YesNoWindowMgr script, YesNoWindowMgr.BUTTON button) => 
						{
							if(button == YesNoWindowMgr.BUTTON.YES)
							{
								GotoTitle();
							}
						});

				});
	}

	/// <summary>
	/// Writes 1 to the sign-in file, then uses the MainHandlerMgr singleton rather than
	/// mMainHandler. It tears down the option window, top menu and main menu, resets the title and
	/// reinitializes.
	/// </summary>
	public void GotoTitle()
	{
		LoginSaveFileHandler.saveSignInFile(1);
		MainHandlerMgr.getInstance().destroyOptionWindow();
		MainHandlerMgr.getInstance().destroyTopMenu();
		MainHandlerMgr.getInstance().destroyMainMenu();
		MainHandlerMgr.getInstance().resetTitle();
		MainHandlerMgr.getInstance().Init();
	}

	public void OnMusicOnButtonClick()
	{
		// The guard makes a repeated On click a no-op: nothing is repainted, called back or saved.
		if(GlobalData.getOptionData().getOptionData().isMusicOn() == false)
		{
			GlobalData.getOptionData().getOptionData().setMusicOn(true);
			setMusicButton();
            if(isMenu)
            {
			    GlobalData.getOptionData().playBGM ();
            }
			if(mOptionChangeCallBack != null)
				mOptionChangeCallBack(OPTION_STATE.MUSIC_ON);
			DataStoreHandler.save(null);
        }
	}

	public void OnMusicOffButtonClick()
	{
		if(GlobalData.getOptionData().getOptionData().isMusicOn() == true)
		{
			// The BGM is stopped before the flag is cleared.
			GlobalData.getOptionData().stopBGM ();
			GlobalData.getOptionData().getOptionData().setMusicOn(false);
			setMusicButton();
			if(mOptionChangeCallBack != null)
				mOptionChangeCallBack(OPTION_STATE.MUSIC_OFF);
			DataStoreHandler.save(null);
		}
	}

	/// <summary>
	/// The active side gets a light image and label, 255/255/225. The inactive side gets a dark
	/// image (50) and a grey label (128). All four objects must be active, because the Find results
	/// are used without null checks.
	/// </summary>
	public void setMusicButton()
	{
		if(GlobalData.getOptionData().getOptionData().isMusicOn() == true)
		{
			GameObject.Find("MusicButtonOn").GetComponent< Image >().color = new Color32(255, 255, 225, 255);
			GameObject.Find("MusicButtonOnLabel").GetComponent< Text >().color = new Color32(255, 255, 225, 255);
			GameObject.Find("MusicButtonOff").GetComponent< Image >().color = new Color32(50, 50, 50, 255);
			GameObject.Find("MusicButtonOffLabel").GetComponent< Text >().color = new Color32(128, 128, 128, 255);
		}
		else
		{
			GameObject.Find("MusicButtonOn").GetComponent< Image >().color = new Color32(50, 50, 50, 255);
			GameObject.Find("MusicButtonOnLabel").GetComponent< Text >().color = new Color32(128, 128, 128, 255);
			GameObject.Find("MusicButtonOff").GetComponent< Image >().color = new Color32(255, 255, 225, 255);
			GameObject.Find("MusicButtonOffLabel").GetComponent< Text >().color = new Color32(255, 255, 255, 255);
		}
	}

	public void OnSoundFxOnButtonClick()
	{
		if(GlobalData.getOptionData().getOptionData().isSoundFxOn() == false)
		{
			GlobalData.getOptionData().getOptionData().setSoundFxOn(true);
			setSoundFxButton();
            if(isMenu)
            {
                GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
            }
			if(mOptionChangeCallBack != null)
				mOptionChangeCallBack(OPTION_STATE.SOUND_FX_ON);
			DataStoreHandler.save(null);
		}
	}

	public void OnSoundFxOffButtonClick()
	{
		if(GlobalData.getOptionData().getOptionData().isSoundFxOn() == true)
		{
			GlobalData.getOptionData().getOptionData().setSoundFxOn(false);
			setSoundFxButton();
			if(mOptionChangeCallBack != null)
				mOptionChangeCallBack(OPTION_STATE.SOUND_FX_OFF);
			DataStoreHandler.save(null);
		}
	}

	/// <summary>
	/// Same colour scheme as setMusicButton, applied to the four sound effect objects, which
	/// likewise must exist.
	/// </summary>
	public void setSoundFxButton()
	{
		if(GlobalData.getOptionData().getOptionData().isSoundFxOn() == true)
		{
			GameObject.Find("SoundFxButtonOn").GetComponent< Image >().color = new Color32(255, 255, 225, 255);
			GameObject.Find("SoundFxButtonOnLabel").GetComponent< Text >().color = new Color32(255, 255, 225, 255);
			GameObject.Find("SoundFxButtonOff").GetComponent< Image >().color = new Color32(50, 50, 50, 255);
			GameObject.Find("SoundFxButtonOffLabel").GetComponent< Text >().color = new Color32(128, 128, 128, 255);
		}
		else
		{
			GameObject.Find("SoundFxButtonOn").GetComponent< Image >().color = new Color32(50, 50, 50, 255);
			GameObject.Find("SoundFxButtonOnLabel").GetComponent< Text >().color = new Color32(128, 128, 128, 255);
			GameObject.Find("SoundFxButtonOff").GetComponent< Image >().color = new Color32(255, 255, 225, 255);
			GameObject.Find("SoundFxButtonOffLabel").GetComponent< Text >().color = new Color32(255, 255, 255, 255);
		}
	}

    /// <summary>
    /// Saves the push flag. The option change callback is not called for push. Popup type 10 opens
    /// only when isKorean is true; it shows getPushString and receives 3000.0 as its timer value.
    /// </summary>
    public void OnPushOnButtonClick()
    {
        if (GlobalData.getOptionData().getOptionData().isPushOn() == false)
        {
            GlobalData.getOptionData().getOptionData().setPushOn(true);
            if (GlobalData.getOptionData().isKorean() == true)
            {
                string text = getPushString(true);
                PopupWindowData data = new PopupWindowData(10);
                PopupWindowHandler.getInstance().addWindow(data,(GameObject window)=>
                {
                    window.GetComponent< TimerWindowMgr >().set(0, text, 3000.0, null);
                    
                });
            }
            setPushButton();
            DataStoreHandler.save(null);
        }
    }

    /// <summary>
    /// Mirror of OnPushOnButtonClick: it clears the flag and passes false to getPushString.
    /// </summary>
    public void OnPushOffButtonClick()
    {
        if (GlobalData.getOptionData().getOptionData().isPushOn() == true)
        {
            GlobalData.getOptionData().getOptionData().setPushOn(false);
            if (GlobalData.getOptionData().isKorean() == true)
            {
                string text = getPushString(false);
                PopupWindowData data = new PopupWindowData(10);
                PopupWindowHandler.getInstance().addWindow(data,(GameObject window)=>{
                    window.GetComponent< TimerWindowMgr >().set(0, text, 3000.0, null);
                });
            }
            setPushButton();
            DataStoreHandler.save(null);
        }
    }

    /// <summary>
    /// Unlike the music and sound painters, this checks each object for null, so layouts without
    /// push buttons still work.
    /// </summary>
    public void setPushButton()
    {
        if (GlobalData.getOptionData().getOptionData().isPushOn() == true)
        {
			if(GameObject.Find("PushButtonOn") != null)
            	GameObject.Find("PushButtonOn").GetComponent< Image >().color = new Color32(255, 255, 225, 255);
			
			if(GameObject.Find("PushButtonOnLabel") != null)
            	GameObject.Find("PushButtonOnLabel").GetComponent< Text >().color = new Color32(255, 255, 225, 255);
			
			if(GameObject.Find("PushButtonOff") != null)
            	GameObject.Find("PushButtonOff").GetComponent< Image >().color = new Color32(50, 50, 50, 255);
			
			if(GameObject.Find("PushButtonOffLabel") != null)
            	GameObject.Find("PushButtonOffLabel").GetComponent< Text >().color = new Color32(128, 128, 128, 255);
        }
        else
        {
			if(GameObject.Find("PushButtonOn") != null)
            	GameObject.Find("PushButtonOn").GetComponent<Image>().color = new Color32(50, 50, 50, 255);
			
			if(GameObject.Find("PushButtonOnLabel") != null)
            	GameObject.Find("PushButtonOnLabel").GetComponent< Text >().color = new Color32(128, 128, 128, 255);
			
			if(GameObject.Find("PushButtonOff") != null)
            	GameObject.Find("PushButtonOff").GetComponent< Image >().color = new Color32(255, 255, 225, 255);
			
			if(GameObject.Find("PushButtonOffLabel") != null)
            	GameObject.Find("PushButtonOffLabel").GetComponent< Text >().color = new Color32(255, 255, 255, 255);
        }
    }

    /// <summary>
    /// Builds the notice from today's date, read through the invariant culture's Gregorian
    /// calendar. Placeholders {0} to {2} are the year, month and day, {3} is a fixed title, and {4}
    /// is one of two fixed words chosen by is_agree.
    /// </summary>
    public static string getPushString(bool is_agree)
    {
		string text = "{0} 년 {1} 월 {2}일\n[ {3} ] 푸시 알림 수신 {4} 처리 되었습니다.";
        DateTime now = Times.Now();
        var myCal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
        int nYear = myCal.GetYear(now);
        int nMonth = myCal.GetMonth(now);
        int nDay = myCal.GetDayOfMonth(now);

        return string.Format(text, nYear, nMonth, nDay, "Pixel Zombie Hunter", (is_agree == true) ? "동의" : "거부");
    }
    
    /// <summary>
    /// The stored integer is copied into the slider only when it differs. Assigning a new value
    /// fires the slider's change event, which writes back through OnControlValueChnaged.
    /// </summary>
    public void setControl()
    {
		int value = GlobalData.getOptionData().getOptionData().getControl();
        if (ControlSlider.value != value)
        {
            ControlSlider.value = value;
        }
    }

    /// <summary>
    /// The float is truncated toward zero, so 2.7 becomes 2. It is not saved here;
    /// onBackButtonClick saves it.
    /// </summary>
    public void OnControlValueChnaged(Slider slider)
    {
        int value = (int)slider.value;

		GlobalData.getOptionData().getOptionData().setControl(value);
    }

	/// <summary>
	/// Hides this window and creates the language window under the same parent. Its close callback
	/// reactivates this window and refreshes the label texts.
	/// </summary>
	public void OnLanguageButtonClick()
	{
		gameObject.SetActive(false);

		UnityEngine.Object resource = Resources.Load("Prefabs/Window/LanguageWindow");
		GameObject prefab = Instantiate(resource, transform.parent) as GameObject;
		prefab.SetActive(true);

		prefab.GetComponent<LanguageWindowMgr>().SetLanguageWindowClose(() =>
			{
				gameObject.SetActive(true);
				SetCustomText();
			});
	}

	public void OnFacebookButtonClick()
	{
		Application.OpenURL("https://www.facebook.com/examplegamespage");
	}

	/// <summary>
	/// Opens popup type 12. The GDPR callback destroys the window object directly instead of
	/// calling deleteWindow.
	/// </summary>
	public void OnGDPRButtonClick()
	{
		PopupWindowData data = new PopupWindowData(12);
        PopupWindowHandler.getInstance().addWindow(data,
            (GameObject window) =>
            {
				window.GetComponent<GDPRManager>().ShowGDPRReadDisagree(() =>{
					Destroy(window);
				});
			});
	}

    /// <summary>
    /// The support page is chosen by isKorean.
    /// </summary>
    public void OnCustomButtonClick()
    {
		string URL = "https://support.example/hc/en-us";

		if(GlobalData.getOptionData().isKorean() == true)
			URL = "https://support.example/hc/ko";

		Application.OpenURL(URL);
    }

    /// <summary>
    /// Posts the short code as "idx" and a fixed game id as "gameid"; WaitForRequest handles the
    /// reply.
    /// </summary>
    public void OnVelrovoDoorDeskButtonClick()
    {
        supportRewardRequest = 0;
        string uploadUrl="http://rewards.example:33364/GameData/GameReward.aspx";
		WWWForm form = new WWWForm();
		form.AddField("idx", csUserUUID);
        form.AddField("gameid", 1332);

		UnityWebRequest www = UnityWebRequest.Post(uploadUrl, form);
		StartCoroutine(WaitForRequest(www));
    }

    /// <summary>
    /// If the request has no error, the body must be integer text, or int.Parse throws and the
    /// coroutine ends before Dispose. A value of 0 or less shows the fail popup. A positive value,
    /// such as "50", adds 50 diamonds, saves, shows the success popup with the amount and refreshes
    /// the top menu. A request error is logged and shows the fail popup.
    /// </summary>
    IEnumerator WaitForRequest(UnityWebRequest request)
	{
		yield return request.SendWebRequest();
		if(request.error == null)
		{
            supportRewardRequest = int.Parse(request.downloadHandler.text);

            if(supportRewardRequest <= 0)
            {
                PopupWindowData data = new PopupWindowData(11);
			    PopupWindowHandler.getInstance().addWindow(data,(GameObject window)=>{
				    string text = MenuString.loadText(20, (int)MenuString.OPTION_INDEX20.GET_DIAMOND_FAIL);
				    window.GetComponent<ConfirmWindowMgr>().set(text,null, () =>
				    {
					    PopupWindowHandler.getInstance().deleteWindow(data.iIndex);
				    });
			    });
            }
            else
            {
                GlobalData.calDiamondCount(supportRewardRequest);
                DataStoreHandler.save(null);
				
                PopupWindowData data = new PopupWindowData(11);
			    PopupWindowHandler.getInstance().addWindow(data,(GameObject window)=>{
				    string text = MenuString.loadText(20, (int)MenuString.OPTION_INDEX20.GET_DIAMOND_SUCCESS);
				    string subText = MenuString.getAssetString((int)StoreMgr.SUB_ACTION.DIAMOND, supportRewardRequest);
				    window.GetComponent<ConfirmWindowMgr>().set(text,subText, () =>
				    {
					    PopupWindowHandler.getInstance().deleteWindow(data.iIndex);
				    });
			    });

				// Refreshes the top menu so it shows the new diamond count.
				MainHandlerMgr.getInstance().updateTopMenu();
            }

			request.Dispose();
	    }
	    else
	    {
            Debug.Log(request.error);
            PopupWindowData data = new PopupWindowData(11);
			PopupWindowHandler.getInstance().addWindow(data,(GameObject window)=>{
				string text = MenuString.loadText(20, (int)MenuString.OPTION_INDEX20.GET_DIAMOND_FAIL);
				window.GetComponent<ConfirmWindowMgr>().set(text,null, () =>
				{
					PopupWindowHandler.getInstance().deleteWindow(data.iIndex);
				});
			});

			request.Dispose();
        }
	}
}
