/*
 * In Awake the window loads the reward atlas, reads the last ranked area and stage from the stage
 * save data, and fills the button, title, icon and count. Still in Awake, it sends the stage
 * reward packet and refreshes the top menu. Confirming plays a sound, calls the callback handed to
 * SetClose if there is one, and destroys the window. OnDestroy then unloads the atlas that Awake
 * loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageRewardWindowMgr : MonoBehaviour 
{
	public delegate void OnWindowClose ();

	[SerializeField]   private Text		TitleLabel;
	[SerializeField]   private Image	RewardIconImage;
	[SerializeField]   private Text 	RewardCountLabel;

	private OnWindowClose mCallback;

	private void Awake()
	{
		SpriteSheetManager.Load (SpriteMgr.getAssetPath ( (int) SpriteMgr.SPRITE.SPR_REWARD_BACKSTAGE_WINDOW_ATLAS ) );

		StageSaveData stageData = GlobalData.getStageHandler ();

		int rankedAreaIndex = stageData.getLastRankedAreaIndex ();
		int rankedStageIndex = stageData.getLastRankedStageIndex (rankedAreaIndex);

		// The area is shown 1-based, and the range covers the five stages ending at the ranked
		// one: area 0 with stage 9 shows area 1, stages 6~10.
		string titleText = string.Format ("完成区域{0} 关卡 {1}~{2}", rankedAreaIndex + 1, rankedStageIndex - 4 + 1, rankedStageIndex + 1);

		// Yes button
		TextHelper.SetText (MainHandlerMgr.GetTransformInChildren(gameObject, "YesButton").Find("Text").GetComponent<Text>(), new Vector2(0, 10.0f), new Vector2(200, 80), "确定", 60, "NanumGothic");

		// Title label
		TextHelper.SetText (MainHandlerMgr.GetTransformInChildren(gameObject, "CongratulationLabel").GetComponent<Text>(), new Vector2(0, 10.0f), new Vector2(200, 120), "恭喜", 100, "NanumGothic");
		TextHelper.SetText (TitleLabel, new Vector2(0, 40.0f), new Vector2(300, 80), titleText, 60, "NanumGothic");

		int iconSpriteID = (int)SpriteMgr.SPRITE.SPR_REWARD_BACKSTAGE_WINDOW_ATLAS;
		RewardIconImage.sprite = SpriteSheetManager.GetSpriteByName(SpriteMgr.getAssetPath( iconSpriteID ), SpriteMgr.getAssetName( iconSpriteID ));

		// The count and the packet both use rankedStageIndex + 1, so both refer to the same stage
		// key.
		string count = string.Format ("x {0}", StageDefine.getStageRewardCount(rankedAreaIndex, rankedStageIndex + 1));
		RewardCountLabel.text = count;

		// 보상 지급
		DataQueue queue = new DataQueue (255);
		SaveRewardStagePacket pp = new SaveRewardStagePacket ();
		pp.send (rankedAreaIndex, rankedStageIndex + 1, queue);

		// 돈 갱신
		GameObject MainHandlerObj = GameObject.Find ("MainHandler");
		MainHandlerObj.GetComponent<MainHandlerMgr>().updateTopMenu();
	}

	/// <summary>
	/// This is optional; if it is never called, confirming only closes the window.
	/// </summary>
	public void SetClose (OnWindowClose callback)
	{
		mCallback = callback;
	}

	public void onConfirmClick()
	{
		GlobalData.getOptionData ().playEffect (MenuSound.SOUND.SOUND_SELECT);

		// 창을 닫는다.
		if (mCallback != null) {
			mCallback ();
		}

		Destroy (gameObject);
	}

	public void OnDestroy()
	{
		// Uses the same path as the load in Awake, so every window releases the atlas it loaded.
		SpriteSheetManager.RemoveSpriteByPath ( SpriteMgr.getAssetPath ((int) SpriteMgr.SPRITE.SPR_REWARD_BACKSTAGE_WINDOW_ATLAS) );
	}
}
