using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Root of the "Load" scene. After startStageGame (GlobalData.isGameLoad) it goes on to the game
/// scene; after GameProcess.Exit it goes back to the menu scene the match was started from.
/// </summary>
public class LoadMgr : MonoBehaviour {

	public const string GAME_SCENE_NAME = "CubeZombieGame";

	void Start () {
		if (GlobalData.isGameLoad()) {
			GlobalData.setGameLoad(false);
			SceneManager.LoadScene(GAME_SCENE_NAME);
		} else {
			SceneManager.LoadScene(GameStartData.mMenuSceneName);
		}
	}
}
