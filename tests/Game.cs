using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// starts the game as the host does, each time as a new process would: the game's static state is set
// back to how it was before the first start
public static class Game
{
	static Dictionary<FieldInfo, object> sStatics;
	static readonly List<string> sSaveFolders = new List<string>();

	// before any test runs: the game's static state as a new process has it
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void Snapshot()
	{
		Assembly game = typeof(MainHandlerMgr).Assembly;
		foreach (Type t in game.GetTypes().Where(t => !t.ContainsGenericParameters))
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
		sStatics = game.GetTypes().Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		AppDomain.CurrentDomain.ProcessExit += delegate { RemoveSaveFolders(null); };
	}

	// the save folders of the tests before: a test ends where the next one starts a new game, the last at the end of the run
	static void RemoveSaveFolders(string keep)
	{
		foreach (string folder in sSaveFolders.Where(f => f != keep && Directory.Exists(f))) Directory.Delete(folder, true);
		sSaveFolders.RemoveAll(f => f != keep);
	}

	// a new save folder unless one is given (a second start on the same save); runs until the main menu
	// and its first popups are up. A new save ends the earlier ones.
	public static string Start(string save_folder = null)
	{
		Engine.Reset();
		ResetStatics();
		RemoveSaveFolders(save_folder);
		if (save_folder == null) {
			save_folder = Path.Combine(Path.GetTempPath(), "gametest_" + Guid.NewGuid().ToString("N"));
			sSaveFolders.Add(save_folder);
		}
		Directory.CreateDirectory(save_folder);
		Application.persistentDataPath = save_folder;
		Program.Start();
		RunUntil(MainHandlerMgr.isMainMenuStarted);
		Engine.Frames(10);
		return save_folder;
	}

	// a player past the first-run tutorial: its state saved as finished, then a new start on that save
	public static string StartAfterTutorial()
	{
		string save = Start();
		GlobalData.getTutorialHandler().setFinishStage();
		DataStoreHandler.save();
		return Start(save);
	}

	// runs frames until the condition holds (at most max frames)
	public static bool RunUntil(Func<bool> condition, int max = 2000)
	{
		for (int i = 0; i < max && !condition(); i++) Engine.Frame();
		return condition();
	}

	// the live component of that type, the newest where several stand
	public static T Find<T>() where T : Component
	{
		return Engine.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<T>()).LastOrDefault();
	}

	// a typed line, as at the host's prompt; what it printed
	public static string Command(string line)
	{
		StringWriter output = new StringWriter();
		Program.Command(line, output);
		return output.ToString();
	}

	static void ResetStatics()
	{
		foreach (KeyValuePair<FieldInfo, object> field in sStatics) field.Key.SetValue(null, field.Value);
	}
}
