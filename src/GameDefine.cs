/// <summary>
/// Game mode enum shared by the start data and the wave setup; NONE is zero.
/// </summary>
public class GameDefine
{
    public enum GAMETYPE
    {
        NONE                = 0,
		STAGE				,
		SURVIVAL			,
		PVP					,
		COINBONUS			,
		BOSS				,
	}
}
