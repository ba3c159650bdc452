/*
 * Runs a language-picker window. Start fills each language label from MenuString.loadText(20, n),
 * dims all sixteen buttons, then highlights the button for the stored language code. Each click
 * handler compares the stored code with its own. If they differ, setPrevButton dims the old
 * button, the option data takes the new code, and setButton lights the new one. That order matters
 * because setPrevButton reads the code before setLanguage overwrites it. Buttons and labels are
 * found by GameObject name, and closing runs an optional callback before destroying the window.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LanguageWindowMgr : MonoBehaviour
{

    /// <summary>
    /// Inspector-assigned label references whose text Start replaces. They are separate from the
    /// "...ButtonLabel" objects that setButtonOn and setButtonOff look up by name.
    /// </summary>
    [SerializeField] Text EnglishLabel;
    [SerializeField] Text KoreanLabel;
    [SerializeField] Text JapanLabel;
    [SerializeField] Text ChinesSLabel;
    [SerializeField] Text ChinesTLabel;
    [SerializeField] Text SpainLabel;
    [SerializeField] Text PortuguesLabel;
    [SerializeField] Text IndonesiaLabel;
    [SerializeField] Text ItalianoLabel;
    [SerializeField] Text FranceLabel;
    [SerializeField] Text DeutschLabel;
    [SerializeField] Text ThailandLabel;
    [SerializeField] Text TurkLabel;
    [SerializeField] Text VietnamLabel;
    [SerializeField] Text HindiLabel;
    [SerializeField] Text RusiaLabel;

    /// <summary>
    /// Parameterless callback type used to tell the opener that the window is closing.
    /// </summary>
    public delegate void OnLanguageWindowClose();

    /// <summary>
    /// Holds the single registered close callback; while null, closing only destroys the window.
    /// </summary>
    private OnLanguageWindowClose mOptionCallback = null;
    /// <summary>
    /// Set by setPrevButton to the language code that was active just before a switch.
    /// </summary>
    private int iPrevLanguage;

    // Start is called before the first frame update
    void Start()
    {
        setButton();

        // The second argument picks a text entry per label and does not match the language code in
        // the click handlers: the English label loads index 1, while English is code 2 in
        // OnEnglishButtonClick.
        EnglishLabel.text = MenuString.loadText(20, 1);
        KoreanLabel.text = MenuString.loadText(20, 0);
        JapanLabel.text = MenuString.loadText(20, 2);
        ChinesSLabel.text = MenuString.loadText(20, 32);
        ChinesTLabel.text = MenuString.loadText(20, 3);
        SpainLabel.text = MenuString.loadText(20, 4);
        PortuguesLabel.text = MenuString.loadText(20, 5);
        IndonesiaLabel.text = MenuString.loadText(20, 6);
        ItalianoLabel.text = MenuString.loadText(20, 33);
        FranceLabel.text = MenuString.loadText(20, 34);
        DeutschLabel.text = MenuString.loadText(20, 35);
        ThailandLabel.text = MenuString.loadText(20, 36);
        TurkLabel.text = MenuString.loadText(20, 37);
        VietnamLabel.text = MenuString.loadText(20, 38);
        HindiLabel.text = MenuString.loadText(20, 39);
        RusiaLabel.text = MenuString.loadText(20, 40);

        // Dims every button so no highlight is left from the window's prefab state, including the
        // one setButton lit at the top of Start; setButton below then lights only the stored
        // language.
        setButtonOff("KoreanButton", "KoreanButtonLabel");
        setButtonOff("EnglishButton", "EnglishButtonLabel");
        setButtonOff("JapanButton", "JapanButtonLabel");
        setButtonOff("ChinesSButton", "ChinesSButtonLabel");
        setButtonOff("ChinesTButton", "ChinesTButtonLabel");
        setButtonOff("SpainButton", "SpainButtonLabel");
        setButtonOff("PortuguesButton", "PortuguesButtonLabel");
        setButtonOff("IndonesiaButton", "IndonesiaButtonLabel");
        setButtonOff("ItalianoButton", "ItalianoButtonLabel");
        setButtonOff("FranceButton", "FranceButtonLabel");
        setButtonOff("DeutschButton", "DeutschButtonLabel");
        setButtonOff("ThailandButton", "ThailandButtonLabel");
        setButtonOff("TurkButton", "TurkButtonLabel");
        setButtonOff("VietnamButton", "VietnamButtonLabel");
        setButtonOff("HindiButton", "HindiButtonLabel");
        setButtonOff("RusiaButton", "RusiaButtonLabel");

        // Runs after all buttons are dimmed, so this call decides the single highlighted button.
        setButton();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Replaces any earlier callback rather than adding to it; passing null clears it.
    /// </summary>
    public void SetLanguageWindowClose(OnLanguageWindowClose callback)
    {
        mOptionCallback = callback;
    }

    public void OnCloseButtonClick()
    {
        // A null check lets the window close even when no opener registered a callback.
        if(mOptionCallback != null)
        {
            // Runs before Destroy, while this window and its buttons still exist for the callback
            // to use.
            mOptionCallback();
        }
        // Unity defers the actual destruction to the end of the current frame.
        Destroy(gameObject);
    }

    /// <summary>
    /// Every click handler follows this pattern. For example, with stored code 1 (Korean), clicking
    /// English makes setPrevButton dim KoreanButton, stores 2, and setButton lights EnglishButton.
    /// Clicking English again while 2 is stored changes nothing.
    /// </summary>
    public void OnEnglishButtonClick()
    {
        if(GlobalData.getOptionData().getLanguage() != 2)
        {
            setPrevButton();
            GlobalData.getOptionData().setLanguage(2);
            setButton();
        }
    }

    public void OnKoreanButtonClick()
    {
        if(GlobalData.getOptionData().getLanguage() != 1)
        {
            setPrevButton();
            GlobalData.getOptionData().setLanguage(1);
            setButton();
        }
    }

    public void OnJapanButtonClick()
    {
        if (GlobalData.getOptionData().getLanguage() != 3)
        {
            setPrevButton();
            GlobalData.getOptionData().setLanguage(3);
            setButton();
        }
    }

    /// <summary>
    /// Simplified Chinese is code 8, while Traditional Chinese is code 4; the two switches below
    /// map them to ChinesSButton and ChinesTButton in the same way.
    /// </summary>
    public void OnChinesSButtonClick()
    {
        if (GlobalData.getOptionData().getLanguage() != 8)
        {
            setPrevButton();
            GlobalData.getOptionData().setLanguage(8);
            setButton();
        }
    }

    public void OnChinesTButtonClick()
    {
        if (GlobalData.getOptionData().getLanguage() != 4)
        {
            setPrevButton();
            GlobalData.getOptionData().setLanguage(4);
            setButton();
        }
    }

    public void OnSpainButtonClick()
    {
        if (GlobalData.getOptionData().getLanguage() != 5)
        {
            setPrevButton();
            GlobalData.getOptionData().setLanguage(5);
            setButton();
        }
    }

    public void OnPortuguesButtonClick()
    {
        if (GlobalData.getOptionData().getLanguage() != 6)
        {
            setPrevButton();
            GlobalData.getOptionData().setLanguage(6);
            setButton();
        }
    }

    public void OnIndonesiaButtonClick()
    {
        if (GlobalData.getOptionData().getLanguage() != 7)
        {
            setPrevButton();
            GlobalData.getOptionData().setLanguage(7);
            setButton();
        }
    }

    /// <summary>
    /// Code 9 maps to the object named "ItalianoButton" in both switches, even though this handler
    /// is named Italia.
    /// </summary>
    public void OnItaliaButtonClick()
    {
        if(GlobalData.getOptionData().getLanguage() != 9)
        {
            setPrevButton();
            GlobalData.getOptionData().setLanguage(9);
            setButton();
        }
    }

    public void OnFranceButtonClick()
    {
        if (GlobalData.getOptionData().getLanguage() != 10)
        {
            setPrevButton();
            GlobalData.getOptionData().setLanguage(10);
            setButton();
        }
    }

    public void OnDeutschButtonClick()
    {
        if (GlobalData.getOptionData().getLanguage() != 11)
        {
            setPrevButton();
            GlobalData.getOptionData().setLanguage(11);
            setButton();
        }
    }

    public void OnThailandButtonClick()
    {
        if (GlobalData.getOptionData().getLanguage() != 12)
        {
            setPrevButton();
            GlobalData.getOptionData().setLanguage(12);
            setButton();
        }
    }

    public void OnTurkButtonClick()
    {
        if (GlobalData.getOptionData().getLanguage() != 13)
        {
            setPrevButton();
            GlobalData.getOptionData().setLanguage(13);
            setButton();
        }
    }

    public void OnVietnamButtonClick()
    {
        if (GlobalData.getOptionData().getLanguage() != 14)
        {
            setPrevButton();
            GlobalData.getOptionData().setLanguage(14);
            setButton();
        }
    }

    public void OnHindiButtonClick()
    {
        if (GlobalData.getOptionData().getLanguage() != 15)
        {
            setPrevButton();
            GlobalData.getOptionData().setLanguage(15);
            setButton();
        }
    }

    /// <summary>
    /// Code 16 maps to objects spelled "RusiaButton" and "RusiaButtonLabel"; the scene names must
    /// match these strings exactly.
    /// </summary>
    public void OnRussiaButtonClick()
    {
        if (GlobalData.getOptionData().getLanguage() != 16)
        {
            setPrevButton();
            GlobalData.getOptionData().setLanguage(16);
            setButton();
        }
    }

    /// <summary>
    /// Must be called before setLanguage, because it reads the still-current code to find the
    /// button to dim. A code outside 1 to 16 falls to default and dims nothing.
    /// </summary>
    public void setPrevButton()
    {
        // Stores the outgoing code in iPrevLanguage as it reads it.
        iPrevLanguage = GlobalData.getOptionData().getLanguage();
        switch (iPrevLanguage)
        {
            case 1:
                setButtonOff("KoreanButton", "KoreanButtonLabel");
                break;
            case 2:
                setButtonOff("EnglishButton", "EnglishButtonLabel");
                break;
            case 3:
                setButtonOff("JapanButton", "JapanButtonLabel");
                break;
            case 4:
                setButtonOff("ChinesTButton", "ChinesTButtonLabel");
                break;
            case 5:
                setButtonOff("SpainButton", "SpainButtonLabel");
                break;
            case 6:
                setButtonOff("PortuguesButton", "PortuguesButtonLabel");
                break;
            case 7:
                setButtonOff("IndonesiaButton", "IndonesiaButtonLabel");
                break;
            case 8:
                setButtonOff("ChinesSButton", "ChinesSButtonLabel");
                break;
            case 9:
                setButtonOff("ItalianoButton", "ItalianoButtonLabel");
                break;
            case 10:
                setButtonOff("FranceButton", "FranceButtonLabel");
                break;
            case 11:
                setButtonOff("DeutschButton", "DeutschButtonLabel");
                break;
            case 12:
                setButtonOff("ThailandButton", "ThailandButtonLabel");
                break;
            case 13:
                setButtonOff("TurkButton", "TurkButtonLabel");
                break;
            case 14:
                setButtonOff("VietnamButton", "VietnamButtonLabel");
                break;
            case 15:
                setButtonOff("HindiButton", "HindiButtonLabel");
                break;
            case 16:
                setButtonOff("RusiaButton", "RusiaButtonLabel");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Lights the button matching the currently stored code. If the code is outside 1 to 16,
    /// nothing is lit, and after Start every button stays dimmed.
    /// </summary>
    public void setButton()
    {
        // The code-to-object mapping here must stay the same as in setPrevButton, or a switch
        // could dim one button and light a different one.
        switch (GlobalData.getOptionData().getLanguage())
        {
            case 1:
                setButtonOn("KoreanButton", "KoreanButtonLabel");
                break;
            case 2:
                setButtonOn("EnglishButton", "EnglishButtonLabel");
                break;
            case 3:
                setButtonOn("JapanButton", "JapanButtonLabel");
                break;
            case 4:
                setButtonOn("ChinesTButton", "ChinesTButtonLabel");
                break;
            case 5:
                setButtonOn("SpainButton", "SpainButtonLabel");
                break;
            case 6:
                setButtonOn("PortuguesButton", "PortuguesButtonLabel");
                break;
            case 7:
                setButtonOn("IndonesiaButton", "IndonesiaButtonLabel");
                break;
            case 8:
                setButtonOn("ChinesSButton", "ChinesSButtonLabel");
                break;
            case 9:
                setButtonOn("ItalianoButton", "ItalianoButtonLabel");
                break;
            case 10:
                setButtonOn("FranceButton", "FranceButtonLabel");
                break;
            case 11:
                setButtonOn("DeutschButton", "DeutschButtonLabel");
                break;
            case 12:
                setButtonOn("ThailandButton", "ThailandButtonLabel");
                break;
            case 13:
                setButtonOn("TurkButton", "TurkButtonLabel");
                break;
            case 14:
                setButtonOn("VietnamButton", "VietnamButtonLabel");
                break;
            case 15:
                setButtonOn("HindiButton", "HindiButtonLabel");
                break;
            case 16:
                setButtonOn("RusiaButton", "RusiaButtonLabel");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Gives the button image and its label the same light tint, fully opaque (alpha 255).
    /// GameObject.Find returns null for a missing or inactive object, so a misnamed or hidden
    /// button throws here.
    /// </summary>
    public void setButtonOn(string button, string label)
    {
        GameObject.Find(button).GetComponent<Image>().color = new Color32(255, 255, 225, 255);
        GameObject.Find(label).GetComponent<Text>().color = new Color32(255, 255, 225, 255);
    }

    /// <summary>
    /// The dimmed state uses a dark grey for the button image and a lighter grey for the label, so
    /// text stays readable on the dark button. Name lookup works the same way as in setButtonOn.
    /// </summary>
    public void setButtonOff(string button, string label)
    {
        GameObject.Find(button).GetComponent<Image>().color = new Color32(50, 50, 50, 255);
        GameObject.Find(label).GetComponent<Text>().color = new Color32(128, 128, 128, 255);
    }
}
