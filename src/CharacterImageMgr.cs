/*
 * Maps player IDs to character sprite names and paths, and loads or removes those sprite sheets as
 * a set.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterImageMgr
{
    /// <summary>
    /// Only PLAYER.CHARACTER has an image name; every other ID gives null.
    /// </summary>
    public static string getImageName(PrefabManager.PLAYER player_id)
    {
        if (player_id == PrefabManager.PLAYER.CHARACTER)
            return "character00";

        return null;
    }

    public static string getSpritePath(PrefabManager.PLAYER player_id)
    {
        return "Sprites/character/" + getImageName(player_id);
    }

    public static void LoadSprites()
    {
        int count = 1;
        // With count set to 1 and the <= test, the loop runs for i = 0 and 1, stepping the enum up
        // from CHARACTER.
        for (int i = 0; i <= count; ++i)
        {
            SpriteSheetManager.Load(getSpritePath(PrefabManager.PLAYER.CHARACTER + i));
        }
    }

    public static void RemoveSprietes()
    {
        int count = 1;
        // This uses the same range as LoadSprites, so the paths removed match the paths loaded.
        for (int i = 0; i <= count; ++i)
        {
            SpriteSheetManager.RemoveSpriteByPath(getSpritePath(PrefabManager.PLAYER.CHARACTER + i));
        }
    }
}
