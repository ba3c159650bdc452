// The start: what the engine does in Unity and no more. It registers the scenes by the names the code
// loads, with the root objects the scripts find, loads the menu scene, runs frames and reads typed lines.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	// frames run after the start and after each typed line that changes something
	public const int START_FRAMES = 600;

	public static void Main(string[] args)
	{
		Application.persistentDataPath = args.Length > 0 ? args[0]
			: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "offline-shooter");
		Directory.CreateDirectory(Application.persistentDataPath);
		Start();
		Console.WriteLine("commands: call <Component|path> <method> [args...] | press <path> | toggle <path> on|off | slide <path> <value>"
			+ " | focus on|off | pause on|off | back | frames <n> | show | quit");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && Command(line, Console.Out)) {
		}
		if (Engine.QuitRequested) Engine.ApplicationQuit();	// the game asked to quit (Application.Quit): the engine sends OnApplicationQuit first
	}

	public static void Start()
	{
		SetUpScenes();
		SceneManager.LoadScene("Menu");
		Engine.Frames(START_FRAMES);
	}

	// the script each prefab carries (prefabs are engine assets, not written here); the main menu, the title
	// page and the carried-weapons window are set up below with their named parts
	static readonly (string, Type)[] PREFAB_SCRIPTS = {
		("Logo", typeof(LogoMgr)), ("TopMenu", typeof(TopMenuMgr)), ("Effect/MUZZLE_FLASH_PISTOL", typeof(MuzzleFlash)),
		("TutorialPage", typeof(TutorialPageMgr)), ("ProgressBar", typeof(ProgressBarMgr)),
		("DarkBackground", typeof(DarkBackground)), ("Velrovo/GDPRManager", typeof(GDPRManager)), ("Velrovo/TermsManager", typeof(TermsManager)),
		("Velrovo/MoreGamePageManager", typeof(MoreGamePageManager)), ("Velrovo/MoreGameIcon", typeof(MoreGameIcon)),
		("Item/ItemPage", typeof(ItemMgr)), ("Stage/StagePage", typeof(StageMgr)), ("Stage/StageRewardWindow", typeof(StageRewardWindowMgr)),
		("Character/CharacterPage", typeof(CharacterMgr)), ("Weapon/WeaponPage", typeof(WeaponMgr)), ("Weapon/WeaponUpgradeWindow", typeof(WeaponUpgradeWindow)),
		("Weapon/WeaponEventWindow", typeof(WeaponEventWindowMgr)),
		("Weapon/LevelUpCompleteBar", typeof(MissionCompleteBar)), ("Weapon/RepairCompleteBar", typeof(MissionCompleteBar)),
		("Mission/MissionCompleteBar", typeof(MissionCompleteBar)), ("Mission/MissionWindow", typeof(MissionWindowMgr)), ("Mail/MailWindow", typeof(MailWindowMgr)),
		("Card/CardPage", typeof(CardPageMgr)), ("Card/SellCardWindow", typeof(SellCardWindowMgr)), ("Card/CardRewardWindow", typeof(CardRewardWindowMgr)),
		("Card/PresentCard", typeof(PresentCardMgr)), ("Card/Board/CardBook/Card1Window", typeof(Card1WindowMgr)), ("Card/Board/CardBook/Card2Window", typeof(Card2WindowMgr)),
		("Lottery/LotteryWindow", typeof(LotteryWindowMgr)), ("Lottery/LotteryEventWindow", typeof(LotteryEventMgr)), ("Lottery/CardLevelUpEvent", typeof(CardLevelUpEventMgr)),
		("Shop/ShopWindow", typeof(ShopWindowMgr)), ("Shop/SpecialWindow", typeof(SpecialWindowMgr)),
		("Window/OptionWindow", typeof(OptionWindowMgr)), ("Window/GameOptionWindow", typeof(OptionWindowMgr)), ("Window/LanguageWindow", typeof(LanguageWindowMgr)),
		("Window/BonusWindow", typeof(BonusWindowMgr)), ("Window/BossWindow", typeof(BossWindowMgr)), ("Window/DailyWindow", typeof(DailyWindowMgr)),
		("Window/LevelUpWindow", typeof(LevelUpWindowMgr)), ("Window/RewardWindow", typeof(RewardWindowMgr)), ("Window/RewardListWindow", typeof(RewardListWindowMgr)),
		("Window/YesNoWindow", typeof(YesNoWindowMgr)), ("Window/YesNoCloseWindow", typeof(YesNoWindowMgr)), ("Window/ConfirmWindow", typeof(ConfirmWindowMgr)),
		("Window/TimerWindow", typeof(TimerWindowMgr)), ("RankingWindow", typeof(RankingWindowMgr)), ("RankingRewardWindow", typeof(RankingRewardWindowMgr)),
	};

	public static void SetUpScenes()
	{
		foreach ((string path, Type script) in PREFAB_SCRIPTS)
			Resources.AddPrefab("Prefabs/" + path, go => go.AddComponent(script));
		// the main menu's character board is the object WeaponMgr finds by name
		Resources.AddPrefab("Prefabs/MainMenu/MainMenu", go => go.AddComponent<MainMenuMgr>().transform.Find("Character").name = "MainMenuCharacter");
		// the title page's copyright line, which TitlePageMgr.Start finds by name and hides (each title shown has its own)
		Resources.AddPrefab("Prefabs/TitlePage", go => go.AddComponent<TitlePageMgr>().transform.Find("CopyRight"));
		// the carried-weapons window's buttons, which WeaponHaveListMgr.Start looks up under its "MainFrame"
		Resources.AddPrefab("Prefabs/Weapon/WeaponHaveList", go => {
			Transform frame = go.AddComponent<WeaponHaveListMgr>().transform.Find("MainFrame");
			foreach (string button in new[] { "GameStartButton", "CancelButton" }) go.transform.Find(button).SetParent(frame);
		});
		Engine.PlaceholderScript = AddNamedChildren;
		Engine.FindMissing = FoundPart;
		SceneManager.AddScene("Menu", delegate {
			GameObject canvas = new GameObject("Canvas");
			canvas.AddComponent<CanvasScaler>();
			GameObject main = new GameObject("MainHandler");
			main.transform.SetParent(canvas.transform);
			main.AddComponent<MainHandlerMgr>();
			main.AddComponent<WeaponTimerHandler>();
			new GameObject("PopupWindowHandler").AddComponent<PopupWindowHandler>().transform.SetParent(canvas.transform);
			SetPrefabLists(new GameObject("PrefabManager").AddComponent<PrefabManager>());
			GameObject sound = new GameObject("MenuSound");
			sound.AddComponent<AudioSource>();
			new GameObject("MENU_BGM").AddComponent<AudioSource>().transform.SetParent(sound.transform);
			SetField(sound.AddComponent<MenuSound>(), "mAudioClip", Enumerable.Range(0, (int)MenuSound.SOUND.LAST)
				.Select(i => Resources.Load("Sounds/" + (MenuSound.SOUND)i, typeof(AudioClip)) as AudioClip).ToArray());
			new GameObject("MissionCompleteBarManager").AddComponent<MissionCompleteBarManager>();
			new GameObject("ToastHandler").transform.SetParent(canvas.transform);
		});
		SceneManager.AddScene("Load", delegate { new GameObject("Load").AddComponent<LoadMgr>(); });
		SceneManager.AddScene(LoadMgr.GAME_SCENE_NAME, delegate {
			SetPrefabLists(new GameObject("PrefabManager").AddComponent<PrefabManager>());
			// the scene's parts are not written: GameObject.Find of their names gives placeholders
			SetField(GameObject.Find("SoundManager").AddComponent<SoundManager>(), "mAudioClip", Enumerable.Range(0, (int)SoundManager.SOUND.LAST)
				.Select(i => Resources.Load("Sounds/" + (SoundManager.SOUND)i, typeof(AudioClip)) as AudioClip).ToArray());
			new GameObject("MaterialManager").AddComponent<MaterialManager>().mMaterialList = Enumerable.Range(0, (int)MaterialManager.MATERIAL.LAST)
				.Select(i => Resources.Load("Materials/" + (MaterialManager.MATERIAL)i, typeof(Material)) as Material).ToArray();
			GameProcess game = GameObject.Find("GameProcess").AddComponent<GameProcess>();
			// the windows are shown by the code, hidden at the start
			foreach (string window in new[] { "mTutorial", "mGameOver", "mGameResult", "mGameMenu" })
				((Component)GetField(game, window)).gameObject.SetActive(false);
			foreach (string window in new[] { "GameResult", "GameResult_Simple" })	// the result windows Init takes from the canvas
				((GameObject)GetField(game, "mCanvas")).transform.Find(window).gameObject.SetActive(false);
		});
		for (int i = 1; i <= 3; i++) {
			string stage = "Stage" + i;
			SceneManager.AddScene(stage, delegate {
				new GameObject("PlayerPoint").transform.SetParent(new GameObject(stage).transform);
				GameObject camera = new GameObject("Main Camera");
				camera.tag = "MainCamera";
				camera.AddComponent<Camera>();
				camera.AddComponent<MainCamera>();
				// the bullet-time shot effect under the camera, shown by the code
				GameObject shot = new GameObject("BulletTimeShot");
				shot.AddComponent<Animator>();
				shot.AddComponent<BulletTimeShot>().transform.SetParent(camera.transform);
				shot.SetActive(false);
			});
		}
	}

	static object GetField(object target, string name)
	{
		return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}

	static void SetField(object target, string name, object value)
	{
		target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	// a script on a placeholder prefab finds the prefab's parts by name (GetTransformInChildren(obj, "Name")):
	// the placeholder gets a blank child for each name its class looks up, and so do the parts and prefabs
	// it holds in its own fields (it may look the names up under those or under a copy of one)
	static void AddNamedChildren(MonoBehaviour script)
	{
		foreach (string name in NamesLookedUp(script.GetType()))
			script.transform.Find(name);
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			if (field.FieldType == typeof(GameObject) && field.GetValue(script) is GameObject part && part.transform.parent == script.transform) {
				foreach (string name in NamesLookedUp(script.GetType())) part.transform.Find(name);
				part.transform.SetAsLastSibling();	// a search by name from the script's own object finds its own parts first
			}
		foreach ((Type owner, string child, Type part, bool prefab) in CHILD_SCRIPTS)
			if (owner == script.GetType()) {
				GameObject go = script.transform.Find(child).gameObject;
				go.SetActive(!prefab);	// a prefab is not in the scene: only its copies run
				go.AddComponent(part);
			}
		foreach ((Type owner, string part, string label) in NESTED)
			if (owner == script.GetType()) script.transform.Find(label).SetParent(script.transform.Find(part), false);
		// the values the prefabs held: a stage cell is a button; each top bar's "+" opens its own shop tab (diamonds 1, coins 2);
		// the option window's control slider runs 0..4 in whole steps around the code's default 2; the daily calendar is as wide as its 7 days
		if (script is AssetBarMgr bar) SetField(bar, "shop_type", bar.name == "DiamondBar" ? 1 : 2);
		if (script is OptionWindowMgr option) {
			Slider control = (Slider)GetField(option, "ControlSlider");
			control.maxValue = 4;
			control.wholeNumbers = true;
		}
		if (script is WeaponDataMgr) script.transform.Find("Unlock").gameObject.AddComponent<Text>();	// its heading, before the condition under it
		if (script is StageCellMgr) script.gameObject.AddComponent<Button>().gameObject.AddComponent<StageCellButton>();
		if (script is DailyScrollViewMgr days) ((RectTransform)days.transform).sizeDelta = new Vector2(7 * 200, 280);
		// the stage page's, mail's, missions' and card lists' views hold all their rows (a user scrolls to each): each row is built
		if (script is StageTableViewController || script is MailScrollViewMgr || script is MissionScrollViewMgr
			|| script is CardDeckScrollViewMgr || script is CardBookScrollViewMgr)
			((RectTransform)script.transform).sizeDelta = new Vector2(100000, 100000);
		// a mission or mail row is as big as its own rect (the prefab's CELL_WIDTH/HEIGHT), where the list places it
		if (script is MissionCellMgr || script is MailCellMgr) {
			Vector2 size = ((RectTransform)script.transform).sizeDelta;
			SetField(script, "CELL_WIDTH", size.x);
			SetField(script, "CELL_HEIGHT", size.y);
		}
	}

	// the stage cell prefab's button, wired to its own cell's onCellClick (a copy's events keep no listeners from the prefab)
	class StageCellButton : MonoBehaviour
	{
		void Awake()
		{
			GetComponent<Button>().onClick.AddListener(GetComponent<StageCellMgr>().onCellClick);
		}
	}

	// the script a prefab's part or a prefab in a script's field carries where no code line adds it: the card
	// book board (a prefab instantiated, never asked for its script), the deck board's scroll view (a part
	// that reaches back to the board through transform.parent), the daily window's calendar, the main
	// menu's left buttons (the menu asks for their script only once its Awake has hidden them) and its bonus
	// button (its games-to-bonus count)
	static readonly (Type, string, Type, bool)[] CHILD_SCRIPTS = {
		(typeof(CardPageMgr), "CardBookPrefab", typeof(CardBookMgr), true), (typeof(CardDeckMgr), "CardDeckScrollView", typeof(CardDeckScrollViewMgr), false),
		(typeof(DailyWindowMgr), "Window/DailyScrollView", typeof(DailyScrollViewMgr), false),
		(typeof(MainMenuMgr), "LeftButtons", typeof(LeftButtonMgr), false), (typeof(MainMenuMgr), "BonusButton", typeof(BonusButtonMgr), false),
	};

	// a label or part that sits inside another part of the prefab: the code shows or hides it with that part, or
	// reaches it through it (the mission and mail windows reach their list's receive-all button through "Board")
	static readonly (Type, string, string)[] NESTED = {
		(typeof(WeaponButtonMgr), "LevelUpButton", "LevelUpPriceLabel"), (typeof(WeaponButtonMgr), "LevelUpButton", "MaxLevelLabel"),
		(typeof(WeaponButtonMgr), "LevelUpTime", "LevelUpTimeLabel"), (typeof(WeaponButtonMgr), "UnLockButton", "UnLockPriceLabel"),
		(typeof(WeaponButtonMgr), "BuyButton", "BuyPriceLabel"), (typeof(WeaponButtonMgr), "EquipOrder", "OrderNumberLabel"),
		(typeof(WeaponButtonMgr), "RepairButton", "RepairText"), (typeof(WeaponButtonMgr), "RepairButton", "RepairPercentLabel"),
		(typeof(WeaponButtonMgr), "RepairButton", "RepairPriceLabel"), (typeof(WeaponButtonMgr), "RepairTimer", "RepairTimeLabel"),
		(typeof(WeaponDataMgr), "Unlock", "UnlockConditionLabel"),
		(typeof(OptionWindowMgr), "CustomButton", "CustomButtonLabel"), (typeof(OptionWindowMgr), "VelrovoDoorButton", "VelrovoDoorButtonLabel"),
		(typeof(MissionWindowMgr), "Board", "MissionScrollView"), (typeof(MailWindowMgr), "Board", "ScrollView"),
	};

	static readonly System.Collections.Generic.Dictionary<(Type, string), string[]> sNames = new System.Collections.Generic.Dictionary<(Type, string), string[]>();

	// the string constants passed straight to a static call of that name (GetTransformInChildren, or
	// GameObject.Find) in the class's methods
	static string[] NamesLookedUp(Type type, string call = "GetTransformInChildren")
	{
		string[] names;
		if (sNames.TryGetValue((type, call), out names)) return names;
		BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		var found = new System.Collections.Generic.List<string>();
		for (Type c = type; c.Assembly == type.Assembly; c = c.BaseType)
		foreach (Type t in c.GetNestedTypes(BindingFlags.NonPublic).Append(c))
		foreach (MethodBase method in t.GetMethods(all).Cast<MethodBase>().Concat(t.GetConstructors(all))) {
			byte[] il = method.GetMethodBody()?.GetILAsByteArray() ?? new byte[0];
			for (int i = 0; i + 10 <= il.Length; i++) {
				if (il[i] != 0x72 || il[i + 5] != 0x28) continue;	// ldstr "name"; call
				try {
					if (t.Module.ResolveMethod(BitConverter.ToInt32(il, i + 6)).Name == call)
						found.Add(t.Module.ResolveString(BitConverter.ToInt32(il, i + 1)));
				} catch (ArgumentException) {
				}
			}
		}
		return sNames[(type, call)] = found.Distinct().ToArray();
	}

	// a part the game finds by name (GameObject.Find) that no object holds belongs to the newest live window
	// whose class finds that name: it is made there and goes with it; the option window's GDPR button
	// carries the handler the prefab wired to it
	static GameObject FoundPart(string name)
	{
		MonoBehaviour window = Engine.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<MonoBehaviour>())
			.LastOrDefault(c => c.GetType().Assembly == typeof(MainHandlerMgr).Assembly && NamesLookedUp(c.GetType(), "Find").Contains(name));
		GameObject part = window?.transform.Find(name)?.gameObject;
		if (window is OptionWindowMgr option && name == "GDPRButton") part.AddComponent<Button>().onClick.AddListener(option.OnGDPRButtonClick);
		return part;
	}

	// the stat ranges the player and enemy prefabs held (Min at level 1, Max at mStat_MaxLevel, the level cap 99):
	// plain ones that keep a match playable
	static readonly (string, object)[] PLAYER_STATS = {
		("mStat_AttackMin", 10f), ("mStat_AttackMax", 100f), ("mStat_HpMin", 100f), ("mStat_HpMax", 1000f), ("mStat_MaxLevel", 99) };
	static readonly (string, object)[] ENEMY_STATS = {
		("mStat_AttackMin", 5f), ("mStat_AttackMax", 50f), ("mStat_HpMin", 50f), ("mStat_HpMax", 500f), ("mStat_ExpMin", 200f), ("mStat_ExpMax", 2000f),
		("mStat_ScoreMin", 10f), ("mStat_ScoreMax", 100f), ("mStat_MoveSpeedMin", 1f), ("mStat_MoveSpeedMax", 3f),
		("mStat_AttackCooldownMin", 60f), ("mStat_AttackCooldownMax", 30f), ("mStat_MaxLevel", 99f) };

	// the weapon prefabs' stat ranges, by weapon type (WeaponData.WEAPON_TYPE order), Min and Max of each stat
	// (cooldown and reload in frames) up to the weapon page's level 9: plain ones that keep a match playable
	static readonly string[] WEAPON_STAT_NAMES = { "Attack", "Cooldown", "Magazine", "Reload", "Bullet", "Critical", "Pierce", "Accuracy", "Multishot" };
	static readonly float[][] WEAPON_STATS = {
		new float[] { 20, 60, 12, 12, 8, 16, 60, 40, 40, 120, 5, 15, 0, 10, 80, 95, 1, 1 },	// pistol
		new float[] { 15, 45, 5, 5, 30, 50, 80, 50, 120, 300, 5, 15, 0, 10, 70, 85, 1, 1 },	// submachine gun
		new float[] { 25, 75, 7, 7, 30, 45, 90, 60, 120, 270, 5, 15, 10, 30, 75, 90, 1, 1 },	// assault rifle
		new float[] { 15, 45, 30, 30, 5, 8, 30, 20, 30, 60, 5, 15, 0, 10, 60, 75, 6, 6 },	// shotgun
		new float[] { 300, 900, 60, 60, 1, 1, 120, 80, 5, 13, 0, 0, 0, 0, 100, 100, 1, 1 },	// bazooka
		new float[] { 20, 60, 3, 3, 100, 200, 180, 120, 300, 600, 5, 15, 10, 30, 60, 75, 1, 1 },	// minigun
	};

	static Component SetFields(Component target, (string, object)[] values)
	{
		foreach ((string name, object value) in values) SetField(target, name, value);
		return target;
	}

	// PrefabManager's prefab lists were set in the scene: one blank placeholder per enum value
	static void SetPrefabLists(PrefabManager manager)
	{
		foreach (FieldInfo field in typeof(PrefabManager).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.Name.EndsWith("PrefabList"))) {
			string kind = field.Name.Substring(1, field.Name.IndexOf("Prefab") - 1);
			Type list = typeof(PrefabManager).GetNestedType(kind == "WeaponIcon" ? "WEAPON_ICON" : kind.ToUpper());
			int count = Enum.GetValues(list).Cast<int>().Max() + 1;
			GameObject[] prefabs = Enumerable.Range(0, count).Select(i => Resources.Load("Prefabs/" + kind + "/" + Enum.GetName(list, i)) as GameObject).ToArray();
			if (kind == "Player") foreach (GameObject go in prefabs) SetFields(go.GetComponent<Player>(), PLAYER_STATS).tag = "Player";
			if (kind == "Enemy") for (int i = 0; i < count; i++) SetField(SetFields(prefabs[i].GetComponent<Enemy>(), ENEMY_STATS), "mEnemyIdx", (PrefabManager.ENEMY)i);
			if (kind == "Weapon") for (int i = 0; i < (int)PrefabManager.WEAPON.LAST; i++) {
				prefabs[i].transform.Find("FireSpot");	// Player looks it up under its weapon
				Weapon weapon = prefabs[i].GetComponent<Weapon>();
				float[] stats = WEAPON_STATS[(int)WeaponData.GetWeaponType((PrefabManager.WEAPON)i)];
				for (int s = 0; s < WEAPON_STAT_NAMES.Length; s++) {
					SetField(weapon, "mStat_" + WEAPON_STAT_NAMES[s] + "Min", stats[2 * s]);
					SetField(weapon, "mStat_" + WEAPON_STAT_NAMES[s] + "Max", stats[2 * s + 1]);
				}
				SetField(weapon, "mStat_MaxLevel", WeaponDefine.MAX_LEVEL);
				SetField(weapon, "mWeaponIdx", (PrefabManager.WEAPON)i);
			}
			if (kind == "UI") prefabs[(int)PrefabManager.UI.HP_BAR].transform.Find("Gauge");	// Enemy looks it up under its HP bar
			SetField(manager, field.Name, prefabs);
		}
	}

	// one typed line; false on quit
	public static bool Command(string line, TextWriter output)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		try {
			switch (words[0]) {
			case "quit":
				Engine.ApplicationQuit();
				return false;
			case "frames":
				Engine.Frames(int.Parse(words[1]));
				break;
			// a tap on a control fires the listeners the code added to it
			case "press":
				((Button)At(words[1], typeof(Button))).onClick.Invoke();
				Engine.Frame();
				break;
			case "toggle":
				((Toggle)At(words[1], typeof(Toggle))).isOn = words[2] == "on";
				Engine.Frame();
				break;
			case "slide":
				((Slider)At(words[1], typeof(Slider))).value = float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture);
				Engine.Frame();
				break;
			case "focus":
				Engine.ApplicationFocus(words[1] == "on");
				Engine.Frame();
				break;
			case "pause":
				Engine.ApplicationPause(words[1] == "on");
				Engine.Frame();
				break;
			// the back key is down for one frame
			case "back":
				Input.KeyDown = KeyCode.Escape;
				Engine.Frame();
				Input.KeyDown = KeyCode.None;
				break;
			case "show":
				Show(output);
				break;
			case "call":
				object ret = Call(words[1], words[2], words.Skip(3).ToArray());
				if (ret != null) output.WriteLine(ret);
				Engine.Frame();
				break;
			default:
				output.WriteLine("unknown command: " + words[0]);
				break;
			}
		} catch (Exception e) {
			output.WriteLine((e.InnerException ?? e).GetType().Name + ": " + (e.InnerException ?? e).Message);
		}
		return true;
	}

	// calls a public method of the live component, the newest where several stand, or of the object at a
	// path as show prints it, as a button would; a store's answer or a purchase is not a tap (nor the membership
	// window's buy button, which hands itself the store's success)
	public static object Call(string component, string method, params string[] args)
	{
		Type type = typeof(MainHandlerMgr).Assembly.GetType(component);
		Component target = type == null ? At(component, typeof(MonoBehaviour), method) : Engine.Objects.Where(go => go.activeInHierarchy)
			.SelectMany(go => go.GetComponents<Component>()).LastOrDefault(c => type.IsInstanceOfType(c)) ?? throw new ArgumentException("no live " + component);
		MethodInfo info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public)
			.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length) ?? throw new ArgumentException("no method " + method);
		if ((target is ShopCellListener && method == "onBuyItem") || (target is SpecialWindowMgr && method == "onBuyButtonClick") || info.GetParameters().Any(p => p.ParameterType == typeof(InApp.RESULT)))
			throw new ArgumentException(method + " is not a tap: the store answers it, or a listed shop row");
		ParameterInfo[] parameters = info.GetParameters();
		object[] values = new object[args.Length];
		for (int i = 0; i < args.Length; i++) {
			Type p = parameters[i].ParameterType;
			values[i] = p.IsEnum ? Enum.Parse(p, args[i]) : typeof(Component).IsAssignableFrom(p) ? At(args[i], p)
				: Convert.ChangeType(args[i], p, System.Globalization.CultureInfo.InvariantCulture);
		}
		return info.Invoke(target, values);
	}

	// the live component of that type on the object at a path as show prints it (with the method, where one is named)
	static Component At(string path, Type type, string method = null)
	{
		return Engine.Objects.Where(go => go.activeInHierarchy && PathOf(go.transform) == path).SelectMany(go => go.GetComponents<Component>())
			.FirstOrDefault(c => type.IsInstanceOfType(c) && (method == null || c.GetType().GetMethods().Any(m => m.Name == method)))
			?? throw new ArgumentException("no " + (method ?? type.Name) + " at " + path);
	}

	// the names from the root, the second of siblings alike named "name#2"
	static string PathOf(Transform t)
	{
		var siblings = t.parent != null ? t.parent.Cast<Transform>() : Engine.Objects.Select(go => go.transform).Where(r => r.parent == null);
		int alike = siblings.TakeWhile(s => s != t).Count(s => s.name == t.name);
		string name = alike > 0 ? t.name + "#" + (alike + 1) : t.name;
		return t.parent != null ? PathOf(t.parent) + "/" + name : name;
	}

	// the active objects that carry the game's scripts, a control or a text
	public static void Show(TextWriter output)
	{
		foreach (GameObject go in Engine.Objects.Where(go => go.activeInHierarchy)) {
			string scripts = string.Join(", ", go.GetComponents<MonoBehaviour>().Where(c => c.GetType().Assembly == typeof(MainHandlerMgr).Assembly || c is Selectable)
				.Select(c => c is Toggle toggle ? (toggle.isOn ? "Toggle on" : "Toggle off") : c is Slider slider ? "Slider " + slider.value : c.GetType().Name));
			string texts = string.Join(" | ", go.GetComponents<Text>().Select(t => t.text).Where(t => !string.IsNullOrEmpty(t)));
			if (scripts.Length + texts.Length == 0) continue;
			output.WriteLine(PathOf(go.transform) + (scripts.Length > 0 ? " [" + scripts + "]" : "") + (texts.Length > 0 ? " \"" + texts + "\"" : ""));
		}
	}
}
