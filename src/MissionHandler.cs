/// <summary>
/// The mission ids that a match records (GameProcess.MissionCheck), in MissionDefine's numbers.
/// </summary>
public class MissionHandler
{
	/// <summary>
	/// Go by the ids, not the names: SUCCESS_KILL_COUNT holds ID_ACHIEVEMENT_HEADSHOT and
	/// GAME_STAGE_PLAY holds ID_REPEAT_MAILZOMBIE.
	/// </summary>
	public enum ID
	{
		HEAD_SHOT = MissionDefine.ID_REPEAT_HEADSHOT,
		SUCCESS_KILL_COUNT = MissionDefine.ID_ACHIEVEMENT_HEADSHOT,
		TRY_HEADSHOT_COMBO = MissionDefine.ID_ACHIEVEMENT_HEADSHOT_COMBO,
		GAME_STAGE_PLAY = MissionDefine.ID_REPEAT_MAILZOMBIE,
		RECORD_KILLCOUNT = MissionDefine.ID_ACHIEVEMENT_ZOMBIE,
		PISTOL_KILLCOUNT = MissionDefine.ID_REPEAT_HANDGUN,
		RIFLE_KILLCOUNT = MissionDefine.ID_REPEAT_MACHINEGUN,
		SMG_KILLCOUNT = MissionDefine.ID_REPEAT_SUBMACHINEGUN,
		SHOTGUN_KILLCOUNT = MissionDefine.ID_REPEAT_SHOTGUN,
		BAZOOKA_KILLCOUNT = MissionDefine.ID_REPEAT_BAZOOKA,
		MINIGUN_KILLCOUNT = MissionDefine.ID_REPEAT_MINIGUN,
	}
}
