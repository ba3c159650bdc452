/*
 * Shows one spinning 3D weapon model on a board. updateWeapon destroys any previous model and
 * creates the chosen weapon's prefab under this object. It then applies a per-weapon scale and
 * offset and refreshes the wait image from the weapon's stored data. Update turns the model a
 * little each frame.
 */
using UnityEngine;

public class WeaponBoardMgr : MonoBehaviour {

	[SerializeField]
	private GameObject WaitImage;

	private GameObject mWeapon;
	/// <summary>
	/// Kept so setWaitImage can look up the data of the weapon currently shown.
	/// </summary>
	private PrefabManager.WEAPON iWeaponID;

	public void updateWeapon(PrefabManager.WEAPON weapon_id, float weapon_scale)
	{
		if(mWeapon != null)
		{
			// Unity defers Destroy to the end of the frame, so the old model still exists briefly
			// beside the new one.
			Destroy(mWeapon);
		}

		iWeaponID = weapon_id;
		mWeapon = Instantiate(PrefabManager.GetInstance().GetWeaponPrefab(weapon_id), transform);

		mWeapon.SetActive(true);

		// The default size is 280 times weapon_scale, so 1.5 gives 420. Cases that set scale, such
		// as K_9 at 400, ignore weapon_scale. Weapons without a case keep the default size and
		// zero offsets.
		float scale = 280 * weapon_scale;
		float offsetX = 0;
		float offsetY = 0;
		switch (weapon_id)
		{
		case PrefabManager.WEAPON.K_9:
			scale = 400;
			offsetX = -100;
			break;
		case PrefabManager.WEAPON.COLT1911:
			scale = 500;
			offsetX = -100;
			break;
		case PrefabManager.WEAPON.IZH_43:
			offsetX = -90;
			offsetY = 50;
			break;
		case PrefabManager.WEAPON.GLOCK18:
			scale = 500;
			offsetX = -30;
			break;
		case PrefabManager.WEAPON.UZI:
			scale = 400;
			offsetY = 25;
			break;
		case PrefabManager.WEAPON.FAMAS_F1:
			scale = 350;
			offsetX = -20;
			break;
		case PrefabManager.WEAPON.MP_5:
			offsetX = -58;
			offsetY = 10;
			break;
		case PrefabManager.WEAPON.KSG_15:
			scale = 350;
			offsetX = -23;
			break;
		case PrefabManager.WEAPON.SCAR_L:
			offsetX = -40;
			break;
		case PrefabManager.WEAPON.REVOLVER:
			scale = 400;
			offsetX = -80;
			offsetY = 28;
			break;
		case PrefabManager.WEAPON.UMP45:
			offsetX = -15;
			offsetY = 15;
			break;
		case PrefabManager.WEAPON.SPAS_12:
			offsetX = -185;
			offsetY = 5;
			break;
		case PrefabManager.WEAPON.M16:
			offsetX = -60;
			break;
		case PrefabManager.WEAPON.P90:
			offsetY = 25;
			break;
		case PrefabManager.WEAPON.SAWED_OFF_SHOTGUN:
			scale = 400;
			offsetX = -140;
			offsetY = 15;
			break;
		case PrefabManager.WEAPON.M4_SUPER_90:
			offsetX = -83;
			break;
		case PrefabManager.WEAPON.AK47:
			offsetX = -66;
			break;
		case PrefabManager.WEAPON.G36K:
			offsetX = -30;
			break;
		case PrefabManager.WEAPON.RPG_7:
			offsetX = 70;
			break;
		case PrefabManager.WEAPON.M134:
			offsetX = -350;
			offsetY = 128;
			break;
		}

		mWeapon.transform.localScale = new Vector3(scale, scale, scale);
		// Only x and y vary per weapon; z is 2500 for every weapon.
		mWeapon.transform.localPosition = new Vector3(offsetX, offsetY, 2500+0);
		// Every model starts with a fixed 90-degree turn about the y axis before it spins.
		mWeapon.transform.localRotation = Quaternion.Euler(0, 90, 0);
		mWeapon.GetComponent<Weapon>().SetLightProbes(false);

		setWaitImage();
	}

	public void setWaitImage()
	{
		if(WaitImage != null)
		{
			WeaponDataUnit data = GlobalData.getWeaponHandler().getWeaponDataByID(iWeaponID);
			if(data != null)
			{
				// The image shows while a level-up or repair is in progress. If WaitImage is
				// unassigned or the weapon has no data, it is left as it was.
				if(data.isDoingLevelUp() || data.isRepairing())
				{
					WaitImage.SetActive(true);
				}
				else
				{
					WaitImage.SetActive(false);
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if(mWeapon != null)
		{
			// Rotate receives 0.8 on every frame while a model exists.
			mWeapon.GetComponent<Weapon>().Rotate(0.8f);
		}
	}
}
