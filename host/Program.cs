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
		Console.WriteLine("commands: call <Component> <method> [args...] | frames <n> | show | quit");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && Command(line, Console.Out)) {
		}
	}

	public static void Start()
	{
		SetUpScenes();
		SceneManager.LoadScene("Menu");
		Engine.Frames(START_FRAMES);
	}

	// the script each prefab carries (prefabs are engine assets, not written here)
	static readonly (string, Type)[] PREFAB_SCRIPTS = {
		("Logo", typeof(LogoMgr)), ("TitlePage", typeof(TitlePageMgr)), ("TopMenu", typeof(TopMenuMgr)),
		("MainMenu/MainMenu", typeof(MainMenuMgr)), ("TutorialPage", typeof(TutorialPageMgr)), ("ProgressBar", typeof(ProgressBarMgr)),
		("DarkBackground", typeof(DarkBackground)), ("Velrovo/GDPRManager", typeof(GDPRManager)), ("Velrovo/TermsManager", typeof(TermsManager)),
		("Velrovo/MoreGamePageManager", typeof(MoreGamePageManager)), ("Velrovo/MoreGameIcon", typeof(MoreGameIcon)),
		("Item/ItemPage", typeof(ItemMgr)), ("Stage/StagePage", typeof(StageMgr)), ("Stage/StageRewardWindow", typeof(StageRewardWindowMgr)),
		("Character/CharacterPage", typeof(CharacterMgr)), ("Weapon/WeaponPage", typeof(WeaponMgr)), ("Weapon/WeaponUpgradeWindow", typeof(WeaponUpgradeWindow)),
		("Weapon/WeaponEventWindow", typeof(WeaponEventWindowMgr)), ("Weapon/WeaponHaveList", typeof(WeaponHaveListMgr)),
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
		Engine.PlaceholderScript = AddNamedChildren;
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
	}

	static void SetField(object target, string name, object value)
	{
		target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	// a script on a placeholder prefab finds the prefab's parts by name (GetTransformInChildren(obj, "Name")):
	// the placeholder gets a blank child for each name its class looks up
	static void AddNamedChildren(MonoBehaviour script)
	{
		foreach (string name in NamesLookedUp(script.GetType()))
			script.transform.Find(name);
	}

	static readonly System.Collections.Generic.Dictionary<Type, string[]> sNames = new System.Collections.Generic.Dictionary<Type, string[]>();

	// the string constants passed straight to a GetTransformInChildren call in the class's methods
	static string[] NamesLookedUp(Type type)
	{
		string[] names;
		if (sNames.TryGetValue(type, out names)) return names;
		BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		var found = new System.Collections.Generic.List<string>();
		for (Type c = type; c.Assembly == type.Assembly; c = c.BaseType)
		foreach (Type t in c.GetNestedTypes(BindingFlags.NonPublic).Append(c))
		foreach (MethodBase method in t.GetMethods(all).Cast<MethodBase>().Concat(t.GetConstructors(all))) {
			byte[] il = method.GetMethodBody()?.GetILAsByteArray() ?? new byte[0];
			for (int i = 0; i + 10 <= il.Length; i++) {
				if (il[i] != 0x72 || il[i + 5] != 0x28) continue;	// ldstr "name"; call
				try {
					if (t.Module.ResolveMethod(BitConverter.ToInt32(il, i + 6)).Name == "GetTransformInChildren")
						found.Add(t.Module.ResolveString(BitConverter.ToInt32(il, i + 1)));
				} catch (ArgumentException) {
				}
			}
		}
		return sNames[type] = found.Distinct().ToArray();
	}

	// PrefabManager's prefab lists were set in the scene: one blank placeholder per enum value
	static void SetPrefabLists(PrefabManager manager)
	{
		foreach (FieldInfo field in typeof(PrefabManager).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.Name.EndsWith("PrefabList"))) {
			string kind = field.Name.Substring(1, field.Name.IndexOf("Prefab") - 1);
			Type list = typeof(PrefabManager).GetNestedType(kind == "WeaponIcon" ? "WEAPON_ICON" : kind.ToUpper());
			int count = Enum.GetValues(list).Cast<int>().Max() + 1;
			GameObject[] prefabs = Enumerable.Range(0, count).Select(i => Resources.Load("Prefabs/" + kind + "/" + Enum.GetName(list, i)) as GameObject).ToArray();
			if (kind == "Player") foreach (GameObject go in prefabs) go.tag = "Player";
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
				return false;
			case "frames":
				Engine.Frames(int.Parse(words[1]));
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

	// calls a public method of the live component, the newest where several stand, as a button would
	public static object Call(string component, string method, params string[] args)
	{
		Type type = typeof(MainHandlerMgr).Assembly.GetType(component) ?? throw new ArgumentException("no component " + component);
		Component target = Engine.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Component>())
			.LastOrDefault(c => type.IsInstanceOfType(c)) ?? throw new ArgumentException("no live " + component);
		MethodInfo info = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public)
			.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length) ?? throw new ArgumentException("no method " + method);
		ParameterInfo[] parameters = info.GetParameters();
		object[] values = new object[args.Length];
		for (int i = 0; i < args.Length; i++) {
			Type p = parameters[i].ParameterType;
			values[i] = p.IsEnum ? Enum.Parse(p, args[i]) : Convert.ChangeType(args[i], p, System.Globalization.CultureInfo.InvariantCulture);
		}
		return info.Invoke(target, values);
	}

	// the active objects that carry the game's scripts or a text
	public static void Show(TextWriter output)
	{
		foreach (GameObject go in Engine.Objects.Where(go => go.activeInHierarchy)) {
			string scripts = string.Join(", ", go.GetComponents<MonoBehaviour>().Where(c => c.GetType().Assembly == typeof(MainHandlerMgr).Assembly).Select(c => c.GetType().Name));
			string texts = string.Join(" | ", go.GetComponents<Text>().Select(t => t.text).Where(t => !string.IsNullOrEmpty(t)));
			if (scripts.Length + texts.Length == 0) continue;
			string path = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
			output.WriteLine(path + (scripts.Length > 0 ? " [" + scripts + "]" : "") + (texts.Length > 0 ? " \"" + texts + "\"" : ""));
		}
	}
}
