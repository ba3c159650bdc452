/*
 * Loads, then later removes, the weapon sprite sheets for WEAPON values 0 through 20 by their
 * paths; WeaponMgr calls the pair from its Awake and OnDestroy.
 */
using static PrefabManager;

public class WeaponImageMgr
{
	public static void LoadWeaponSprites()
	{
		int maxWeaponCount = 20;
		int weaponIndex = 0;

        for (int i = 0; i <= maxWeaponCount; i++)
        {
			SpriteSheetManager.Load(SpriteMgr.getWeaponSpritePath((WEAPON)weaponIndex + i));
        }
	}
	public static void RemoveWeaponSprietes()
	{
        int maxWeaponCount = 20;
        int weaponIndex = 0;

        for (int i = 0; i <= maxWeaponCount; i++)
        {
            SpriteSheetManager.RemoveSpriteByPath(SpriteMgr.getWeaponSpritePath((WEAPON)weaponIndex + i));
        }
    }
}
