/*
 * Sets up the more-games page: SetMoreGame initializes the child background and container, passing
 * the close callback to the container, and destory removes both and the page.
 */
using UnityEngine;
using Assets.Scripts;


public class MoreGamePageManager: MonoBehaviour {

	private MoreGameBGManager mBG;
	private MoreGameContainer mContainer;

	/// <summary>
	/// 더보기 설정
	/// </summary>
	public void SetMoreGame(MoreGameContainer.OnWindowClose callback)
	{
		mBG = GetComponentInChildren<MoreGameBGManager>();
		mBG.SetMoreGame();

		mContainer = GetComponentInChildren<MoreGameContainer>();
		mContainer.SetMoreGame(callback);
	}

	public void destory(){
		Destroy (mBG);
		Destroy (mContainer);
		Destroy (gameObject);
	}

}
