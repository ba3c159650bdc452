/// <summary>
/// Holds the player ID that one character table cell displays; setID replaces it and Release does
/// nothing.
/// </summary>
public class CharacterCellData
{
    private PrefabManager.PLAYER iPlayerID;

    public CharacterCellData(PrefabManager.PLAYER player_id)
    {
        iPlayerID = player_id;
    }

    public void Release()
    {
    }

    public PrefabManager.PLAYER getID()
    {
        return iPlayerID;
    }

    public void setID(PrefabManager.PLAYER weapon_id)
    {
        iPlayerID = weapon_id;
    }
}
