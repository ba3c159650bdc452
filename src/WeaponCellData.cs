/// <summary>
/// Holds a single weapon ID as the item given to the weapon table-view cells, which look up the
/// rest of the weapon's data from it.
/// </summary>
public class WeaponCellData {
    private PrefabManager.WEAPON iWeaponID;

    public WeaponCellData(PrefabManager.WEAPON weapon_id) {
        this.iWeaponID = weapon_id;
    }

    public void Release() {
        
    }

    public PrefabManager.WEAPON getID() {
        return this.iWeaponID;
    }

    public void setID(PrefabManager.WEAPON weapon_id) {
        this.iWeaponID = weapon_id;
    }
}
