/*
 * Downloads a JSON list of other games to promote, filters it for this app and the user's country,
 * and loads the popup's background, button and per-game icon textures. Initialize is a coroutine
 * and must be started with StartCoroutine on the object returned by Instance; it fills
 * moreGamePackages, the texture fields and their URL fields in that order. Each image is read
 * first from a cache file on disk and only downloaded when that read returns null; a download is
 * then written back to the cache. Callers poll isDownloadComplete to know when the textures are
 * ready.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using Assets.Scripts.Util;

public class MoreGameManager: MonoBehaviour {

	/// <summary>
	/// Filled by Initialize; the last loop of Initialize then gives each entry its itemBGTexture.
	/// </summary>
	[NonSerialized]
	public List<MoreGamePackage> moreGamePackages = new List<MoreGamePackage>();

	private static MoreGameManager _instance;

	public Texture2D mainBGTexture;
	public Texture2D closeBGTexture;
	public Texture2D moreBGTexture;
	public Texture2D startBGTexture;
	public Texture2D itemBackBGTexture;
	public Texture2D gotItTexture;
	public string mainBG_URL;
	public string gotIt_URL;
	public string itemBackBG_URL;
	public string moreBG_URL;
	public string startBG_URL;
	public string closeBG_URL;

	/// <summary>
	/// Set only as the last step of Initialize. It stays false if this app is on the deny list,
	/// because that path ends the coroutine early.
	/// </summary>
	public bool isDownloadComplete = false;

	/// <summary>
	/// 싱글톤 이벤트 처리자 속성
	/// </summary>
	public static MoreGameManager Instance { get { 
			// Reuses a manager already in the scene if there is one; otherwise creates a named
			// object that survives scene loads, so every caller shares one instance.
			if (null == _instance) {
				_instance = (MoreGameManager)FindObjectOfType (typeof(MoreGameManager));
				if(!_instance){
					GameObject container = new GameObject();
					container.name = "MoreGameManager";
					_instance = container.AddComponent(typeof(MoreGameManager)) as MoreGameManager;
					DontDestroyOnLoad(container);
				}
			}
			return _instance; 
		} 
	}

	/// <summary>
	/// Clearing and then replacing the list means a second run starts from an empty list. The URL
	/// fields are not reset, so a run that skips the list keeps the image URLs from an earlier run.
	/// </summary>
	public IEnumerator Initialize() {
		moreGamePackages.Clear();
		moreGamePackages = new List<MoreGamePackage> ();

		WWW www = new WWW(
			"https://cdn.example/new_morelist/arcade/morelist.json"
		);
		yield return www;

		if (string.IsNullOrEmpty (www.error) && www.text != null) {
			JsonData json = JsonMapper.ToObject (www.text);
			// An app listed in DENY_APPID has its request disposed here and initialization ends
			// without loading the list.
			string[] denyAppIDs = ((string)json ["DENY_APPID"]).Split ('|');
			for (int i = 0; i < denyAppIDs.Length; i++) {
				if (denyAppIDs [i] == Application.identifier)
				{
					www.Dispose ();
					www = null;
					yield break;
				}
			}
			// Random.Range with int arguments returns 1 to 99, so the list is shown when the draw
			// is at most RATE. For example, RATE 30 with a draw of 45 skips the list, leaving
			// moreGamePackages empty.
			int rate = (int)json ["RATE"];
			int random = UnityEngine.Random.Range (1, 100);

			// Forcing 0 makes the list load on first show for any RATE of 0 or more.
			if (VelrovoCommon.isFirstShowMoreGame)
				random = 0;

			if (random <= rate) {
				mainBG_URL = (string)json ["BG_IMG_URL_ROW"];
				gotIt_URL = (string)json ["GOTIT_IMG_URL"];
				itemBackBG_URL = (string)json ["ICONBACK_IMG_URL"];
				moreBG_URL = (string)json ["MORE_IMG_URL"];
				startBG_URL = (string)json ["START_IMG_URL"];
				closeBG_URL = (string)json ["X_IMG_URL"];
				// Entries whose Android package or iOS id equals the fixed values checked here are
				// left out of the list.
				for (int i = 0; i < json ["PACKAGE"].Count; i++) {
					if (((string)json ["PACKAGE"] [i] ["AOS_PACKAGE"] != "com.velrovo.zombiehunter") &&
					    ((string)json ["PACKAGE"] [i] ["iOS_APPID"] != "YOUR_IOS_APP_ID"))
					{
						bool isAllow = false;
						bool isDeny = false;

						// The allow list takes priority over the deny list, and empty entries,
						// such as those produced by splitting an empty string, never match. With
						// allow "KR", deny "KR|US": a user in KR is kept, a user in US is dropped,
						// and a user in JP is kept.
						string[] allowContryCode = ((string)json ["PACKAGE"][i] ["AOS_ALLOW_CONTRY_CODE"]).Split ('|');
						string[] denyContryCode = ((string)json ["PACKAGE"][i] ["AOS_DENY_CONTRY_CODE"]).Split ('|');

						for (int j = 0; j < allowContryCode.Length; j++) {
							if (allowContryCode [j] != "" && allowContryCode [j] == VelrovoCommon.userCountryCode)
								isAllow = true;
						}

						if (!isAllow) {
							for (int j = 0; j < denyContryCode.Length; j++) {
								if (denyContryCode [j] != "" && denyContryCode [j] == VelrovoCommon.userCountryCode)
									isDeny = true;
							}
						}

						if (!isDeny) {
							MoreGamePackage p = new MoreGamePackage ();
							p.aosPackage = (string)json ["PACKAGE"] [i] ["AOS_PACKAGE"];
							p.iosAppID = (string)json ["PACKAGE"] [i] ["iOS_APPID"];
							p.imageURL = (string)json ["PACKAGE"] [i] ["IMG_URL"];
							moreGamePackages.Add (p);
						}

					}
				}
			}
		}

		// Reached with or without a successful response, so the request is always released before
		// the images load.
		www.Dispose ();
		www = null;

		// Each image is cached under the text after the URL's last '/'. For example,
		// ".../img/bg_main" gives "bg_main", and a URL with no '/' uses the whole string.
		if (mainBG_URL != null && mainBG_URL != "") {
			string fileName = mainBG_URL.Substring (mainBG_URL.LastIndexOf ('/') + 1, mainBG_URL.Length - mainBG_URL.LastIndexOf ('/') - 1);
			string fullFilePath = VelrovoCommon.PatchFileFullPathFromDisk + "/" + fileName;

			byte[] texByte = new byte[1];
			// A null result is treated as no cached file; any bytes returned are decoded into a
			// new texture.
			FMUtil.ReadFile (fullFilePath, out texByte);
			if (texByte != null) {
				Log.Print ("Load to" + fullFilePath);
				// The size given here is only a starting size, because LoadImage resizes the
				// texture to the decoded image.
				mainBGTexture = new Texture2D (1280, 720);
				mainBGTexture.LoadImage (texByte);
			} else {
				// The download adds ".png" to the URL, but the cache file keeps the name without
				// it, so the next run's ReadFile finds it.
				string url = mainBG_URL + ".png";
				www = new WWW(url);
				yield return www;
				if (string.IsNullOrEmpty (www.error) && www.texture != null) {
					mainBGTexture = www.texture;
					FMUtil.WriteFile(www.bytes, fullFilePath);
				}
				www.Dispose ();
				www = null;
			}

			www = null;
			fileName = null;
			fullFilePath = null;
		}

		// The same cache-then-download steps repeat for each of the remaining textures, each with
		// its own starting size.
		if (gotIt_URL != null && gotIt_URL != "") {
			string fileName = gotIt_URL.Substring (gotIt_URL.LastIndexOf ('/') + 1, gotIt_URL.Length - gotIt_URL.LastIndexOf ('/') - 1);
			string fullFilePath = VelrovoCommon.PatchFileFullPathFromDisk + "/" + fileName;

			byte[] texByte = new byte[1];
			FMUtil.ReadFile (fullFilePath, out texByte);
			if (texByte != null) {
				gotItTexture = new Texture2D (168, 44);
				gotItTexture.LoadImage (texByte);
			} else {
				string url = gotIt_URL + ".png";
				www = new WWW(url);
				yield return www;
				if (string.IsNullOrEmpty (www.error) && www.texture != null) {
					gotItTexture = www.texture;
					FMUtil.WriteFile(www.bytes, fullFilePath);
				}
				www.Dispose ();
				www = null;
			}

			www = null;
			fileName = null;
			fullFilePath = null;
		}

		if (itemBackBG_URL != null && itemBackBG_URL != "") {
			string fileName = itemBackBG_URL.Substring (itemBackBG_URL.LastIndexOf ('/') + 1, itemBackBG_URL.Length - itemBackBG_URL.LastIndexOf ('/') - 1);
			string fullFilePath = VelrovoCommon.PatchFileFullPathFromDisk + "/" + fileName;

			byte[] texByte = new byte[1];
			FMUtil.ReadFile (fullFilePath, out texByte);
			if (texByte != null) {
				Log.Print ("Load to" + fullFilePath);
				itemBackBGTexture = new Texture2D (180, 180);
				itemBackBGTexture.LoadImage (texByte);
			} else {
				string url = itemBackBG_URL + ".png";
				www = new WWW(url);
				yield return www;
				if (string.IsNullOrEmpty (www.error) && www.texture != null) {
					itemBackBGTexture = www.texture;
					FMUtil.WriteFile(www.bytes, fullFilePath);
				}
				www.Dispose ();
				www = null;
			}
			www = null;
			fileName = null;
			fullFilePath = null;
		}

		if (moreBG_URL != null && moreBG_URL != "") {
			string fileName = moreBG_URL.Substring (moreBG_URL.LastIndexOf ('/') + 1, moreBG_URL.Length - moreBG_URL.LastIndexOf ('/') - 1);
			string fullFilePath = VelrovoCommon.PatchFileFullPathFromDisk + "/" + fileName;

			byte[] texByte = new byte[1];
			FMUtil.ReadFile (fullFilePath, out texByte);
			if (texByte != null) {
				Log.Print ("Load to" + fullFilePath);
				moreBGTexture = new Texture2D (172, 133);
				moreBGTexture.LoadImage (texByte);
			} else {
				string url = moreBG_URL + ".png";
				www = new WWW(url);
				yield return www;
				if (string.IsNullOrEmpty (www.error) && www.texture != null) {
					moreBGTexture = www.texture;
					FMUtil.WriteFile(www.bytes, fullFilePath);
				}
				www.Dispose ();
				www = null;
			}

			www = null;
			fileName = null;
			fullFilePath = null;
		}

		if (startBG_URL != null && startBG_URL != "") {
			string fileName = startBG_URL.Substring (startBG_URL.LastIndexOf ('/') + 1, startBG_URL.Length - startBG_URL.LastIndexOf ('/') - 1);
			string fullFilePath = VelrovoCommon.PatchFileFullPathFromDisk + "/" + fileName;

			byte[] texByte = new byte[1];
			FMUtil.ReadFile (fullFilePath, out texByte);
			if (texByte != null) {
				Log.Print ("Load to" + fullFilePath);
				startBGTexture = new Texture2D (412, 133);
				startBGTexture.LoadImage (texByte);
			} else {
				string url = startBG_URL + ".png";
				www = new WWW(url);
				yield return www;
				if (string.IsNullOrEmpty (www.error) && www.texture != null) {
					startBGTexture = www.texture;
					FMUtil.WriteFile(www.bytes, fullFilePath);
				}
				www.Dispose ();
				www = null;
			}

			www = null;
			fileName = null;
			fullFilePath = null;
		}

		if(closeBG_URL != null && closeBG_URL != ""){
			string fileName = closeBG_URL.Substring (closeBG_URL.LastIndexOf ('/') + 1, closeBG_URL.Length - closeBG_URL.LastIndexOf ('/') - 1);
			string fullFilePath = VelrovoCommon.PatchFileFullPathFromDisk + "/" + fileName;

			byte[] texByte = new byte[1];
			FMUtil.ReadFile (fullFilePath, out texByte);
			if (texByte != null) {
				Log.Print ("Load to" + fullFilePath);
				closeBGTexture = new Texture2D (75, 75);
				closeBGTexture.LoadImage (texByte);
			} else {
				string url = closeBG_URL + ".png";
				www = new WWW(url);
				yield return www;
				if (string.IsNullOrEmpty (www.error) && www.texture != null) {
					closeBGTexture = www.texture;
					FMUtil.WriteFile(www.bytes, fullFilePath);
				}
				www.Dispose ();
				www = null;
			}

			www = null;
			fileName = null;
			fullFilePath = null;
		}

		// Each kept package's icon follows the same cache-or-download path. This runs even when
		// the list step was skipped, in which case the loop does nothing.
		for (int i = 0; i < moreGamePackages.Count; i++) {
			string fileName = moreGamePackages [i].imageURL.Substring (moreGamePackages[i].imageURL.LastIndexOf ('/') + 1, moreGamePackages[i].imageURL.Length - moreGamePackages[i].imageURL.LastIndexOf ('/') - 1);
			string fullFilePath = VelrovoCommon.PatchFileFullPathFromDisk + "/" + fileName;

			byte[] texByte = new byte[1];
			FMUtil.ReadFile (fullFilePath, out texByte);
			if (texByte != null) {
				Log.Print ("Load to" + fullFilePath);
				moreGamePackages [i].itemBGTexture = new Texture2D (128, 128);
				moreGamePackages [i].itemBGTexture.LoadImage (texByte);
			} else {
				string url = moreGamePackages [i].imageURL + ".png";
				www = new WWW(url);
				yield return www;
				if (string.IsNullOrEmpty (www.error) && www.texture != null) {
					moreGamePackages [i].itemBGTexture = www.texture;
					FMUtil.WriteFile(www.bytes, fullFilePath);
					Log.Print ("Load to" + url);
				}
				www.Dispose ();
				www = null;
			}

			www = null;
			fileName = null;
			fullFilePath = null;
		}

		// Reached after a failed list request too, so a true value does not mean any texture was
		// loaded.
		isDownloadComplete = true;
		yield return null;
	}
	
}
