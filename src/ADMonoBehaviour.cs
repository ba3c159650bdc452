using UnityEngine;

/// <summary>
/// Host of the ads, made by MainHandlerMgr.Awake. It carries AdHandler and is kept across scene
/// loads, so the game scene shows its ads through the same handler.
/// </summary>
public class ADMonoBehaviour : MonoBehaviour
{
	void Awake()
	{
		// Each new menu scene makes another host; the first one is kept.
		if (AdHandler.GetInstance() != null)
		{
			Destroy(gameObject);
			return;
		}

		DontDestroyOnLoad(gameObject);
		gameObject.AddComponent<AdHandler>();
	}
}
