/*
 * Exposes the weapon and player prefab arrays set on the component through a static instance that
 * Awake assigns. getInstance returns null until an Awake has run.
 */
using UnityEngine;

public class GamePrefabMgr : MonoBehaviour
{
	#region Variable
	/// <summary>
	/// 무기 프리팹.
	/// </summary>
	public GameObject[] WeaponPrefab;

	public GameObject[] PlayerPrefab;

	private static GamePrefabMgr instance;
	#endregion
	#region Method
	void Awake()
	{
		// 인스턴스를 저장함.
		Log.Print( "GamePrefabMgr : Awake()" );

		instance = this;
	}

	public static GamePrefabMgr getInstance()
	{
		return instance;
	}
	#endregion
}
