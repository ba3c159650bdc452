using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A static cache shared by all callers, keyed by Resources path and then by sprite name.
/// </summary>
public class SpriteSheetManager
{
	private static Dictionary<string, Dictionary<string, Sprite>> spriteSheets = new Dictionary<string, Dictionary<string, Sprite>> ();

	public static void Load (string path)
	{
		// Calling Load again keeps the sprites already cached and adds only names not yet present,
		// so the first sprite seen with a given name wins.
		if (!spriteSheets.ContainsKey (path)) {
			spriteSheets.Add (path, new Dictionary<string, Sprite> ());
		}
		Sprite[] sprites = Resources.LoadAll<Sprite> (path);

		foreach (Sprite sprite in sprites) {
			if (!spriteSheets [path].ContainsKey (sprite.name)) {
				spriteSheets [path].Add (sprite.name, sprite);
			}
		}
	}

	/// <summary>
	/// Returns null until Load has run for the path, and again after RemoveSpriteByPath; also for a
	/// null path (an id SpriteMgr does not list, such as a mission's boss-ticket reward).
	/// </summary>
	public static Sprite GetSpriteByName (string path, string name)
	{
		if (path != null && spriteSheets.ContainsKey (path) && spriteSheets [path].ContainsKey (name)) {
			return spriteSheets [path] [name];
		}
		return null;
	}

	/// <summary>
	/// Only drops the cache entry. Unity keeps the loaded assets until they are unloaded elsewhere.
	/// </summary>
	public static void RemoveSpriteByPath (string path)
	{
		if (spriteSheets.ContainsKey (path)) {
			spriteSheets.Remove (path);
		}
	}
}
