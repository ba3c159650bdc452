/*
 * Drives a HUD panel with icons for the equipped and next weapons, plus the equipped weapon's
 * magazine and reserve counts. SetWeaponInfo rebuilds the icons only when either WeaponData
 * reference changes, then refreshes the counts. RefreshBulletCount can also be called on its own
 * after shots or reloads, since it reads the stored equipped data each time.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponInfo : MonoBehaviour
{
	[SerializeField]
	private GameObject	mMagazine;

	[SerializeField]
	private GameObject	mLeftBullet;

	[SerializeField]
	private Transform	mWeaponIconSet;

	[SerializeField]
	private Transform	mEquipedWeapon;

	[SerializeField]
	private Transform	mNextWeapon;

	private WeaponData		mEquipedWeaponData;

	private WeaponData		mNextWeaponData;

	private GameObject		mEquipedIcon;

	private GameObject		mNextIcon;

	void Start()
	{
	}

	/// <summary>
	/// Compares by reference, so ammo changes inside the same WeaponData objects do not rebuild the
	/// icons. Both arguments must be non-null whenever a rebuild runs, because their mWeaponIdx is
	/// read.
	/// </summary>
	public void SetWeaponInfo( WeaponData equipedWeaponData, WeaponData nextWeaponData )
	{
		// データが異なればアイコン更新
		if( mEquipedWeaponData != equipedWeaponData
				|| mNextWeaponData != nextWeaponData )
		{
			mEquipedWeaponData	= equipedWeaponData;
			mNextWeaponData		= nextWeaponData;
			if( mEquipedIcon != null )
			{
				Destroy( mEquipedIcon );
				mEquipedIcon	= null;
			}
			if( mNextIcon != null )
			{
				Destroy( mNextIcon );
				mNextIcon	= null;
			}

			PrefabManager prefabManager = PrefabManager.GetInstance();

			// 装備してる武器
			mEquipedIcon = Instantiate( prefabManager.GetWeaponIconPrefab( mEquipedWeaponData.mWeaponIdx ), mEquipedWeapon ) as GameObject;
			RectTransform equipedTransform	= mEquipedIcon.GetComponent<RectTransform>();
			equipedTransform.pivot			= new Vector2( 0.5f, 0.5f );
			
			// 次の武器
			mNextIcon = Instantiate( prefabManager.GetWeaponIconPrefab( mNextWeaponData.mWeaponIdx ), mNextWeapon ) as GameObject;
			RectTransform nextTransform	= mNextIcon.GetComponent<RectTransform>();
			nextTransform.pivot			= new Vector2( 0.5f, 0.5f );

			RefreshBulletCount();
		}
	}

	public void RefreshBulletCount()
	{
		// 弾情報
		if( mEquipedWeaponData != null )
		{
			int bullet = mEquipedWeaponData.mBullet;
			int leftBullet = mEquipedWeaponData.mLeftBullet;
			// -1 marks unlimited ammo; the reserve then shows as ! while the magazine still shows
			// its number.
			if( bullet == -1 || leftBullet == -1 )
			{
				mMagazine.GetComponent<Text>().text	= "@ " + bullet;
				mLeftBullet.GetComponent<Text>().text	= "/ !";
			}
			else
			{
				mMagazine.GetComponent<Text>().text	= "@ " + bullet;
				mLeftBullet.GetComponent<Text>().text	= "/ " + leftBullet;
			}

			RectTransform magazineTransform = mMagazine.GetComponent<RectTransform>();
			// Sets the magazine text's x to the reserve text's x minus half the reserve text's
			// preferred width, scaled by GameProcess.GetScreenRatio, and keeps y and z, so it
			// moves as the reserve number's width changes.
			magazineTransform.position = new Vector3( mLeftBullet.GetComponent<RectTransform>().position.x - mLeftBullet.GetComponent<Text>().preferredWidth*0.5f*GameProcess.GetScreenRatio(), magazineTransform.transform.position.y, magazineTransform.transform.position.z );
		}
	}
}
