/*
 * Holds static session flags for region, consent and promotion state. GetGDPRCountryCode asks
 * PlatformToolsManager for a code and copies it into userCountryCode. checkGDPRCountry then
 * matches that code against gdprCountryCodes, saves IS_EU_COUNTRY on a match, and asks for consent
 * only when the saved GDPR agreement is false. GetTermsAgree either reads or sets the terms flag,
 * depending on the system language.
 */
using UnityEngine;

public class VelrovoCommon
{
	public static string userCountryCode = "none";
	public static string gdprCountryCode = "none";
	public static bool isGDPRCountry = false;
	public static bool isFirstShowMoreGame = false;
	public static bool isTermsAgree = false;

	/// <summary>
	/// Lower-case two-letter codes. Matching ignores case, so "DE" from the platform still matches.
	/// </summary>
	public static string[] gdprCountryCodes = new string[] 
	{
		"gr", "nl", "dk", "de", "lv", "ro", "lu", "lt", "mt", "be", "bg", "se", "es", "sk", "si", "ie", "ee", "gb", "at", "it", "cz", "hr", "cy", "pt", "pl", "fr", "fi", "hu", "is", "li", "no"
	};

	public static void GetCountryCode()
	{
		userCountryCode = "kr";
	}

	public static void GetGDPRCountryCode()
	{
		gdprCountryCode = PlatformToolsManager.Instance.GetGDPRCountryCode();

		// An empty result or the "none" marker sets userCountryCode to "none". Any other value is
		// copied as is, including "UN", which checkGDPRCountry treats as unknown.
		if (gdprCountryCode == "none" || gdprCountryCode == "" || gdprCountryCode == string.Empty)
		{
			userCountryCode = "none";
		}
		else
		{
			userCountryCode = gdprCountryCode;
		}
	}

	public static bool GetTermsAgree()
	{
		// Korean-language devices use the saved flag, and VelrovoSave.IsAgreeTerms returns false
		// unless the save has been loaded. Other languages count as agreed and write that to the
		// save.
		if (Application.systemLanguage == SystemLanguage.Korean)
		{
			isTermsAgree = VelrovoSave.IsAgreeTerms ();
		}
		else
		{
			isTermsAgree = true;
			VelrovoSave.saveFile (VelrovoSave.INDEX.AGREE_TERMS, true);
		}

		return isTermsAgree;
	}

	/// <summary>
	/// An absolute path under persistentDataPath, while PrePatchFileFullPathFromDisk below is a
	/// bare relative name.
	/// </summary>
	public static string PatchFileFullPathFromDisk
	{
		get { return UnityEngine.Application.persistentDataPath + "/attachments"; }
	}

	public static string PrePatchFileFullPathFromDisk
	{
		get { return "preattachments"; }
	}

	public static bool checkGDPRCountry()
	{
		// Returns true only when the code is in the list and the saved GDPR agreement is false. A
		// listed country that has already agreed still records IS_EU_COUNTRY and isGDPRCountry,
		// but the method returns false.
		bool isGdpr = false;

		if (gdprCountryCode == "none" || gdprCountryCode == "UN" || gdprCountryCode == "" || gdprCountryCode == string.Empty)
		{
			return false;
		}

		for (int i = 0; i < gdprCountryCodes.Length; i++)
		{
			if (gdprCountryCodes[i].Equals (gdprCountryCode, System.StringComparison.OrdinalIgnoreCase))
			{
				isGdpr = true;
				break;
			}
		}

		if (isGdpr)
		{
			// saveFile loads the save if it is not loaded yet, so the IsAgreeGEPR check below
			// reads the file's value rather than the unloaded default of false.
			VelrovoSave.saveFile (VelrovoSave.INDEX.IS_EU_COUNTRY, true);
			isGDPRCountry = true;

			Log.Print ("==========================");
			Log.Print ("VelrovoSave.IsAgreeGEPR() = " + VelrovoSave.IsAgreeGEPR().ToString ());

			if (!VelrovoSave.IsAgreeGEPR ())
			{
				return true;
			}
		}

		return false;
	}
}
