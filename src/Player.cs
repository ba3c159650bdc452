using UnityEngine;
using InputManager;
using UnityEngine.UI;

public class Player : Character {
	/// <summary>
	/// NORMAL shots wait for the weapon cooldown; CONTINUOUS shots skip that check and are issued
	/// from FixedUpdate while mContinuousFire counts down.
	/// </summary>
	public enum SHOOT_TYPE {
		NORMAL,
		CONTINUOUS
	};
	/// <summary>
	/// Cached type of the equipped weapon; NONE after Awake and Death. It picks shoot and reload
	/// motion lengths, the animator WeaponType value, body recoil and the bazooka branches.
	/// </summary>
	WeaponData.WEAPON_TYPE	mWeaponType;
	/// <summary>
	/// Index of the equipped slot in mWeaponDataList, or -1 when nothing is equipped, in which case
	/// GetEquipedWeaponData returns null.
	/// </summary>
	int									mWeaponDataIdx;
	/// <summary>
	/// Previous value of mWeaponDataIdx, saved whenever EquipWeapon switches slots and by Death.
	/// </summary>
	int									mLastEquipedWeaponDataIdx;
	/// <summary>
	/// Count of filled slots. GetNextWeaponDataIdx cycles modulo this count, so filled slots must
	/// sit contiguously from index 0, which AddWeaponData and ClearWeaponData keep.
	/// </summary>
	int									mWeaponDataCount;
	WeaponData[]				mWeaponDataList;

	Transform						mBone_RightHand;
	Transform						mBone_LeftArm;
	Transform						mBone_Chest;
	/// <summary>
	/// FireSpot child of the current weapon model; the shared muzzle flash is parented here by
	/// RefreshWeapon.
	/// </summary>
	Transform						mFireSpot;
	/// <summary>
	/// Camera local position relative to the player when the camera is parented to it, and the
	/// point it eases back to after the boss intro.
	/// </summary>
	Vector3							mCameraPoint;

	GameObject					mWeapon;
	GameObject					mMuzzleFlash;

	WeaponInfo					mWeaponInfo;

	/// <summary>
	/// Combined with hp above zero and the absence of a stun debuff in IsControlable.
	/// </summary>
	bool								mControlable;

	/// <summary>
	/// Finger ids of the touches that own aiming and firing; -1 means no finger owns that role.
	/// </summary>
	int									mAimFingerId;
	int									mFireFingerId;

	/// <summary>
	/// Current pitch (X) and yaw (Y) in degrees, fed to Quaternion.Euler. Shake and recoil are
	/// added only when writing the rotation, so these hold the aim without them.
	/// </summary>
	float								mRotateX;
	float								mRotateY;

	/// <summary>
	/// Last written aim, compared in Update to skip rewriting the rotation when nothing changed.
	/// </summary>
	float								mPrevRotateX;
	float								mPrevRotateY;

	/// <summary>
	/// Drag limits; SetRotateXLimit and SetRotateYLimit clamp them into fixed bands.
	/// </summary>
	float								mMinRotateX;
	float								mMaxRotateX;
	float								mMinRotateY;
	float								mMaxRotateY;

	/// <summary>
	/// Shake offsets added to the rotation; Update flips their sign and scales them by 0.8 each
	/// frame until they fall within 0.2.
	/// </summary>
	float								mShakeX;
	float								mShakeY;

	/// <summary>
	/// mRecoil is added to pitch and decays by 0.3 per frame; mRecoilBody twists the chest bone in
	/// LateUpdate; mRecoilCamera tilts the camera and decays faster as mRecoilCameraFrame grows,
	/// shaped by mRecoilCameraPow.
	/// </summary>
	float								mRecoil;
	float								mRecoilBody;
	float								mRecoilCamera;
	float								mRecoilCameraPow;
	int									mRecoilCameraFrame;

	/// <summary>
	/// Gates set from outside through SetLeftScreenTouch and SetRightScreenTouch; a touch on a half
	/// can claim a role only while that half's gate is true.
	/// </summary>
	bool								mLeftScreenTouch;
	bool								mRightScreenTouch;

	/// <summary>
	/// Shot rays hit enemy bones, props and stage geometry; the auto-fire check uses a mask without
	/// STAGE, so stage colliders neither count nor block it.
	/// </summary>
	int									mShootRaycastLayerMask;
	int									mAutoShootRaycastLayerMask;

	/// <summary>
	/// Remaining follow-up shots of a burst; a NORMAL Glock shot sets it to 2.
	/// </summary>
	int									mContinuousFire;

	/// <summary>
	/// Bullet time is active while mBulletTimeFrame is below mBulletTimeMaxFrame; UseBulletTime
	/// sets it to 0 and FixedUpdate counts it up one per step.
	/// </summary>
	int									mBulletTimeFrame;
	int									mBulletTimeMaxFrame;

	/// <summary>
	/// Per-Shoot tally, reset at the start of each Shoot and summed over every pellet ray of that
	/// shot.
	/// </summary>
	struct ShootRaycastResult {
		public int mHitCount;
		public int mHeadShotCount;
	}
	ShootRaycastResult	mSRR;

	/// <summary>
	/// Runtime stats set by Init. Resistance, critical and pierce are used as percents: resistance
	/// shortens some debuff durations, critical adds to the crit chance, and pierce is the chance
	/// to continue to the next hit.
	/// </summary>
	public float				mStat_Attack;
	public float				mStat_Hp;
	float								mStat_Resistance;
	public float				mStat_Critial;
	public float				mStat_Pierce;
	public float				mStat_ExpUp;
	public float				mStat_ScoreUp;
	/// <summary>
	/// Consumable counts, decremented by UseGrenade, UseBulletTime and UseShield and raised without
	/// limit by the Add methods.
	/// </summary>
	public int					mStat_Grenade;
	public int					mStat_BulletTime;
	public int					mStat_Shield;

	/// <summary>
	/// Auto-aim state: target enemy and bone, a random offset that shrinks by 0.95 per step, a
	/// fixed per-enemy-type offset, the current aim speed, and a step counter that ramps up the
	/// speed added each step.
	/// </summary>
	Enemy								mAutoTargetEnemy;
	Transform						mAutoTargetBone;
	Vector3							mAutoTargetGap;
	Vector3							mAutoTargetFixedGap;
	float								mAutoTargetAimSpeed;
	float								mAutoTargetFrame;
	
	[SerializeField] PrefabManager.PLAYER		mPlayerIdx;

	/// <summary>
	/// Level ranges; the GetStat_ methods interpolate linearly from Min at level 1 to Max at
	/// mStat_MaxLevel.
	/// </summary>
	[SerializeField] float	mStat_AttackMin;
	[SerializeField] float	mStat_AttackMax;
	[SerializeField] float	mStat_DefenseMin;
	[SerializeField] float	mStat_DefenseMax;
	[SerializeField] float	mStat_HpMin;
	[SerializeField] float	mStat_HpMax;
	[SerializeField] float	mStat_RecoveryMin;
	[SerializeField] float	mStat_RecoveryMax;
	[SerializeField] float	mStat_ResistanceMin;
	[SerializeField] float	mStat_ResistanceMax;
	[SerializeField] float	mStat_CritialMin;
	[SerializeField] float	mStat_CritialMax;
	[SerializeField] float	mStat_PierceMin;
	[SerializeField] float	mStat_PierceMax;
	[SerializeField] float	mStat_ExpUpMin;
	[SerializeField] float	mStat_ExpUpMax;
	[SerializeField] float	mStat_ScoreUpMin;
	[SerializeField] float	mStat_ScoreUpMax;
	[SerializeField] int		mStat_GrenadeMin;
	[SerializeField] int		mStat_GrenadeMax;
	[SerializeField] int		mStat_BulletTimeMin;
	[SerializeField] int		mStat_BulletTimeMax;
	[SerializeField] int		mStat_ShieldMin;
	[SerializeField] int		mStat_ShieldMax;
	[SerializeField] int		mStat_MaxLevel;

	/// <summary>
	/// Sets up references, bones, masks and limits once. Bone lookups only log on failure and leave
	/// the field null, and later code uses these bones without null checks.
	/// </summary>
	protected override void Awake () {
		base.Awake();
		{
			GameProcess gameProcess = GameProcess.GetInstance();
			if(gameProcess != null) {
				mWeaponInfo = gameProcess.GetWeaponInfo();
			}
		}

		if(!gameObject.tag.Equals("Player")) {
			Debug.LogError(name + "의 태그가 Player로 설정되어 있지 않음");
		}

		// One muzzle flash is created here for the player's whole life and is moved between weapon
		// models by RefreshWeapon, so any code that destroys a weapon must detach it first.
		mMuzzleFlash			= Instantiate(PrefabManager.GetInstance().GetEffectPrefab(PrefabManager.EFFECT.MUZZLE_FLASH_PISTOL), Vector3.zero, new Quaternion(), transform);

		mWeaponType				= WeaponData.WEAPON_TYPE.NONE;

		mWeaponDataIdx 		= -1;
		mLastEquipedWeaponDataIdx = -1;
		mWeaponDataCount	= 0;
		// Capacity is fixed at 20; AddWeaponData drops a weapon with no error once every slot is
		// filled.
		mWeaponDataList		= new WeaponData[20];

		mBone_RightHand		= GameProcess.GetTransformInChildren(gameObject, "Hand_Right_jnt");
		if(mBone_RightHand == null) {
			Debug.LogError("플레이어 Hand_Right_jnt을 찾을 수 없음");
		}

		mBone_LeftArm		= GameProcess.GetTransformInChildren(gameObject, "Arm_Left_jnt");
		if(mBone_LeftArm == null) {
			Debug.LogError("플레이어 Arm_Left_jnt을 찾을 수 없음");
		}
		
		mBone_Chest			= GameProcess.GetTransformInChildren(gameObject, "Chest_jnt");
		if(mBone_Chest == null) {
			Debug.LogError("플레이어 Chest_jnt을 찾을 수 없음");
		}

		mControlable			= true;

		mAimFingerId			= -1;
		mFireFingerId			= -1;

		mShootRaycastLayerMask		= LayerMask.GetMask(new string[] {"ENEMY_BONE", "PROP", "STAGE"});
		mAutoShootRaycastLayerMask	= LayerMask.GetMask(new string[] {"ENEMY_BONE", "PROP"});

		// Local camera offset applied whenever the camera is parented to the player in LateUpdate.
		mCameraPoint			= new Vector3(0.0f, 2.178f, -0.433f);

		{
			// Giving every skinned mesh an enormous local bounds box makes Unity's frustum culling
			// treat the player's meshes as always in view.
			Bounds bounds = new Bounds(Vector3.zero, Vector3.one * float.MaxValue);
			SkinnedMeshRenderer[] smr = GetComponentsInChildren<SkinnedMeshRenderer>();
			if(smr != null) {
				for(int i = 0; i < smr.Length; i++) {
					smr[i].localBounds = bounds;
				}
			}
		}

		// Both requests already lie inside the clamp bands, so these limits are kept as given.
		SetRotateXLimit(-15.0f, 25.0f);
		SetRotateYLimit(-55.0f, 55.0f);
	}

	/// <summary>
	/// Stores the stats and starts at full hp. It uses GameProcess without a null check, so it must
	/// run only after that instance exists.
	/// </summary>
	public void Init(float statAttack, float statDefense, float statHp, float statRecovery, float statResistance, float statCritial, float statPierce, float statExpUp, float statScoreUp, int statGrenade, int statBulletTime, int statShield) {

		mStat_Attack				= statAttack;
		mStat_Hp					= statHp;
		mStat_Resistance			= statResistance;
		mStat_Critial				= statCritial;
		mStat_Pierce				= statPierce;
		mStat_ExpUp					= statExpUp;
		mStat_ScoreUp				= statScoreUp;
		mStat_Grenade				= statGrenade;
		mStat_BulletTime			= statBulletTime;
		mStat_Shield				= statShield;

		// hp
		GameProcess gameProcess		= GameProcess.GetInstance();
		// mHp and mShowHp come from Character; both start at the maximum, so the groggy overlay
		// set below starts at alpha 0.
		mHp							= mStat_Hp;
		mShowHp						= mHp;
		gameProcess.GetPlayerInfo().SetPlayerHP(mHp, mStat_Hp);

		// groggy
		gameProcess.GetGroggyEffect().color = new Color(1.0f, 1.0f, 1.0f, GetGroggyAlpha());
	}

	/// <summary>
	/// Sets the bullet-time length from a base of 200 steps plus the card bonus, and starts the
	/// timer at its maximum so bullet time is off.
	/// </summary>
	protected override void Start () {
		base.Start();

		if(GameProcess.GetInstance() != null) {
			GameStartDataCard gameStartDataCard = GameStartData.mCard;

			// 불릿타임
			mBulletTimeMaxFrame			= 200;
			if(gameStartDataCard != null) {
				// Percent bonus: a card value of 50 gives 200 + (int)(200 * 0.5) = 300 steps; the
				// cast truncates, so fractional steps are dropped.
				mBulletTimeMaxFrame += (int)(mBulletTimeMaxFrame * (gameStartDataCard.get(GameStartDataCard.CARD.BULLETTIME) / 100.0f));
			}

			mBulletTimeFrame			= mBulletTimeMaxFrame;


		}
	}

	// Update is called once per frame
	protected override void Update () {
		// Reads touches, updates aim, fires while the fire finger is down, then applies and decays
		// shake and recoil. Everything runs once per rendered frame, so decay speeds depend on
		// frame rate.
		base.Update();
		{
			// Touch 정합 확인
			Touch[] touches = TouchManager.GetTouchList();
			// Moved is handled like Began, so a finger already on the screen can claim a role as
			// soon as its gate opens or the role is freed.
			if(touches != null) {
				int i;
				Touch touch;
				for(i = 0; i < touches.Length; i++) {
					touch = touches[i];

					// 시작
					if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved) {
						// 왼쪽 화면
						if(touch.position.x < Screen.width / 2) {
							// A finger claims aiming only if no finger aims yet and it is not the
							// firing finger, so one finger never holds both roles.
							if(mLeftScreenTouch && mAimFingerId == -1 && (mFireFingerId != touch.fingerId || mFireFingerId == -1)) {
								mAimFingerId = touch.fingerId;
							}
						}
						// 오른쪽 화면
						else {
							if(mRightScreenTouch && mFireFingerId == -1 && (mAimFingerId != touch.fingerId || mAimFingerId == -1)) {
								mFireFingerId = touch.fingerId;
							}
						}
					}
					// 끝
					else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						// Releasing or cancelling a finger frees whichever role it held, letting
						// another touch claim it on a later frame.
						if(mAimFingerId == touch.fingerId) {
							mAimFingerId = -1;
						}
						if(mFireFingerId == touch.fingerId) {
							mFireFingerId = -1;
						}
					}

					// 시선 조작
					if(touch.fingerId == mAimFingerId && touch.phase == TouchPhase.Moved && IsControlable()) {
						// Only the aim finger's movement turns the view, and only while control is
						// allowed.
						float prevX = mRotateX;
						float prevY = mRotateY;

						// Base sensitivity 0.2 shifted by 0.05 per step of the control option away
						// from 2: an option of 4 gives 0.3, 0 gives 0.1.
						float aimSpeed = 0.2f;

						// 감도 옵션 수치 반영
						aimSpeed += (GlobalData.getOptionData().getOptionData().getControl() - 2) * 0.05f;

						// Dragging up (positive y delta) lowers pitch, and dragging right raises
						// yaw.
						mRotateX -= touch.deltaPosition.y * aimSpeed;
						mRotateY += touch.deltaPosition.x * aimSpeed;

						// A move is undone only when it goes further past a limit, so aim already
						// outside the range (for example after SetRotateAngle) may still move back
						// toward it: with min yaw -55, going from -60 to -58 is kept.
						if(mRotateY < prevY && mRotateY < mMinRotateY) {
							mRotateY = prevY;
						}
						if(mRotateY > prevY && mRotateY > mMaxRotateY) {
							mRotateY = prevY;
						}

						if(mRotateX < prevX && mRotateX < mMinRotateX) {
							mRotateX = prevX;
						}
						if(mRotateX > prevX && mRotateX > mMaxRotateX) {
							mRotateX = prevX;
						}

						// Any actual turn during tutorial step 0 adds 2.5 to its progress, so 40
						// turning frames fill it.
						if(mRotateX != prevX || mRotateY != prevY) {
							GameProcess tempGameProcess = GameProcess.GetInstance();
							if(tempGameProcess.GetTutorial().GetStep() == 0) {
								tempGameProcess.GetTutorial().AddPercent(2.5f);
							}
						}
					}
				}
			}

			// 총쏘기 (일반 사격)
			if(IsControlable() && mFireFingerId != -1) {
				// Fire is attempted every frame the finger is held; Shoot's cooldown and motion
				// checks set the real fire rate.
				Shoot(SHOOT_TYPE.NORMAL);
			}
		}

		// 카메라 떨림 계산
		{
			// 흔들 X값
			float rotateX = mShakeX + mRecoil;

			// 흔들 Y값
			float rotateY = mShakeY;

			// 플레이어 회전시키기
			if(mPrevRotateX != mRotateX || mPrevRotateY != mRotateY || rotateX != 0 || rotateY != 0) {
				// Shake and recoil are layered onto the stored aim only here, and the write is
				// skipped when nothing changed and both offsets are zero.
				transform.rotation = Quaternion.Euler(mRotateX + rotateX, mRotateY + rotateY, 0);
			}

			mPrevRotateX = mRotateX;
			mPrevRotateY = mRotateY;

			// 점차 흔들기 값 줄이기 (X)
			if(mShakeX > 0.2f || mShakeX < -0.2f) {
				// Alternating sign with a 0.8 factor: a shake of 10 goes 10, -8, 6.4, -5.12 and so
				// on until within ±0.2, then snaps to 0.
				mShakeX = -mShakeX * 0.8f;
			}
			else {
				mShakeX = 0;
			}

			// 점차 흔들기 값 줄이기 (Y)
			if(mShakeY > 0.2f || mShakeY < -0.2f) {
				mShakeY = -mShakeY * 0.8f;
			}
			else {
				mShakeY = 0;
			}

			// 점차 반동 값 줄이기
			if(mRecoil != 0) {
				// A recoil of 0.5 becomes 0.15, then 0.045, which is under 0.05 and is cleared, so
				// it lasts three frames.
				mRecoil *= 0.3f;
				if(mRecoil < 0.05f && mRecoil > -0.05f) {
					mRecoil = 0;
				}
			}

			if(mRecoilCamera != 0) {
				// Each frame scales by 1 - frame^pow * 0.00005; with pow 2 at frame 10 the factor
				// is 0.995, and decay speeds up as frames pass. LateUpdate zeroes it once it falls
				// within ±0.05.
				mRecoilCamera *= 1f - (Mathf.Pow(mRecoilCameraFrame, mRecoilCameraPow)) * 0.00005f;
				mRecoilCameraFrame++;
			}

			// 점차 반동 값 줄이기 (Body)
			if(mRecoilBody != 0) {
				// A pistol's 6.5 goes 4.55, 3.19, 2.23, 1.56, 1.09, 0.76 and is cleared below 1,
				// about six frames of body twist.
				mRecoilBody *= 0.7f;
				if(mRecoilBody < 1) {
					mRecoilBody = 0;
				}
			}
		}
	}

	/// <summary>
	/// Auto-play and aim-following run only while no finger is aiming and control is allowed;
	/// otherwise the auto target is cleared so manual aim is never pulled.
	/// </summary>
	protected override void FixedUpdate() {
		GameProcess gameProcess = GameProcess.GetInstance();
		if(mAimFingerId == -1 && IsControlable()) {
			if(gameProcess != null) {
				// 자동 플레이일 경우 목표 선정
				if(GameStartData.mAutoPlay) {
					SetAutoTarget();

					// Auto-play assumes a weapon is equipped; this is used without a null check.
					WeaponData tempWeaponData = GetEquipedWeaponData();

					// 잔탄이 없고 장전 무기가 없을 때 -> 까고 무조건 무기 변경
					if((tempWeaponData.mBullet == 0 && tempWeaponData.mLeftBullet == 0) || tempWeaponData.mLeftBullet == -1) {
						// With an empty magazine and no reserve, or a reserve of -1, it switches
						// only when another weapon with ammo would be picked.
						if(tempWeaponData != GetNextWeaponData()) {
							ChangeWeapon();
						}
					}

					// 적이 없으면 무조건 장전
					if(tempWeaponData.mLeftBullet > 0 && tempWeaponData.mBullet < tempWeaponData.mStat_Magazine && gameProcess.GetAliveEnemyCount() == 0) {
						// Reloads a partly empty magazine when reserve remains and no enemy is
						// alive.
						ReloadWeapon();
					}

					// 총쏘기 (자동 사격)
					if(CheckRay()) {
						// Fires only when an enemy bone or prop lies within 100 units along the
						// camera's forward ray.
						Shoot(SHOOT_TYPE.NORMAL);
					}
				}

				// 시선 맞추기
				if(mAutoTargetEnemy != null && mAutoTargetBone != null) {
					// Aim-following also runs outside auto-play whenever a target is set, turning
					// mRotateX and mRotateY toward the target bone plus both offsets.
					GameObject mainCamera = GameProcess.GetInstance().GetMainCamera();
					if(mainCamera != null) {
						// Yaw is the camera-to-bone angle in the XZ plane and pitch the angle in
						// the YZ plane, with Y and Z negated to match the rotation's sign
						// conventions.
						float targetRotationY = Tools.Angle.GetAngle360(mainCamera.transform.position.x,						-mainCamera.transform.position.z,							mAutoTargetBone.position.x + mAutoTargetGap.x + mAutoTargetFixedGap.x,	-mAutoTargetBone.position.z + mAutoTargetGap.z + mAutoTargetFixedGap.z);
						// Angles above 180 are wrapped to negative so they compare with the ±limit
						// range: 350 becomes -10.
						if(targetRotationY > 180) targetRotationY -= 360;

						float targetRotationX = Tools.Angle.GetAngle360(-mainCamera.transform.position.y,						-mainCamera.transform.position.z,							-mAutoTargetBone.position.y + mAutoTargetGap.y + mAutoTargetFixedGap.y,	-mAutoTargetBone.position.z + mAutoTargetGap.z + mAutoTargetFixedGap.z);
						if(targetRotationX > 180) targetRotationX -= 360;

						// Speed decays by 0.9 each step and then gains addSpeed, so it settles
						// near ten times addSpeed.
						mAutoTargetAimSpeed	*= 0.9f;

						// addSpeed is frame * 0.003 kept within 0.03..0.15: frame 20 gives 0.06,
						// and from frame 50 it stays at 0.15, settling speed near 1.5 degrees per
						// step.
						float addSpeed = Mathf.Min(mAutoTargetFrame * 0.003f, 0.15f);
						addSpeed = Mathf.Max(addSpeed, 0.03f);

						mAutoTargetAimSpeed += addSpeed;

						float diffRotationX = Mathf.Abs(targetRotationX - mRotateX);
						float diffRotationY = Mathf.Abs(targetRotationY - mRotateY);

						// Speed is split in proportion to the remaining error on each axis so both
						// reach the target together: errors 3 and 9 with speed 1 give 0.25 and
						// 0.75.
						float aimSpeedX = mAutoTargetAimSpeed * (diffRotationX / (diffRotationX + diffRotationY));
						float aimSpeedY = mAutoTargetAimSpeed * (diffRotationY / (diffRotationX + diffRotationY));

						// The random offset shrinks by 5% each step, so aim starts off the bone
						// and closes on it.
						mAutoTargetGap *= 0.95f;

						// Each axis steps toward its target and is clamped so it never overshoots.
						if(mRotateX > targetRotationX) {
							mRotateX -= aimSpeedX;
							if(mRotateX < targetRotationX) mRotateX = targetRotationX;
						}
						else if(mRotateX < targetRotationX) {
							mRotateX += aimSpeedX;
							if(mRotateX > targetRotationX) mRotateX = targetRotationX;
						}

						if(mRotateY > targetRotationY) {
							mRotateY -= aimSpeedY;
							if(mRotateY < targetRotationY) mRotateY = targetRotationY;
						}
						else if(mRotateY < targetRotationY) {
							mRotateY += aimSpeedY;
							if(mRotateY > targetRotationY) mRotateY = targetRotationY;
						}
					}
				}
			}
		}
		else {
			ResetAutoTarget();
		}

		// When StartFixedUpdate returns false the rest of the step is skipped; auto-aim above
		// still runs first.
		if(!StartFixedUpdate()) {
			return;
		}

		base.FixedUpdate();
		
		// 무기 돌리기 시작
		if(mMotion == MOTION.MOTION_CHANGE_WEAPON && mMotionFrame == (int)(mMotionTotalFrame * 0.5f)) {
			// The weapon model is swapped halfway through the change motion, at frame 5 of its 10
			// frames.
			RefreshWeapon();
		}

		// 무기 쿨다운
		{
			// Only the equipped weapon's cooldown and reload counters advance, so unequipped
			// weapons pause theirs.
			WeaponData tempWeaponData = GetEquipedWeaponData();
			if(tempWeaponData != null) {
				tempWeaponData.CooldownFrameCount();
				tempWeaponData.ReloadFrameCount();
			}
		}

		// 연사
		if(mContinuousFire > 0 && mMotionFrame == 4) {
			// A follow-up shot fires each time the motion reaches frame 4; with the Glock's count
			// of 2 that is up to three shots per trigger, each still passing Shoot's motion and
			// ammo checks.
			mContinuousFire--;
			Shoot(SHOOT_TYPE.CONTINUOUS);
		}

		// 불릿타임 카운트다운
		if(mBulletTimeFrame < mBulletTimeMaxFrame) {
			// The timer counts up once per step, and reaching the maximum calls ResetBulletTime to
			// end bullet time.
			mBulletTimeFrame++;
			if(mBulletTimeFrame == mBulletTimeMaxFrame) {
				ResetBulletTime();
			}
		}

		// 출혈 데미지
		{
			// Bleeding deals its power each time its frame counter hits 0 with repeats left. minHp
			// 1 keeps bleeding from taking the last point of hp.
			BuffDebuff tempBleeding = GetBuffDebuff(BuffDebuff.BUFF_DEBUFF.DEBUFF_BLEEDING);
			if(tempBleeding != null && tempBleeding.GetFrame() == 0 && tempBleeding.GetRepeat() > 0) {
				Damage(tempBleeding.GetPower(), false, 1.0f);
				SetShake(2.0f);
			}
		}

		// When EndFixedUpdate returns true the whole method runs again at once, auto-aim included.
		if(EndFixedUpdate()) {
			FixedUpdate();
		}
	}

	/// <summary>
	/// Runs after animation, so these bone and camera changes override the animated pose each
	/// frame.
	/// </summary>
	void LateUpdate() {
		// 바주카의 경우 보정
		if(mWeaponType == WeaponData.WEAPON_TYPE.BAZOOKA) {
			// Bazooka pose fix: 4 degrees on X and 20 on Z are added to the animated left arm each
			// frame.
			Vector3 euler = mBone_LeftArm.localRotation.eulerAngles;
			mBone_LeftArm.localRotation = Quaternion.Euler(euler.x + 4, euler.y, euler.z + 20);
		}

		// 몸 반동
		if(mRecoilBody != 0) {
			// The chest is twisted back by mRecoilBody degrees of yaw while body recoil lasts.
			Vector3 euler = mBone_Chest.localRotation.eulerAngles;
			mBone_Chest.localRotation = Quaternion.Euler(euler.x, euler.y - mRecoilBody, euler.z);
		}

		GameProcess gameProcess = GameProcess.GetInstance();
		if(gameProcess != null) {
			GameObject mainCamera = gameProcess.GetMainCamera();
			if(mainCamera != null) {
				// 보스 등장 연출
				if(gameProcess.GetGameState() == GameProcess.GAMESTATE.BOSS_APPEAR && gameProcess.GetGameStateFrame() > 10) {
					// Boss intro after state frame 10: one shockwave at frame 98 and a strong
					// shake with two shockwaves at 155.
					Enemy enemy = gameProcess.GetBoss();
					if(enemy != null) {
						int stateFrame = gameProcess.GetGameStateFrame();
						// 충격파
						if(stateFrame == 98) {
							gameProcess.AddGameObject(Instantiate(PrefabManager.GetInstance().GetEffectPrefab(PrefabManager.EFFECT.SHOCKWAVE), Vector3.zero, new Quaternion())).GetComponent<Shockwave>().Init(0.5f, 0.55f, 0.05f, 0.02f);
						}
						else if(stateFrame == 155) {
							SetShake(70f);
							gameProcess.AddGameObject(Instantiate(PrefabManager.GetInstance().GetEffectPrefab(PrefabManager.EFFECT.SHOCKWAVE), Vector3.zero, new Quaternion())).GetComponent<Shockwave>().Init(0.5f, 0.5f, 0f, 0.025f);
							gameProcess.AddGameObject(Instantiate(PrefabManager.GetInstance().GetEffectPrefab(PrefabManager.EFFECT.SHOCKWAVE), Vector3.zero, new Quaternion())).GetComponent<Shockwave>().Init(0.5f, 0.5f, 0f, 0.04f);
						}

						// 보스가 잘 보이게
						if(stateFrame < 155) {
							// Until frame 155 the camera is detached and eased 5% per frame toward
							// a point at the player's x, height 0.5 and z -7, while looking at the
							// boss head.
							Vector3 target = new Vector3(transform.position.x, 0.5f, -7f);
							mainCamera.transform.SetParent(null);
							mainCamera.transform.localPosition += (target - mainCamera.transform.localPosition) * 0.05f;
							mainCamera.transform.LookAt(enemy.GetHead().transform);
						}
						else {
							// After frame 155 it eases 10% per frame back toward player position
							// plus mCameraPoint, with rotation from shake only.
							mainCamera.transform.SetParent(null);
							mainCamera.transform.localPosition += (transform.position + mCameraPoint - mainCamera.transform.localPosition) * 0.1f;
							mainCamera.transform.localRotation = Quaternion.Euler(new Vector3(mShakeX, mShakeY));
						}

						// Returns early so the normal branch cannot reparent the camera during the
						// intro.
						return;
					}
				}

				// 사망 연출
				else if(mMotion == MOTION.MOTION_DEATH_PLAYER) {
					// On death the camera is attached to the head bone at zero local offset, once.
					if(mainCamera.transform.parent != mHead.transform) {
						mainCamera.transform.SetParent(mHead.transform);
						mainCamera.transform.localPosition = Vector3.zero;
						mainCamera.transform.localRotation = new Quaternion();
					}
				}
				// 일반
				else {
					// Reparenting and resetting to mCameraPoint happen only when the parent
					// differs, so this runs once after the intro or death branch.
					if(mainCamera.transform.parent != transform) {
						mainCamera.transform.SetParent(transform);
						mainCamera.transform.localPosition = mCameraPoint;
						mainCamera.transform.localRotation = new Quaternion();
					}

					// 카메라 좌표 수정
					if(mRecoilCamera != 0) {
						// Camera recoil becomes a pitch tilt; within ±0.05 it is zeroed and the
						// rotation reset so no tiny tilt remains.
						if(mRecoilCamera < 0.05f && mRecoilCamera > -0.05f) {
							mRecoilCamera = 0;
							mainCamera.transform.localRotation = new Quaternion();
						}
						else {
							mainCamera.transform.localRotation = Quaternion.Euler(mRecoilCamera, 0, 0);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Applies the base motion, then sets per-weapon frame counts and side effects. Weapon types
	/// not listed keep the frame count base.SetMotion left.
	/// </summary>
	public override void SetMotion(MOTION motion) {
		base.SetMotion(motion);

		WeaponData ewd = GetEquipedWeaponData();
		switch(motion) {
		case MOTION.MOTION_SHOOT:
			switch(mWeaponType) {
			// Shot motion lengths per type; FixedUpdate's burst uses frame 4 of this motion.
			case WeaponData.WEAPON_TYPE.PISTOL			: mMotionTotalFrame = 9;	break;
			case WeaponData.WEAPON_TYPE.SUBMACHINE_GUN	: mMotionTotalFrame = 5;	break;
			case WeaponData.WEAPON_TYPE.ASSAULT_RIFLE	: mMotionTotalFrame = 5;	break;
			case WeaponData.WEAPON_TYPE.SHOTGUN			: mMotionTotalFrame = 5;	break;
			case WeaponData.WEAPON_TYPE.BAZOOKA			: mMotionTotalFrame = 10;	break;
			case WeaponData.WEAPON_TYPE.MINIGUN			: mMotionTotalFrame = 8;	break;
			}
			mAnimator.SetTrigger("Shoot");

			// Every shoot motion starts the cooldown, including the empty-magazine click in Shoot.
			ewd.SetCooldownFrame();
			break;

		case MOTION.MOTION_RELOAD:
			switch(mWeaponType) {
			case WeaponData.WEAPON_TYPE.PISTOL			: mMotionTotalFrame = 47;	break;
			case WeaponData.WEAPON_TYPE.SUBMACHINE_GUN	: mMotionTotalFrame = 58;	break;
			case WeaponData.WEAPON_TYPE.ASSAULT_RIFLE	: mMotionTotalFrame = 58;	break;
			case WeaponData.WEAPON_TYPE.SHOTGUN			: mMotionTotalFrame = 28;	break;
			case WeaponData.WEAPON_TYPE.BAZOOKA			: mMotionTotalFrame = 60;	break;
			case WeaponData.WEAPON_TYPE.MINIGUN			: mMotionTotalFrame = 60;	break;
			}

			// The reload countdown is set first because the motion length is derived from it.
			ewd.SetReloadFrame(GetReloadFrame());

			// The animation speed is the clip's nominal frame count divided by the countdown, so
			// the reload animation stretches or shrinks to fill exactly the countdown, which then
			// becomes the motion length.
			float speed			= mMotionTotalFrame / ewd.mReloadCountdown;

			mAnimator.speed		= mAnimationSpeed * speed;
			mMotionTotalFrame	= (int)ewd.mReloadCountdown;

			SoundManager.GetInstance().Play(SoundManager.SOUND.CLIP_OUT);

			mAnimator.SetTrigger("Reload");

			GameProcess gameProcess = GameProcess.GetInstance();
			// The reload button animates over the same frame count as the motion.
			gameProcess.GetReloadButton().Play(mMotionTotalFrame);

			break;
		
		case MOTION.MOTION_CHANGE_WEAPON:
			// The change motion is 10 frames; FixedUpdate swaps the model at frame 5.
			mMotionTotalFrame = 10;

			if(SoundManager.GetInstance() != null) {
				SoundManager.GetInstance().Play(SoundManager.SOUND.DRAW);
			}

			mAnimator.SetTrigger("ChangeWeapon");

			break;

		case MOTION.MOTION_DEATH_PLAYER:
			// Death plays at 70% animation speed for 60 frames.
			mAnimator.speed		= mAnimationSpeed * 0.7f;
			mMotionTotalFrame	= 60;
			break;
		}
	}

	/// <summary>
	/// Adds or subtracts hp, clamped to 0..mStat_Hp, then refreshes the hp bar and groggy overlay.
	/// </summary>
	public void AddHp(float add) {
		mHp += add;
		if(mHp > mStat_Hp) {
			mHp = mStat_Hp;
		}
		else if(mHp < 0) {
			mHp = 0;
		}

		GameProcess gameProcess = GameProcess.GetInstance();
		gameProcess.GetPlayerInfo().SetPlayerHP(mHp, mStat_Hp);
		
		// groggy
		gameProcess.GetGroggyEffect().color = new Color(1.0f, 1.0f, 1.0f, GetGroggyAlpha());
	}

	/// <summary>
	/// Caps damage so hp does not drop below minHp: hp 10, minHp 1 and damage 15 become 9. Returns
	/// 0 when hp is already at or below minHp.
	/// </summary>
	public float Damage(float damage, bool effect, float minHp) {
		float maxDamage = mHp - minHp;
		if(damage > maxDamage) {
			damage = maxDamage;
		}
		if(damage <= 0) {
			return 0;
		}
		return Damage(damage, effect);
	}

	// 플레이어에게 데미지가 들어가면 호출
	public float Damage(float damage, bool effect) {
		// Returns -1 when a shield absorbs the hit or the base damage is not applied; otherwise
		// returns the damage after the poison increase.
		GameProcess gameProcess = GameProcess.GetInstance();

		// 보호막 발동
		if(effect && mHp > 0 && UseShield()) {
			// A shield is tried only for hits with effects on a living player; one charge is spent
			// and the stored item count drops by one.
			GlobalData.getItemData().calItemValue(7, -1);
			gameProcess.UpdateShieldCount();

			GameObject shieldEffect = gameProcess.GetShieldEffect();
			if(shieldEffect != null) {
				shieldEffect.SetActive(true);
				shieldEffect.GetComponent<Animator>().SetTrigger("Show");
			}

			// 바늘 돌림
			SetBuffDebuff(BuffDebuff.BUFF_DEBUFF.DEBUFF_DAMAGE, 5, 0, 0);

			// An absorbed hit still gives a small shake and a short damage debuff, but hp is
			// untouched.
			SetShake(1.0f);

			SoundManager.GetInstance().Play(SoundManager.SOUND.SHIELD, 0.3f);

			return -1;
		}

		// 중독 -	20% 더 강한 충격
		if(GetBuffDebuff(BuffDebuff.BUFF_DEBUFF.DEBUFF_POISON) != null) {
			// Poison raises damage by 20% before the base reduction: 10 becomes 12.
			damage *= 1.2f;
		}

		float realDamage = 0.0f;
		// A negative result from base.Damage_ means nothing was applied; hp UI and stats update
		// only otherwise.
		if((realDamage = base.Damage_(damage)) >= 0.0f) {
			gameProcess.GetPlayerInfo().SetPlayerHP(mHp, mStat_Hp);

			// groggy
			gameProcess.GetGroggyEffect().color = new Color(1.0f, 1.0f, 1.0f, GetGroggyAlpha());

			// The damage total records the reduced amount from the base, while the return value is
			// the amount before reduction.
			GameResultData.mDamage += realDamage;

			gameProcess.MinusRankScore();

			if(effect) {
				// 바늘 돌림
				SetBuffDebuff(BuffDebuff.BUFF_DEBUFF.DEBUFF_DAMAGE, 20, 0, 0);

				// 몸 흔들림
				SetShake();
			}
			if(mHp <= 0) {
				// In tutorial stage play a lethal hit leaves 1 hp instead of killing: hp -3 gets
				// +4.
				if(GameStartData.mTutorial && GameStartData.mGameType == GameDefine.GAMETYPE.STAGE) {
					AddHp(-mHp + 1);
				}
				else {
					Death();
				}
			}

			return damage;
		}
		else {
			return -1;
		}
	}

	// 몇몇 BuffDebuff은 오버라이딩됨
	public override bool SetBuffDebuff(BuffDebuff.BUFF_DEBUFF buffdebuff, int frame, float power, int repeat) {
		// 상태 효과 버프는 저항력에 의해 지속 시간이 작아짐
		if(	(buffdebuff == BuffDebuff.BUFF_DEBUFF.DEBUFF_BLIND	||	// 실명
			buffdebuff == BuffDebuff.BUFF_DEBUFF.DEBUFF_SICK	||	// 역병
			buffdebuff == BuffDebuff.BUFF_DEBUFF.DEBUFF_STUN	)		// 스턴
			) {
				// Blind, sick and stun are shortened by resistance percent: 100 frames at 30
				// resistance become 70.
				frame -= (int)(frame * mStat_Resistance / 100.0f);
		}

		// Every buff or debuff set through the player lasts at least 10 frames, whatever was
		// requested.
		if(frame < 10) {
			frame = 10;
		}

		bool ret = base.SetBuffDebuff(buffdebuff, frame, power, repeat);

		// Blind changes shading, so shaders are refreshed both here and when it ends in
		// OnBuffDebuffEnd.
		if(buffdebuff == BuffDebuff.BUFF_DEBUFF.DEBUFF_BLIND) {
			GameProcess gameProcess = GameProcess.GetInstance();
			gameProcess.RefreshShader();
			gameProcess.RefreshEnemyShader();
		}

		return ret;
	}

	public override void OnBuffDebuffEnd(BuffDebuff.BUFF_DEBUFF buffdebuff) {
		if(buffdebuff == BuffDebuff.BUFF_DEBUFF.DEBUFF_BLIND) {
			GameProcess gameProcess = GameProcess.GetInstance();
			gameProcess.RefreshShader();
			gameProcess.RefreshEnemyShader();
		}
	}

	/// <summary>
	/// 1 means no blind darkening.
	/// </summary>
	public float GetBlindColorMultiply() {
		BuffDebuff blind = GetBuffDebuff(BuffDebuff.BUFF_DEBUFF.DEBUFF_BLIND);
		if(blind != null) {
			return blind.GetBlindColorMultiply_();
		}

		return 1;
	}

	public float GetGroggyAlpha() {
		float alpha = 0;
		// No overlay above 90% hp; below that alpha rises linearly to 1 at 0 hp: max 100 and hp 45
		// give 1 - 45/90 = 0.5.
		if(mHp < mStat_Hp * 0.9f) {
			alpha = ((1 - (mHp / (mStat_Hp * 0.9f))));
		}
		return alpha;
	}

	public Vector3 GetCameraPoint() {
		return mCameraPoint;
	}

	public GameObject GetWeapon() {
		return mWeapon;
	}

	// 플레이어 사망시 호출
	public void Death() {
		// Death hides the UI, removes control and aim, then unequips so RefreshWeapon destroys the
		// held model without making a new one.
		GameProcess.GetInstance().GetMainUI().Hide();
		SetControlable(false);
		mRotateX						= 0;
		mRotateY						= 0;
		mWeaponType						= WeaponData.WEAPON_TYPE.NONE;
		// The equipped slot is saved as the last one before being cleared.
		mLastEquipedWeaponDataIdx		= mWeaponDataIdx;
		mWeaponDataIdx					= -1;
		RefreshWeapon();
		SetMotion(MOTION.MOTION_DEATH_PLAYER);
	}

	// 무기 장착
	public void EquipWeapon(int weaponDataIdx, bool changeAnimation) {
		// 무기 들기 모션 시작
		if(changeAnimation) {
			// With animation the model swap waits for frame 5 of the change motion; without it the
			// animator goes idle and the swap happens at the end of this method.
			SetMotion(MOTION.MOTION_CHANGE_WEAPON);
		}
		// 또는 idle 호출
		else {
			mAnimator.SetTrigger("Idle");
		}

		// 원래 무기와 장착될 무기가 다를 때
		if(mWeaponDataIdx != weaponDataIdx) {
			// Equipping the slot already held keeps both indices and the cached type; only
			// animation and model refresh happen.
			mLastEquipedWeaponDataIdx	= mWeaponDataIdx;
			mWeaponDataIdx				= weaponDataIdx;
			// The slot must be filled; an empty slot would be dereferenced here.
			mWeaponType					= WeaponData.GetWeaponType(mWeaponDataList[mWeaponDataIdx].mWeaponIdx);

			if(mWeaponInfo != null) {
				mWeaponInfo.SetWeaponInfo(GetEquipedWeaponData(), GetNextWeaponData());
			}
		}
			
		// 캐릭터 애니메이션 셋팅
		if(mWeaponType == WeaponData.WEAPON_TYPE.ASSAULT_RIFLE) {
			// Assault rifles share animator value 1 instead of their own enum value.
			mAnimator.SetInteger("WeaponType", 1);
		}
		else {
			mAnimator.SetInteger("WeaponType", (int)mWeaponType);
		}

		// 무기 들기 모션 시작 하지 않았을 때 예외처리
		if(!changeAnimation) {
			RefreshWeapon();
		}
	}

	/// <summary>
	/// Rebuilds the held weapon model from the equipped slot, placing it in the right hand with a
	/// per-model offset and moving the muzzle flash to its FireSpot.
	/// </summary>
	public void RefreshWeapon() {
		if(mWeapon != null) {
			// 플레이어에 달린 총을 분리
			if(mMuzzleFlash != null) {
				// The muzzle flash is moved to the player before Destroy, because destroying the
				// weapon would also destroy its children, including the flash.
				mMuzzleFlash.transform.SetParent(transform);
			}
			Destroy(mWeapon);
		}

		if(mWeaponDataIdx != -1) {
			PrefabManager.WEAPON weaponIdx = mWeaponDataList[mWeaponDataIdx].mWeaponIdx;

			// 무기 생성
			PrefabManager prefabManager = PrefabManager.GetInstance();
			mWeapon = Instantiate(prefabManager.GetWeaponPrefab(weaponIdx), Vector3.zero, new Quaternion());
			// From here on this local transform shadows the player's own transform and refers to
			// the new weapon, and later to the muzzle flash.
			Transform transform = mWeapon.transform;

			// 무기 위치 수정
			transform.SetParent(mBone_RightHand.transform);
			// Fixed hand rotation for all models; only position and muzzle scale vary per weapon
			// below.
			transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 90));
			transform.localScale = new Vector3(1, 1, 1);

			// Muzzle scale stays 1 for models whose case does not set it, and for any weapon with
			// no case.
			float muzzleScale = 1.0f;

			switch(weaponIdx) {
				case PrefabManager.WEAPON.COLT1911			: 			transform.localPosition = new Vector3(0.082f, -0.01f, 0.021f);			muzzleScale = 0.6f; break;
				case PrefabManager.WEAPON.GLOCK18			: 			transform.localPosition = new Vector3(0.157f, -0.01f, 0.047f);			muzzleScale = 0.6f; break;
				case PrefabManager.WEAPON.REVOLVER			: 			transform.localPosition = new Vector3(0.157f, -0.01f, 0.068f);			muzzleScale = 0.9f; break;

				case PrefabManager.WEAPON.UZI					: 			transform.localPosition = new Vector3(0.26f, -0.049f, 0.129f);			muzzleScale = 0.8f; break;
				case PrefabManager.WEAPON.P90					: 			transform.localPosition = new Vector3(0.26f, 0.002f, 0.246f);				muzzleScale = 0.8f; break;
				case PrefabManager.WEAPON.K_9					: 			transform.localPosition = new Vector3(0.247f, 0.002f, 0.125f);			muzzleScale = 0.7f; break;
				case PrefabManager.WEAPON.MP_5				: 	transform.localPosition = new Vector3(0.176f, 0.002f, 0.081f);				break;
				case PrefabManager.WEAPON.UMP45			: 			transform.localPosition = new Vector3(0.163f, -0.028f, 0.078f);			muzzleScale = 0.8f; break;
				
				case PrefabManager.WEAPON.M16					: 	transform.localPosition = new Vector3(0.249f, -0.028f, 0.064f);				break;
				case PrefabManager.WEAPON.FAMAS_F1			: 			transform.localPosition = new Vector3(0.299f, -0.028f, 0.116f);			muzzleScale = 0.9f; break;
				case PrefabManager.WEAPON.SCAR_L				: 	transform.localPosition = new Vector3(0.13f, -0.028f, 0.019f);				break;
				case PrefabManager.WEAPON.AK47				: 			transform.localPosition = new Vector3(0.14f, -0.028f, 0.07f);			break;
				case PrefabManager.WEAPON.G36K				: 	transform.localPosition = new Vector3(0.101f, -0.028f, 0.044f);			muzzleScale = 0.9f; break;
				case PrefabManager.WEAPON.IZH_43				: 			transform.localPosition = new Vector3(0.086f, -0.028f, 0.153f);			muzzleScale = 1.1f; break;
				
				case PrefabManager.WEAPON.KSG_15				: 			transform.localPosition = new Vector3(0.125f, -0.028f, 0.066f);			muzzleScale = 0.9f; break;
				case PrefabManager.WEAPON.SPAS_12				: 			transform.localPosition = new Vector3(0.067f, -0.028f, 0.081f);			muzzleScale = 1.1f; break;
				case PrefabManager.WEAPON.M4_SUPER_90			: 	transform.localPosition = new Vector3(0.143f, -0.028f, 0.069f);				break;
				case PrefabManager.WEAPON.SAWED_OFF_SHOTGUN	: 		transform.localPosition = new Vector3(0.173f, -0.028f, 0.169f);			break;
				case PrefabManager.WEAPON.RPG_7				: 			transform.localPosition = new Vector3(0.222f, -0.067f, 0.011f);			muzzleScale = 2.0f;	break;
				case PrefabManager.WEAPON.M134				: 	transform.localPosition = new Vector3(0.022f, 0.32f, 0.197f);				muzzleScale = 1.3f;	break;
			}

			mMuzzleFlash.transform.localScale = new Vector3(muzzleScale, muzzleScale, muzzleScale);

			if(mWeapon != null) {
				mFireSpot = GameProcess.GetTransformInChildren(mWeapon, "FireSpot");
				// Without a FireSpot an error is logged and the flash stays on the player.
				if(mFireSpot == null) {
					Debug.LogError(mWeapon.name + "의 FireSpot을 찾을 수 없음");
					return;
				}

				// 플레이어의 FireSpot에 플레이어 소유의 MuzzleFlash를 붙임
				transform = mMuzzleFlash.transform;
				transform.SetParent(mFireSpot.transform);
				transform.localPosition = Vector3.zero;
				// World rotation is reset, not local, so the flash is unrotated in world space at
				// the moment of attachment.
				transform.rotation = new Quaternion();
			}
		}
	}

	/// <summary>
	/// Player death ends the game through GameProcess.
	/// </summary>
	public override void OnDeath() {
		GameProcess.GetInstance().GameOver();
	}

	// 재장전 클립 끼우기
	public override void OnReloadClipIn() {
		// Clip-in animation event: shotguns load one shell per event and others refill at once.
		SoundManager.GetInstance().Play(SoundManager.SOUND.CLIP_IN);

		WeaponData ewd = GetEquipedWeaponData();
		
		// 산탄총은 한발씩 증가
		if(WeaponData.GetWeaponType(ewd.mWeaponIdx) == WeaponData.WEAPON_TYPE.SHOTGUN) {
			ewd.Reload(1);

			// A shotgun restarts its reload motion while the magazine is below capacity and
			// reserve is not zero, so shells load one per cycle.
			if(ewd.mBullet < ewd.mStat_Magazine && ewd.mLeftBullet != 0) {
				SetMotion(MOTION.MOTION_RELOAD);
			}
		}
		else {
			ewd.Reload();
		}
		mWeaponInfo.RefreshBulletCount();

		// 날라가는 콜트같은 애니메이션 처리
		PrefabManager.WEAPON weaponIdx = ewd.mWeaponIdx;
		// Glock and Colt reset the animator Motion value after clip-in.
		if(weaponIdx == PrefabManager.WEAPON.GLOCK18 || weaponIdx == PrefabManager.WEAPON.COLT1911) {
			mAnimator.SetInteger("Motion", 0);
		}

		// RPG타입 로켓트 처리
		if(ewd.mWeaponIdx == PrefabManager.WEAPON.RPG_7 && ewd.mBullet > 0) {
			// The RPG's rocket mesh is shown again once it holds a round; Shoot hides it when the
			// magazine empties.
			Transform rocket = GameProcess.GetTransformInChildren(mWeapon, "scp_we_ammo_rocket_launcher_01_rocket");
			if(rocket != null) {
				rocket.gameObject.SetActive(true);
			}
		}
	}

	// 재장전 볼트당기기
	public override void OnReloadBoltPull() {
		// 산탄총 애니메이션 처리
		WeaponData ewd = GetEquipedWeaponData();
		// Shotguns reset the animator Motion value on bolt pull.
		if(WeaponData.GetWeaponType(ewd.mWeaponIdx) == WeaponData.WEAPON_TYPE.SHOTGUN) {
			mAnimator.SetInteger("Motion", 0);
		}

		SoundManager.GetInstance().Play(SoundManager.SOUND.BOLT_PULL);
	}

	/// <summary>
	/// type : SHOOT_TYPE설정 (NORMAL : 발사속도의 영향을 받음, CONTINUOUS : 발사속도와 상관없이 무조건 발사)
	/// </summary>
	public bool Shoot(SHOOT_TYPE shootType) {
		// Checks run in order: cooldown for NORMAL only, allowed motion, then ammo. Returns true
		// only when a shot was actually fired.
		WeaponData ewd = GetEquipedWeaponData();
		if(ewd.mCooldownFrame > 0 && shootType != SHOOT_TYPE.CONTINUOUS) {
			return false;
		}

		if(WeaponData.GetWeaponType(ewd.mWeaponIdx) == WeaponData.WEAPON_TYPE.SHOTGUN) {
			// Shotguns may also fire during their own reload motion; other weapons only from
			// normal or shoot motions.
			if(mMotion != MOTION.MOTION_NORMAL && mMotion != MOTION.MOTION_SHOOT && mMotion != MOTION.MOTION_RELOAD) {
				return false;
			}
			// A shotgun interrupts its reload to fire only with at least 2 shells loaded.
			if(mMotion == MOTION.MOTION_RELOAD && ewd.mBullet < 2) {
				return false;
			}
		}
		else {
			if(mMotion != MOTION.MOTION_NORMAL && mMotion != MOTION.MOTION_SHOOT) {
				return false;
			}
		}

		// 실탄이 없으면 총을 까고 실탄을 채움
		if(ewd.mBullet == 0 && !IsBulletTime()) {
			// An empty magazine in a burst follow-up only clicks and plays the shoot motion.
			// During bullet time an empty magazine is allowed to fire.
			if(shootType == SHOOT_TYPE.CONTINUOUS) {
				SoundManager.GetInstance().Play(SoundManager.SOUND.EMPTY);
				SetMotion(MOTION.MOTION_SHOOT);
			}
			else {
				// 다른 무기 장전 확인
				if(ewd.mLeftBullet == 0) {
					// 비교 무기가 하나일 경우 가시하지 않음
					if(mWeaponDataIdx == GetNextWeaponDataIdx()) {
						// If the next weapon with ammo is this one, it only clicks and sets a
						// cooldown so clicks are spaced out.
						SoundManager.GetInstance().Play(SoundManager.SOUND.EMPTY);

						// 쿨다운 걸기
						ewd.SetCooldownFrame();
					}
					else {
						// Otherwise it switches weapons when the reserve is empty or reloads when
						// it is not.
						ChangeWeapon();
					}
				}
				else {
					ReloadWeapon();
				}
			}

			// No shot fires this call in any empty-magazine case.
			return false;
		}

		// 사격
		GameProcess gameProcess = GameProcess.GetInstance();

		// 글록 점사
		if(shootType == SHOOT_TYPE.NORMAL && ewd.mWeaponIdx == PrefabManager.WEAPON.GLOCK18) {
			// Only NORMAL shots set the burst, so follow-ups do not restart it.
			mContinuousFire = 2;
		}

		// Weapons without a case keep NONE and fire silently.
		SoundManager.SOUND shootSound = SoundManager.SOUND.NONE;
		switch(ewd.mWeaponIdx) {
		case PrefabManager.WEAPON.AK47				: shootSound = SoundManager.SOUND.SHOT_AK47;			break;
		case PrefabManager.WEAPON.COLT1911			:
		case PrefabManager.WEAPON.GLOCK18			: shootSound = SoundManager.SOUND.SHOT_COLT1911;		break;
		case PrefabManager.WEAPON.G36K				: shootSound = SoundManager.SOUND.SHOT_G36;				break;
		case PrefabManager.WEAPON.M4_SUPER_90		: shootSound = SoundManager.SOUND.SHOT_M4SUPER;			break;
		case PrefabManager.WEAPON.M134				: shootSound = SoundManager.SOUND.SHOT_M134;			break;
		case PrefabManager.WEAPON.MP_5				: shootSound = SoundManager.SOUND.SHOT_MP5;				break;
		case PrefabManager.WEAPON.UZI				: shootSound = SoundManager.SOUND.SHOT_UZI;				break;
		case PrefabManager.WEAPON.P90				: shootSound = SoundManager.SOUND.SHOT_P90;				break;
		case PrefabManager.WEAPON.K_9				: shootSound = SoundManager.SOUND.SHOT_THOMPSON;		break;
		case PrefabManager.WEAPON.REVOLVER			: shootSound = SoundManager.SOUND.SHOT_COLT1911;		break;
		case PrefabManager.WEAPON.M16				:
		case PrefabManager.WEAPON.SCAR_L			: shootSound = SoundManager.SOUND.SHOT_AK47;			break;
		case PrefabManager.WEAPON.SAWED_OFF_SHOTGUN	:
		case PrefabManager.WEAPON.IZH_43			:
		case PrefabManager.WEAPON.SPAS_12			:
		case PrefabManager.WEAPON.KSG_15			: shootSound = SoundManager.SOUND.SHOT_M4SUPER;			break;
		case PrefabManager.WEAPON.FAMAS_F1			:
		case PrefabManager.WEAPON.UMP45				: shootSound = SoundManager.SOUND.SHOT_P90;				break;
		case PrefabManager.WEAPON.RPG_7				: shootSound = SoundManager.SOUND.BAZOOKA;				break;
		}
		if(shootSound != SoundManager.SOUND.NONE) {
			SoundManager.GetInstance().Play(shootSound);
		}

		// Ammo is spent only outside bullet time and outside tutorial step 1, where each shot
		// instead adds 20 progress, so five shots complete it.
		if(!IsBulletTime()) {
			// 튜토리얼일 경우 무한탄창
			if(gameProcess.GetTutorial().GetStep() == 1) {
				gameProcess.GetTutorial().AddPercent(20);
			}
			else {
				ewd.BulletMinus();
			}
			mWeaponInfo.RefreshBulletCount();
		}
		else {
			// 불릿타임
			gameProcess.GetBulletTimeShot().Play();
		}

		SetRecoil(0.5f);

		SetMotion(MOTION.MOTION_SHOOT);

		if(mMuzzleFlash != null) {
			mMuzzleFlash.GetComponent<MuzzleFlash>().On(55);
		}

		// The tally is reset before the rays so the combo check below sees only this shot.
		mSRR.mHitCount = 0;
		mSRR.mHeadShotCount = 0;

		// 카메라 방향으로 레이가 쏘아짐
		GameObject mainCamera = gameProcess.GetMainCamera();

		// The stat is truncated to an int: a single pellet goes straight ahead, while a value of 0
		// casts no ray.
		int multishot = (int)ewd.mStat_Multishot;
		if(multishot == 1) {
			ShootRaycast(mainCamera.transform.forward);
		}
		else {
			for(int i = 0; i < multishot; i++) {
				// Each pellet's forward x is jittered by up to ±0.12 and y by up to ±0.08, giving
				// a wider horizontal than vertical spread.
				ShootRaycast(new Vector3(mainCamera.transform.forward.x + Random.Range(-0.12f, 0.12f), mainCamera.transform.forward.y + Random.Range(-0.08f, 0.08f), mainCamera.transform.forward.z));
			}
		}
		
		// 콤보 체크
		if(mSRR.mHitCount > 0) {
			// Combo: any headshot adds the headshot count and updates the mission and message; a
			// hit with no headshot resets it to 0; a full miss leaves it as it was.
			if(mSRR.mHeadShotCount > 0) {
				GameResultData.mHeadShot += mSRR.mHeadShotCount;

				GameResultData.mCombo += mSRR.mHeadShotCount;

				// 콤보 미션 체크
				gameProcess.MissionCheck_Headshot(GameResultData.mCombo);

				// 콤보 메세지
				gameProcess.GetHeadshotMessage().Show(GameResultData.mCombo);

			}
			else {
				GameResultData.mCombo = 0;
			}
		}

		// RPG타입 로켓트 처리
		if(ewd.mWeaponIdx == PrefabManager.WEAPON.RPG_7 && ewd.mBullet == 0 && !IsBulletTime()) {
			// The RPG's visible rocket is hidden once the magazine is empty outside bullet time.
			Transform rocket = GameProcess.GetTransformInChildren(mWeapon, "scp_we_ammo_rocket_launcher_01_rocket");
			if(rocket != null) {
				rocket.gameObject.SetActive(false);
			}
		}

		return true;
	}

	/// <summary>
	/// Keeps the current target until it dies or loses its linked target, otherwise moves to the
	/// nearest enemy within 999999 units.
	/// </summary>
	public void SetAutoTarget() {
		// Counts steps on the current target; it drives the aim speed ramp and is reset on every
		// target change.
		mAutoTargetFrame++;

		if(mAutoTargetEnemy != null) {
			// 끝까지 지정한 적 죽이기
			if(mAutoTargetEnemy.GetLinkedTarget() != null && mAutoTargetEnemy.GetHp() > 0) {
				// 에임을 다른 Bone으로 옮겨주기
				if(mAutoTargetBone != mAutoTargetEnemy.GetHead()) {
					// While the target is kept its aim is moved to the head, once, since the bone
					// then matches.
					SetAutoTarget(mAutoTargetEnemy, mAutoTargetEnemy.GetHead());
				}

				return;
			}

			else if(mAutoTargetEnemy.GetHp() <= 0) {
				// A dead target is dropped and a new one is chosen below in the same call.
				ResetAutoTarget();
			}
		}

		Enemy enemy				= GameProcess.GetInstance().GetNearEnemy(gameObject, 999999);
		Transform bone			= null;

		// If the nearest enemy is the current target (alive but not linked) nothing changes.
		if(enemy != null && enemy != mAutoTargetEnemy) {
			// Bullet time always aims at the head; otherwise the murderer type is aimed at the hip
			// and every other type at the head.
			if(IsBulletTime()) {
				bone			= enemy.GetHead();
			}
			else {
			switch(enemy.GetEnemyIdx()) {
			case PrefabManager.ENEMY.ZOMBIE_TANK		:	bone = enemy.GetHead();		break;
			case PrefabManager.ENEMY.ZOMBIE_MURDERER	:	bone = enemy.GetHip();		break;
			case PrefabManager.ENEMY.ZOMBIE_OPPRESSOR	:	bone = enemy.GetHead();		break;

			default										:	bone = enemy.GetHead();		break;
			}
			}

			// 에임을 옮겨주기
			SetAutoTarget(enemy, bone);
		}

	}

	public void SetAutoTarget(Enemy enemy, Transform bone) {
		// A new random offset of up to ±1 per axis, a per-type fixed offset and a frame reset
		// apply only when enemy or bone changes.
		if(mAutoTargetEnemy != enemy || mAutoTargetBone != bone) {
			mAutoTargetGap			= new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f));
			mAutoTargetFixedGap		= Vector3.zero;

			if(enemy != null) {
				switch(enemy.GetEnemyIdx()) {
				case PrefabManager.ENEMY.ZOMBIE_OPPRESSOR	: mAutoTargetFixedGap = new Vector3(0, -0.5f, 0); break;
				case PrefabManager.ENEMY.ZOMBIE_RUGGER_MEN	: mAutoTargetFixedGap = new Vector3(0, -0.2f, 0); break;
				}
			}

			mAutoTargetFrame = 0;
		}
		mAutoTargetEnemy		= enemy;
		mAutoTargetBone			= bone;

		// The aim speed restarts at 0.7 on every call, changed target or not.
		mAutoTargetAimSpeed		= 0.7f;
	}

	public void ResetAutoTarget() {
		mAutoTargetEnemy		= null;
		mAutoTargetBone			= null;

		mAutoTargetAimSpeed		= 0;

		mAutoTargetFrame		= 0;
	}

	/// <summary>
	/// Used by auto-play to decide whether to fire; stage geometry is not in the mask, so it does
	/// not block the check.
	/// </summary>
	public bool CheckRay() {
		GameObject mainCamera = GameProcess.GetInstance().GetMainCamera();
		return Physics.Raycast(mainCamera.transform.position, mainCamera.transform.forward, 100, mAutoShootRaycastLayerMask);
	}
	void ShootRaycast(Vector3 direction) {
		GameProcess gameProcess = GameProcess.GetInstance();
		GameObject mainCamera = gameProcess.GetMainCamera();

		RaycastHit hit;
		// RaycastAll returns hits in no set order, so the loop below picks them nearest first
		// itself.
		RaycastHit[] hits = Physics.RaycastAll(mainCamera.transform.position, direction, 100, mShootRaycastLayerMask);
		if(hits != null) {
			// pierceCount counts hits already passed through; it raises and darkens damage popups
			// for farther hits.
			int pierceCount = 0;
			int hitCount = hits.Length;
			int i;

			int k;
			int temp;
			// check marks hits already processed or excluded.
			bool[] check = new bool[hitCount];
			for(k = 0; k < hitCount; k++) {
				check[k] = false;
			}

			for(int j = 0; j < hitCount; j++) {
				// 가까운 순으로 선택
				temp = -1;
				for(i = 0; i < hitCount; i++) {
					// Selection by distance: each pass takes the nearest unmarked hit, O(n²) over
					// the hits.
					if(!check[i] && (temp == -1 || hits[temp].distance > hits[i].distance)) {
						temp = i;
					}
				}
				// -1 means every hit is marked, for example once all colliders of a hit enemy were
				// excluded.
				if(temp == -1) {
					break;
				}
				hit = hits[temp];
				check[temp] = true;

				PrefabManager prefabManager = PrefabManager.GetInstance();
				int layerEnemyBone = LayerMask.NameToLayer("ENEMY_BONE");
				int layerProp = LayerMask.NameToLayer("PROP");
				WeaponData ewd = GetEquipedWeaponData();

				// 피격 효과
				if(mWeaponType != WeaponData.WEAPON_TYPE.BAZOOKA) {
					// Non-bazooka hits spawn a particle facing the camera; on enemy bones it is
					// shifted by -0.5 along its forward vector, and it gets a random roll.
					GameObject hitEff = gameProcess.AddGameObject(Instantiate(prefabManager.GetEffectPrefab((mWeaponType == WeaponData.WEAPON_TYPE.BAZOOKA) ? PrefabManager.EFFECT.EFFECT_BAZOOKA : PrefabManager.EFFECT.HIT_PARTICLE), hit.point, new Quaternion()));
					hitEff.transform.LookAt(mainCamera.transform);
					if(hit.collider.gameObject.layer == layerEnemyBone) {
						hitEff.transform.Translate(hitEff.transform.forward * -0.5f);
					}
					hitEff.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(0.0f, 360.0f)));
				}

				Enemy.COLLISION_PART		collisionPart = Enemy.COLLISION_PART.ETC;
				GameProcess.AttackInfo		attackInfo = null;

				// A bazooka explodes at the first hit point; its pierce roll below never
				// continues, so only the nearest hit explodes.
				if(mWeaponType == WeaponData.WEAPON_TYPE.BAZOOKA) {
					attackInfo = GetAttackPower(GetEquipedWeaponData(), null, collisionPart);
					float power = attackInfo.mFinalPower;
					gameProcess.Explosion(hit.point.x, hit.point.y, hit.point.z, power, 5, ewd.mWeaponIdx);
				}
				else {
					// 적
					if(hit.collider.gameObject.layer == layerEnemyBone) {
						Enemy enemy = hit.collider.GetComponentInParent<Enemy>();

						// Collider names map to body parts. The gas mask is disabled and counts as
						// a headshot but keeps part ETC, so it deals no damage.
						string objName = hit.collider.name;
						if(objName.Equals("Head_jnt") || objName.Equals("Head")) {
							collisionPart = Enemy.COLLISION_PART.HEAD;
							mSRR.mHeadShotCount++;
						}
						else if(objName.Equals("Chest_jnt") || objName.Equals("Body_int")) {
							collisionPart = Enemy.COLLISION_PART.BODY;
						}
						else if(objName.Equals("Arm_Right_jnt") || objName.Equals("Forearm_Right_jnt") || objName.Equals("UpperArm_Right_int") || objName.Equals("LowerArm_Right_int")) {
							collisionPart = Enemy.COLLISION_PART.ARM;
						}
						else if(objName.Equals("Arm_Left_jnt") || objName.Equals("Forearm_Left_jnt") || objName.Equals("UpperArm_Left_int") || objName.Equals("LowerArm_Left_int")) {
							collisionPart = Enemy.COLLISION_PART.ARM;
						}
						else if(objName.Equals("UpperLeg_Right_jnt") || objName.Equals("LowerLeg_Right_jnt") || objName.Equals("UpperLeg_Right_int") || objName.Equals("LowerLeg_Right_int")) {
							collisionPart = Enemy.COLLISION_PART.LEG;
						}
						else if(objName.Equals("UpperLeg_Left_jnt") || objName.Equals("LowerLeg_Left_jnt") || objName.Equals("UpperLeg_Left_int") || objName.Equals("LowerLeg_Left_int")) {
							collisionPart = Enemy.COLLISION_PART.LEG;
						}
						else if(objName.Equals("GasMask_mesh")) {
							hit.collider.gameObject.SetActive(false);
							mSRR.mHeadShotCount++;
						}
						else if(objName.Equals("Items_ChainSaw_01")) {
							collisionPart = Enemy.COLLISION_PART.CHAINSAW;
						}

						// 데미지 인식
						float enemyDamage = 0;
						attackInfo = GetAttackPower(GetEquipedWeaponData(), enemy, collisionPart);
						// ETC hits skip enemy damage, so enemyDamage stays 0 and a "0" popup is
						// shown.
						if(collisionPart != Enemy.COLLISION_PART.ETC) {
							enemyDamage = enemy.Damage(attackInfo);
						}

						// 공격 들어감
						if(enemyDamage >= 0) {
							Vector3 uiPosition = mainCamera.GetComponent<Camera>().WorldToScreenPoint(hit.point);
							// Popups are raised 35 screen units plus 25 per pierced hit, scaled by
							// screen ratio: pierceCount 2 gives 85 times the ratio.
							uiPosition.y += (35 + pierceCount * 25) * GameProcess.GetScreenRatio();
							GameObject damageUI = gameProcess.AddUI(Instantiate(prefabManager.GetUIPrefab(PrefabManager.UI.ENEMY_DAMAGE), uiPosition, new Quaternion()));
							damageUI.transform.SetParent(gameProcess.GetMainUI().transform);
							Text damageText = damageUI.GetComponentInChildren<Text>();
							Color damageColor = new Color(1.0f, 1.0f, 1.0f);
							damageUI.transform.localScale *= 0.8f;
							if(collisionPart != Enemy.COLLISION_PART.ETC) {
								damageText.text = "" + (int)attackInfo.mFinalPower;
								
								// 크리티컬
								if(attackInfo.mCritical) {
									// Critical popups are twice the size and red.
									damageUI.transform.localScale *= 2;
									damageColor.r = 1.0f;
									damageColor.g = 0f;
									damageColor.b = 0f;
								}
							}
							else {
								damageText.text = "0";
							}

							// 관통 횟수에 따라 색 어둡게
							if(pierceCount > 0) {
								// Each pierce removes 20% of each channel, up to four: white
								// becomes 0.6 grey at two pierces and 0.2 from four on.
								int alpha = Mathf.Min(pierceCount, 4);
								damageColor.r -= (damageColor.r * 0.2f * alpha);
								damageColor.g -= (damageColor.g * 0.2f * alpha);
								damageColor.b -= (damageColor.b * 0.2f * alpha);
							}

							damageText.color = damageColor;
						}

						// Every enemy-bone hit counts as a hit for the combo, including ETC parts.
						mSRR.mHitCount++;

						// 같은 적의 다른 충돌체는 제외
						if(collisionPart != Enemy.COLLISION_PART.ETC) {
							// After damaging an enemy, its other colliders on this ray are marked
							// so one ray damages an enemy once; ETC hits skip this, so a ray can
							// pass a gas mask and still hit that enemy.
							for(int l = 0; l < hitCount; l++) {
								if(hits[l].collider.GetComponentInParent<Enemy>() == enemy) {
									check[l] = true;
								}
							}
						}
					}

					// 소품
					else if(hit.collider.gameObject.layer == layerProp) {
						// Props take damage with no part bonus; a damage popup is shown only for
						// explosive boxes.
						Prop prop = hit.collider.GetComponentInParent<Prop>();

						attackInfo = GetAttackPower(GetEquipedWeaponData(), null, collisionPart);
						prop.Damage(attackInfo);

						PrefabManager.PROP propIdx = prop.GetPropIdx();

						// 폭탄 상자
						if(propIdx == PrefabManager.PROP.EXPLOSIVE_BOX) {
							Vector3 uiPosition = mainCamera.GetComponent<Camera>().WorldToScreenPoint(hit.point);
							uiPosition.y += (35 + pierceCount * 25) * GameProcess.GetScreenRatio();
							GameObject damageUI = gameProcess.AddUI(Instantiate(prefabManager.GetUIPrefab(PrefabManager.UI.ENEMY_DAMAGE), uiPosition, new Quaternion()));
							damageUI.transform.SetParent(gameProcess.GetMainUI().transform);
							Text damageText = damageUI.GetComponentInChildren<Text>();
							Color damageColor = new Color(1.0f, 1.0f, 1.0f);
							damageUI.transform.localScale *= 0.8f;
							damageText.text = "" + (int)attackInfo.mFinalPower;
								
							// 크리티컬
							if(attackInfo.mCritical) {
								damageUI.transform.localScale *= 2;
								damageColor.r = 1.0f;
								damageColor.g = 0f;
								damageColor.b = 0f;
							}

							// 관통 횟수에 따라 색 어둡게
							if(pierceCount > 0) {
								int alpha = Mathf.Min(pierceCount, 4);
								damageColor.r -= (damageColor.r * 0.2f * alpha);
								damageColor.g -= (damageColor.g * 0.2f * alpha);
								damageColor.b -= (damageColor.b * 0.2f * alpha);
							}

							damageText.color = damageColor;
						}
					}
				}
				
				// 불꽃 생성
				{
					// Spark count, force and scale follow the weapon's relative power: 1.5 gives
					// 10 sparks.
					int sparkCount			= (int)(7 * ewd.GetRelativePower());
					float moveForce			= ewd.GetRelativePower();
					float sparkScale		= ewd.GetRelativePower();
					Spark.TYPE sparkType	= Spark.TYPE.NORMAL;

					if(attackInfo != null) {
						if(attackInfo.mCritical) {
							sparkType = Spark.TYPE.CRITICAL;
						}
						// A barrier on the enemy overrides the critical spark type.
						if(attackInfo.mEnemy != null && attackInfo.mEnemy.GetBuffDebuff(BuffDebuff.BUFF_DEBUFF.BUFF_BARRIER) != null) {
							sparkType = Spark.TYPE.BARRIER;
						}
					}

					// ETC hits from non-bazooka weapons, including every prop and stage hit, show
					// the invalid spark, overriding both types above.
					if(collisionPart == Enemy.COLLISION_PART.ETC && mWeaponType != WeaponData.WEAPON_TYPE.BAZOOKA) {
						sparkType = Spark.TYPE.INVALID;
					}

					gameProcess.AddSpark(hit.point.x, hit.point.y, hit.point.z, sparkScale, moveForce, sparkCount, sparkType);
				}

				// Pierce is a percent chance; bullet time adds 100 to it.
				int pierce = (int)mStat_Pierce;
				if(IsBulletTime()) {
					pierce += 100;
				}

				// 피어싱 굴리기
				if(Tools.Rand.CheckPercent(pierce) && mWeaponType != WeaponData.WEAPON_TYPE.BAZOOKA) {
					// A passed roll moves on to the next nearest hit; a failed roll, or any
					// bazooka shot, stops the ray.
					pierceCount++;
				}

				// 못굴렸으면 종료
				else {
					break;
				}
			}
		}
	}

	/// <summary>
	/// Only spends a grenade charge and reports success; the throw itself is not done here.
	/// </summary>
	public bool UseGrenade() {
		if(mStat_Grenade <= 0) {
			return false;
		}

		mStat_Grenade--;

		return true;
	}

	public bool UseBulletTime() {
		if(mStat_BulletTime <= 0) {
			return false;
		}

		mStat_BulletTime--;
		// Frame 0 starts bullet time; FixedUpdate ends it after mBulletTimeMaxFrame steps.
		mBulletTimeFrame			= 0;

		// 사운드 진입 연출
		SoundManager.GetInstance().PlayBulletTime(true);

		GameProcess gameProcess = GameProcess.GetInstance();

		// 쉐이더 교체
		gameProcess.RefreshShader();

		// 적
		Enemy[] enemies			= gameProcess.GetEnemyList();
		// Only living enemies and props enter bullet time; ResetBulletTime makes living ones exit.
		if(enemies != null) {
			for(int i = 0; i < enemies.Length; i++) {
				if(enemies[i].GetHp() > 0) {
					enemies[i].EnterBulletTime();
				}
			}
		}

		// 소품
		Prop[] props			= gameProcess.GetPropList();
		if(props != null) {
			for(int i = 0; i < props.Length; i++) {
				if(props[i].GetHp() > 0) {
					props[i].EnterBulletTime();
				}
			}
		}

		// The target is cleared so SetAutoTarget picks again with the head-only bullet-time rule.
		ResetAutoTarget();

		return true;
	}

	/// <summary>
	/// Spends one shield charge; Damage calls it to decide whether a hit is absorbed.
	/// </summary>
	public bool UseShield() {
		if(mStat_Shield <= 0) {
			return false;
		}

		mStat_Shield--;

		return true;
	}

	/// <summary>
	/// No upper bound is applied to these counts.
	/// </summary>
	public void AddBomb(int count) {
		mStat_Grenade += count;
	}

	public void AddBulletTime(int count) {
		mStat_BulletTime += count;
	}

	public void AddShield(int count) {
		mStat_Shield += count;
	}

	/// <summary>
	/// Ends bullet time at once: the timer goes to its maximum, sound and shaders revert, and
	/// living enemies and props exit.
	/// </summary>
	public void ResetBulletTime() {
		mBulletTimeFrame = mBulletTimeMaxFrame;

		// 사운드 진입 연출
		SoundManager.GetInstance().PlayBulletTime(false);

		GameProcess gameProcess = GameProcess.GetInstance();

		// 쉐이더 교체
		gameProcess.RefreshShader();
		// The stage material color is set back to white here, not through RefreshShader alone.
		MaterialManager.GetInstance().GetMaterial(MaterialManager.MATERIAL.STAGE).SetColor("_Color", Color.white);

		// 적
		Enemy[] enemies			= gameProcess.GetEnemyList();
		if(enemies != null) {
			for(int i = 0; i < enemies.Length; i++) {
				if(enemies[i].GetHp() > 0) {
					enemies[i].ExitBulletTime();
				}
			}
		}

		// 소품
		Prop[] props			= gameProcess.GetPropList();
		if(props != null) {
			for(int i = 0; i < props.Length; i++) {
				if(props[i].GetHp() > 0) {
					props[i].ExitBulletTime();
				}
			}
		}

		ResetAutoTarget();

	}

	public void StopBulletTime() {
		// Jumps to the last 15 steps so the fade-out still plays: max 200 and frame 50 become 185,
		// ending 15 steps later.
		if(mBulletTimeFrame < mBulletTimeMaxFrame - 15) {
			mBulletTimeFrame = mBulletTimeMaxFrame - 15;
		}
	}

	/// <summary>
	/// Frames below the maximum mean bullet time is active.
	/// </summary>
	public bool IsBulletTime() {
		if(mBulletTimeFrame < mBulletTimeMaxFrame) {
			return true;
		}
		return false;
	}

	public float GetBulletTimeAlpha() {
		// 15 + ~ mBulletTimeMaxFrame - 15
		if(mBulletTimeFrame > mBulletTimeMaxFrame - 15) {
			// Fades out over the last 15 steps: frame 190 of 200 gives 10/15 ≈ 0.67.
			return (mBulletTimeMaxFrame - mBulletTimeFrame) / 15.0f;
		}
		else if(mBulletTimeFrame < 15) {
			// Fades in over the first 15 steps: frame 6 gives 0.4; in between it stays 1.
			return (mBulletTimeFrame) / 15.0f;
		}
		return 1;
	}

	public int GetBulletTimeFrame() {
		return mBulletTimeFrame;
	}

	public void SetRecoil(float recoil) {
		WeaponData ewd = GetEquipedWeaponData();
		if(ewd == null) {
			return;
		}

		// mRecoil is always set to 0.5; body twist is that times a per-type factor: pistol 6.5,
		// shotgun 12.5, bazooka 17.5. Types without a case keep the previous body twist.
		mRecoil = 0.5f;
		switch(WeaponData.GetWeaponType(ewd.mWeaponIdx)) {
		case WeaponData.WEAPON_TYPE.PISTOL			: mRecoilBody = mRecoil * 13;	break;
		case WeaponData.WEAPON_TYPE.ASSAULT_RIFLE	: mRecoilBody = mRecoil * 7;		break;
		case WeaponData.WEAPON_TYPE.SUBMACHINE_GUN	: mRecoilBody = mRecoil * 10;	break;
		case WeaponData.WEAPON_TYPE.SHOTGUN			: mRecoilBody = mRecoil * 25;	break;
		case WeaponData.WEAPON_TYPE.BAZOOKA			: mRecoilBody = mRecoil * 35;	break;
		case WeaponData.WEAPON_TYPE.MINIGUN			: mRecoilBody = mRecoil * 5;	break;
		}

		GameProcess.GetInstance().GetAim().AddRecoil(mRecoil);
	}

	/// <summary>
	/// Starts a camera tilt of recoil degrees with decay shape pow, restarting its frame count so
	/// decay starts slow.
	/// </summary>
	public void SetRecoilCamera(float recoil, float pow) {
		mRecoilCamera = recoil;
		mRecoilCameraPow = pow;
		mRecoilCameraFrame = 0;
	}

	public void SetShake(float shake) {
		// The shake direction is random.
		if(Tools.Rand.CheckPercent(50)) {
			shake = -shake;
		}

		// X gets 50..100% of the shake, while Y gets the shake minus the current X before any
		// replacement.
		float shakeX = shake * Random.Range(0.5f, 1.0f);
		float shakeY = shake - mShakeX;

		// A new value replaces a current one only if its magnitude is larger, so a weak shake
		// never cuts a strong one short.
		if(Mathf.Abs(mShakeX) < Mathf.Abs(shakeX)) {
			mShakeX = shakeX;
		}
		if(Mathf.Abs(mShakeY) < Mathf.Abs(shakeY)) {
			mShakeY = shakeY;
		}
	}

	/// <summary>
	/// Default hit shake of 7..10 degrees.
	/// </summary>
	public void SetShake() {
		SetShake(Random.Range(7.0f, 10.0f));
	}

	/// <summary>
	/// These setters bypass the drag limits; Update's limit check lets aim return from outside
	/// them.
	/// </summary>
	public void SetRotateAngleX(float rotateX) {
		mRotateX = rotateX;
	}

	public void SetRotateAngleY(float rotateY) {
		mRotateY = rotateY;
	}

	public void SetRotateAngle(float rotateX, float rotateY) {
		SetRotateAngleX(rotateX);
		SetRotateAngleY(rotateY);
	}

	public float GetRotateAngleX() {
		return mRotateX;
	}

	public float GetRotateAngleY() {
		return mRotateY;
	}

	public void SetRotateXLimit(float minRotateX, float maxRotateX) {
		mMinRotateX = minRotateX;
		mMaxRotateX = maxRotateX;

		// Min : -35 ~ -15, Max : 25 ~ 35
		if(mMinRotateX < -35f) mMinRotateX = -35f;
		// Min is kept within -35..-15 and max within 25..35: requesting -40 and 20 gives -35 and
		// 25.
		if(mMinRotateX > -15f) mMinRotateX = -15f;
		if(mMaxRotateX < 25f) mMaxRotateX = 25f;
		if(mMaxRotateX > 35f) mMaxRotateX = 35f;
	}

	public void SetRotateYLimit(float minRotateY, float maxRotateY) {
		mMinRotateY = minRotateY;
		mMaxRotateY = maxRotateY;

		// Min : -70 ~ -50, Max : 50 ~ 70
		if(mMinRotateY < -70f) mMinRotateY = -70f;
		// Min is kept within -70..-50 and max within 50..70, so yaw can always reach at least ±50.
		if(mMinRotateY > -50f) mMinRotateY = -50f;
		if(mMaxRotateY < 50f) mMaxRotateY = 50f;
		if(mMaxRotateY > 70f) mMaxRotateY = 70f;
	}

	public void SetControlable(bool controlable) {
		mControlable		= controlable;
		// Disabling releases both finger roles and closes both screen gates; enabling does not
		// reopen the gates, so SetLeftScreenTouch and SetRightScreenTouch must be called again.
		if(!mControlable) {
			mAimFingerId	= -1;
			mFireFingerId	= -1;
			mLeftScreenTouch = false;
			mRightScreenTouch = false;
		}
	}

	/// <summary>
	/// Ignores stun, unlike IsControlable.
	/// </summary>
	public bool IsControlableWithoutDebuff() {
		return (mControlable && mHp > 0);
	}

	public bool IsControlable() {
		if(GetBuffDebuff(BuffDebuff.BUFF_DEBUFF.DEBUFF_STUN) != null) {
			return false;
		}
		return IsControlableWithoutDebuff();
	}

	public void SetLeftScreenTouch(bool touch) {
		mLeftScreenTouch = touch;
	}

	public void SetRightScreenTouch(bool touch) {
		mRightScreenTouch = touch;
	}

	public void ChangeWeapon() {
		if(IsControlable()) {
			// Switching is also allowed mid-reload or mid-change, cancelling that motion.
			if(mMotion == MOTION.MOTION_NORMAL || mMotion == MOTION.MOTION_SHOOT || mMotion == MOTION.MOTION_CHANGE_WEAPON || mMotion == MOTION.MOTION_RELOAD) {
				// If the next weapon with ammo is the current one, the change motion plays but the
				// same slot stays equipped.
				EquipWeapon(GetNextWeaponDataIdx(), true);

				ChangeButton changeButton = GameProcess.GetInstance().GetChangeButton();
				changeButton.Play();
			}
		}
	}

	/// <summary>
	/// Returns true when a reload motion started; it does not check whether the magazine is full or
	/// reserve remains.
	/// </summary>
	public bool ReloadWeapon() {
		if(IsControlable()) {
			// 일반 또는 사격 상태
			if(mMotion == MOTION.MOTION_NORMAL || mMotion == MOTION.MOTION_SHOOT) {
				SetMotion(MOTION.MOTION_RELOAD);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Reload length in steps from the weapon stat, adjusted by the card percent for its type, cut
	/// to 30% in bullet time, and never under 5.
	/// </summary>
	public int GetReloadFrame() {
		PrefabManager.WEAPON weaponIdx = GetEquipedWeaponData().mWeaponIdx;

		float rate = 0.0f;
		float defaultReload = GetEquipedWeaponData().mStat_Reload;

		// 카드에 의한 장전시간 추가
		GameStartDataCard gameStartDataCard = GameStartData.mCard;
		if(gameStartDataCard != null) {
			// 권총
			if(WeaponData.GetWeaponType(weaponIdx) == WeaponData.WEAPON_TYPE.PISTOL) {
				rate += gameStartDataCard.get(GameStartDataCard.CARD.HANDGUN_RELOAD);
				if(GameProcess.IsDebugMode()) {
					if(gameStartDataCard.get(GameStartDataCard.CARD.HANDGUN_RELOAD) != 0) { Debug.Log("리로드 감소(권총) : " + gameStartDataCard.get(GameStartDataCard.CARD.HANDGUN_RELOAD)  + "%"); }
				}
			}

			// 기관총
			if(WeaponData.GetWeaponType(weaponIdx) == WeaponData.WEAPON_TYPE.ASSAULT_RIFLE) {
				rate += gameStartDataCard.get(GameStartDataCard.CARD.MACHINEGUN_RELOAD);
				if(GameProcess.IsDebugMode()) {
					if(gameStartDataCard.get(GameStartDataCard.CARD.MACHINEGUN_RELOAD) != 0) { Debug.Log("리로드 감소(기관총) : " + gameStartDataCard.get(GameStartDataCard.CARD.MACHINEGUN_RELOAD)  + "%"); }
				}
			}

			// 산탄총
			if(WeaponData.GetWeaponType(weaponIdx) == WeaponData.WEAPON_TYPE.SHOTGUN) {
				rate += gameStartDataCard.get(GameStartDataCard.CARD.SHOTGUN_RELOAD);
				if(GameProcess.IsDebugMode()) {
					if(gameStartDataCard.get(GameStartDataCard.CARD.SHOTGUN_RELOAD) != 0) { Debug.Log("리로드 감소(산탄총) : " + gameStartDataCard.get(GameStartDataCard.CARD.SHOTGUN_RELOAD)  + "%"); }
				}
			}

			// 유탄발사기
			if(WeaponData.GetWeaponType(weaponIdx) == WeaponData.WEAPON_TYPE.BAZOOKA) {
				rate += gameStartDataCard.get(GameStartDataCard.CARD.BAZOOKA_RELOAD);
				if(GameProcess.IsDebugMode()) {
					if(gameStartDataCard.get(GameStartDataCard.CARD.BAZOOKA_RELOAD) != 0) { Debug.Log("리로드 감소(바주카) : " + gameStartDataCard.get(GameStartDataCard.CARD.BAZOOKA_RELOAD)  + "%"); }
				}
			}

			// 미니건
			if(WeaponData.GetWeaponType(weaponIdx) == WeaponData.WEAPON_TYPE.MINIGUN) {
				rate += gameStartDataCard.get(GameStartDataCard.CARD.MINIGUN_RELOAD);
				if(GameProcess.IsDebugMode()) {
					if(gameStartDataCard.get(GameStartDataCard.CARD.MINIGUN_RELOAD) != 0) { Debug.Log("리로드 감소(미니건) : " + gameStartDataCard.get(GameStartDataCard.CARD.MINIGUN_RELOAD)  + "%"); }
				}
			}

			// 기관단총
			if(WeaponData.GetWeaponType(weaponIdx) == WeaponData.WEAPON_TYPE.SUBMACHINE_GUN) {
				rate += gameStartDataCard.get(GameStartDataCard.CARD.SUBMACHINEGUN_RELOAD);
				if(GameProcess.IsDebugMode()) {
					if(gameStartDataCard.get(GameStartDataCard.CARD.SUBMACHINEGUN_RELOAD) != 0) { Debug.Log("리로드 감소(기관단총) : " + gameStartDataCard.get(GameStartDataCard.CARD.SUBMACHINEGUN_RELOAD)  + "%"); }
				}
			}

			if(rate != 0 && GameProcess.IsDebugMode()) { Debug.Log("리로드 감소 총합 : " + rate + "% : " + defaultReload + "." + (defaultReload * (1.0f + rate / 100.0f))); }
		}
		
		// The percent adjustment is truncated: a base of 60 with -20 gives 60 + (int)(-12) = 48,
		// and bullet time turns that into 14.
		defaultReload += (int)(defaultReload * rate / 100.0f);

		// 불릿타임 시 30%로 감소
		if(IsBulletTime()) {
			defaultReload *= 0.3f;
		}

		if(defaultReload < 5) {
			defaultReload = 5;
		}

		return (int)defaultReload;
	}

	// 무기 데이터 삽입
	public void AddWeaponData(PrefabManager.WEAPON weaponIdx, int level, float durability) {
		// Both overloads put the weapon in the first empty slot and count it; with no empty slot
		// nothing is added.
		if(mWeaponDataList == null) {
			return;
		}

		for(int i = 0; i < mWeaponDataList.Length; i++) {
			if(mWeaponDataList[i] == null) {
				mWeaponDataList[i] = new WeaponData(weaponIdx, level, durability);
				mWeaponDataCount++;
				break;
			}
		}
	}

	public void AddWeaponData(PrefabManager.WEAPON weaponIdx, int stat_bullet, float stat_power, int stat_magazine, float stat_cooldown, float stat_reload, float stat_critical, float stat_pierce, float stat_accuracy, float stat_multishot, float durability) {
		if(mWeaponDataList == null) {
			return;
		}

		for(int i = 0; i < mWeaponDataList.Length; i++) {
			if(mWeaponDataList[i] == null) {
				mWeaponDataList[i] = new WeaponData(weaponIdx, stat_bullet, stat_power, stat_magazine, stat_cooldown, stat_reload, stat_critical, stat_pierce, stat_accuracy, stat_multishot, durability);
				mWeaponDataCount++;
				break;
			}
		}
	}

	// 무기 데이터 클리어
	public void ClearWeaponData() {
		// The equipped index is left as is, so it may point at a cleared slot until EquipWeapon
		// runs again.
		if(mWeaponDataList == null) {
			return;
		}

		for(int i = 0; i < mWeaponDataList.Length; i++) {
			mWeaponDataList[i]			= null;
		}

		mWeaponDataCount				= 0;
	}

	public WeaponData[] GetWeaponDataList() {
		return mWeaponDataList;
	}

	// 장착중인 무기 데이터 가져오기
	public WeaponData GetEquipedWeaponData() {
		if(mWeaponDataIdx == -1 || mWeaponDataList == null) {
			return null;
		}
		return mWeaponDataList[mWeaponDataIdx];
	}

	// 다음 무기 데이터 가져오기
	public WeaponData GetNextWeaponData() {
		// Returns null when nothing is equipped.
		int tempIdx = GetNextWeaponDataIdx();
		if(tempIdx < 0) {
			return null;
		}
		return mWeaponDataList[tempIdx];
	}

	public int GetNextWeaponDataIdx() {
		if(mWeaponDataIdx == -1 || mWeaponDataList == null) {
			return -1;
		}

		// Steps forward modulo mWeaponDataCount, skipping weapons whose IsBulletEmpty is true:
		// with 3 weapons and slot 2 equipped it tries 0, then 1. If none qualifies it returns the
		// current slot.
		int tempIdx = mWeaponDataIdx;
		do {
			tempIdx = (tempIdx + 1) % mWeaponDataCount;
		}while(tempIdx != mWeaponDataIdx && mWeaponDataList[tempIdx].IsBulletEmpty());

		return tempIdx;
	}

	public int GetLastEquipedWeaponDataIdx() {
		return mLastEquipedWeaponDataIdx;
	}

	//무기 전체 % 충전
	public void AddBullet_AllWeapon(int percent) {
		// Adds a percent of each weapon's ammo stat to its reserve, skipping reserves of -1, then
		// refreshes the bullet display.
		if(mWeaponDataList == null) {
			return;
		}

		for(int i = 0; i < mWeaponDataList.Length; i++) {
			if(mWeaponDataList[i] != null && mWeaponDataList[i].mLeftBullet != -1) {
				// Integer math: 10% of 90 adds 9, while 10% of 5 is 0 and becomes 1 below.
				int add				= mWeaponDataList[i].mStat_Bullet * percent / 100;
				
				// 최소 1발은 충전할 수 있도록
				if(add <= 0) {
					add	= 1;
				}

				mWeaponDataList[i].mLeftBullet += add;

				// 충전 확인
				if(mWeaponDataList[i].mLeftBullet > mWeaponDataList[i].mStat_Bullet) {
					// Reserve is capped at the ammo stat; the magazine is not counted in the cap.
					mWeaponDataList[i].mLeftBullet = mWeaponDataList[i].mStat_Bullet;
				}
			}
		}

		mWeaponInfo.RefreshBulletCount();
	}

	// 무기 전체 %보유
	public float GetBulletPercent() {
		// Average percent of ammo held over weapons with a positive ammo stat, counting magazine
		// plus reserve.
		float bulletPercent = 0;
		if(mWeaponDataList == null) {
			return 0;
		}

		int i;
		int weaponCount = 0;
		for(i = 0; i < mWeaponDataList.Length; i++) {
			// Because the magazine is added to a reserve capped at the stat, a weapon can exceed
			// 100%: reserve 90, magazine 30 and stat 90 give about 133%.
			if(mWeaponDataList[i] != null && mWeaponDataList[i].mStat_Bullet > 0) {
				bulletPercent +=  (mWeaponDataList[i].mLeftBullet + mWeaponDataList[i].mBullet) / (float)mWeaponDataList[i].mStat_Bullet;
				weaponCount++;
			}
		}

		// With no weapon counted the result stays 0.
		if(weaponCount > 0) {
			bulletPercent = 100.0f * bulletPercent / weaponCount;
		}

		return bulletPercent;
	}

	/// <summary>
	/// Builds the hit's damage: playerAttack is a percent added to weapon power, then part, barrier
	/// and critical modifiers apply.
	/// </summary>
	public GameProcess.AttackInfo GetAttackPower(WeaponData w, Enemy e, Enemy.COLLISION_PART collisionPart) {
		GameStartDataCard gameStartDataCard = GameStartData.mCard;

		float weaponPower = w.mStat_Power;
		float playerAttack = mStat_Attack;
		// Crit chance is the player's plus the weapon's, plus 50 in bullet time and card bonuses;
		// it is truncated to an int for the roll.
		float critialPercent = mStat_Critial + w.mStat_Critical;

		bool criticalAttack = false;
		
		// 불릿 타임 중이면 크리티컬 확률 50% 증가
		if(IsBulletTime()) {
			critialPercent += 50;
		}

		// All card bonuses, including the headshot +100 below, apply only when a card is set.
		if(gameStartDataCard != null) {
			// 권총
			if(WeaponData.GetWeaponType(w.mWeaponIdx) == WeaponData.WEAPON_TYPE.PISTOL) {
				playerAttack += gameStartDataCard.get(GameStartDataCard.CARD.HANDGUN_POWER);
				if(GameProcess.IsDebugMode()) {
					if(gameStartDataCard.get(GameStartDataCard.CARD.HANDGUN_POWER) != 0) { Debug.Log("데미지 증가(권총) : " + gameStartDataCard.get(GameStartDataCard.CARD.HANDGUN_POWER) + "%"); }
				}
			}

			// 기관총
			if(WeaponData.GetWeaponType(w.mWeaponIdx) == WeaponData.WEAPON_TYPE.ASSAULT_RIFLE) {
				playerAttack += gameStartDataCard.get(GameStartDataCard.CARD.MACHINEGUN_POWER);
				if(GameProcess.IsDebugMode()) {
					if(gameStartDataCard.get(GameStartDataCard.CARD.MACHINEGUN_POWER) != 0) { Debug.Log("데미지 증가(기관총) : " + gameStartDataCard.get(GameStartDataCard.CARD.MACHINEGUN_POWER) + "%"); }
				}
			}

			// 산탄총
			if(WeaponData.GetWeaponType(w.mWeaponIdx) == WeaponData.WEAPON_TYPE.SHOTGUN) {
				playerAttack += gameStartDataCard.get(GameStartDataCard.CARD.SHOTGUN_POWER);
				if(GameProcess.IsDebugMode()) {
					if(gameStartDataCard.get(GameStartDataCard.CARD.SHOTGUN_POWER) != 0) { Debug.Log("데미지 증가(산탄총) : " + gameStartDataCard.get(GameStartDataCard.CARD.SHOTGUN_POWER) + "%"); }
				}
			}

			// 유탄발사기
			if(WeaponData.GetWeaponType(w.mWeaponIdx) == WeaponData.WEAPON_TYPE.BAZOOKA) {
				playerAttack += gameStartDataCard.get(GameStartDataCard.CARD.BAZOOKA_POWER);
				if(GameProcess.IsDebugMode()) {
					if(gameStartDataCard.get(GameStartDataCard.CARD.BAZOOKA_POWER) != 0) { Debug.Log("데미지 증가(바주카) : " + gameStartDataCard.get(GameStartDataCard.CARD.BAZOOKA_POWER) + "%"); }
				}
			}

			// 미니건
			if(WeaponData.GetWeaponType(w.mWeaponIdx) == WeaponData.WEAPON_TYPE.MINIGUN) {
				playerAttack += gameStartDataCard.get(GameStartDataCard.CARD.MINIGUN_POWER);
				if(GameProcess.IsDebugMode()) {
					if(gameStartDataCard.get(GameStartDataCard.CARD.MINIGUN_POWER) != 0) { Debug.Log("데미지 증가(미니건) : " + gameStartDataCard.get(GameStartDataCard.CARD.MINIGUN_POWER) + "%"); }
				}
			}

			// 기관단총
			if(WeaponData.GetWeaponType(w.mWeaponIdx) == WeaponData.WEAPON_TYPE.SUBMACHINE_GUN) {
				playerAttack += gameStartDataCard.get(GameStartDataCard.CARD.SUBMACHINEGUN_POWER);
				if(GameProcess.IsDebugMode()) {
					if(gameStartDataCard.get(GameStartDataCard.CARD.SUBMACHINEGUN_POWER) != 0) { Debug.Log("데미지 증가(기관단총) : " + gameStartDataCard.get(GameStartDataCard.CARD.SUBMACHINEGUN_POWER) + "%"); }
				}
			}

			// 헤드샷
			if(collisionPart == Enemy.COLLISION_PART.HEAD) {
				playerAttack += 100.0f + gameStartDataCard.get(GameStartDataCard.CARD.HEADSHOT_ATTACK);
				if(GameProcess.IsDebugMode()) {
					if(gameStartDataCard.get(GameStartDataCard.CARD.HEADSHOT_ATTACK) != 0) { Debug.Log("데미지 증가(헤드샷) : " + gameStartDataCard.get(GameStartDataCard.CARD.HEADSHOT_ATTACK) + "%"); }
				}
			}

			if(e != null) {
				// 보스
				Enemy.ENEMY_KIND enemyKind = e.GetEnemyKind();
				if(enemyKind == Enemy.ENEMY_KIND.BOSS) {
					playerAttack += gameStartDataCard.get(GameStartDataCard.CARD.BOSS_DAMAGE);
					if(GameProcess.IsDebugMode()) {
						if(gameStartDataCard.get(GameStartDataCard.CARD.BOSS_DAMAGE) != 0) { Debug.Log("데미지 증가(보스) : " + gameStartDataCard.get(GameStartDataCard.CARD.BOSS_DAMAGE) + "%"); }
					}
				}

				// 거대좀비
				if(e.IsGiant()) {
					playerAttack += gameStartDataCard.get(GameStartDataCard.CARD.TANKZOMBIE_DAMAGE);
					if(GameProcess.IsDebugMode()) {
						if(gameStartDataCard.get(GameStartDataCard.CARD.TANKZOMBIE_DAMAGE) != 0) { Debug.Log("데미지 증가(거대좀비) : " + gameStartDataCard.get(GameStartDataCard.CARD.TANKZOMBIE_DAMAGE) + "%"); }
					}
				}
			}

			if(playerAttack != 0 && GameProcess.IsDebugMode()) { Debug.Log("데미지 증가 총합 : " + playerAttack + "% : " + weaponPower + "." + (weaponPower * (1.0f + playerAttack / 100.0f))); }

			if(WeaponData.GetWeaponType(w.mWeaponIdx) == WeaponData.WEAPON_TYPE.PISTOL) {
				critialPercent += gameStartDataCard.get(GameStartDataCard.CARD.HANDGUN_CRITICAL);
				if(GameProcess.IsDebugMode() && gameStartDataCard.get(GameStartDataCard.CARD.HANDGUN_CRITICAL) != 0) {
					Debug.Log("크리티컬 증가(권총) : " + gameStartDataCard.get(GameStartDataCard.CARD.HANDGUN_CRITICAL) + "%");
				}
			}

			if(WeaponData.GetWeaponType(w.mWeaponIdx) == WeaponData.WEAPON_TYPE.ASSAULT_RIFLE) {
				critialPercent += gameStartDataCard.get(GameStartDataCard.CARD.MACHINEGUN_CRITICAL);
				if(GameProcess.IsDebugMode() && gameStartDataCard.get(GameStartDataCard.CARD.MACHINEGUN_CRITICAL) != 0) {
					Debug.Log("크리티컬 증가(기관총) : " + gameStartDataCard.get(GameStartDataCard.CARD.MACHINEGUN_CRITICAL) + "%");
				}
			}

			if(WeaponData.GetWeaponType(w.mWeaponIdx) == WeaponData.WEAPON_TYPE.SHOTGUN) {
				critialPercent += gameStartDataCard.get(GameStartDataCard.CARD.SHOTGUN_CRITICAL);
				if(GameProcess.IsDebugMode() && gameStartDataCard.get(GameStartDataCard.CARD.SHOTGUN_CRITICAL) != 0) {
					Debug.Log("크리티컬 증가(산탄총) : " + gameStartDataCard.get(GameStartDataCard.CARD.SHOTGUN_CRITICAL) + "%");
				}
			}

			if(WeaponData.GetWeaponType(w.mWeaponIdx) == WeaponData.WEAPON_TYPE.BAZOOKA) {
				critialPercent += gameStartDataCard.get(GameStartDataCard.CARD.BAZOOKA_CRITICAL);
				if(GameProcess.IsDebugMode() && gameStartDataCard.get(GameStartDataCard.CARD.BAZOOKA_CRITICAL) != 0) {
					Debug.Log("크리티컬 증가(바주카) : " + gameStartDataCard.get(GameStartDataCard.CARD.BAZOOKA_CRITICAL) + "%");
				}
			}

			if(WeaponData.GetWeaponType(w.mWeaponIdx) == WeaponData.WEAPON_TYPE.MINIGUN) {
				critialPercent += gameStartDataCard.get(GameStartDataCard.CARD.MINIGUN_CRITICAL);
				if(GameProcess.IsDebugMode() && gameStartDataCard.get(GameStartDataCard.CARD.MINIGUN_CRITICAL) != 0) {
					Debug.Log("크리티컬 증가(미니건) : " + gameStartDataCard.get(GameStartDataCard.CARD.MINIGUN_CRITICAL) + "%");
				}
			}

			if(WeaponData.GetWeaponType(w.mWeaponIdx) == WeaponData.WEAPON_TYPE.SUBMACHINE_GUN) {
				critialPercent += gameStartDataCard.get(GameStartDataCard.CARD.SUBMACHINEGUN_CRITICAL);
				if(GameProcess.IsDebugMode() && gameStartDataCard.get(GameStartDataCard.CARD.SUBMACHINEGUN_CRITICAL) != 0) {
					Debug.Log("크리티컬 증가(기관단총) : " + gameStartDataCard.get(GameStartDataCard.CARD.SUBMACHINEGUN_CRITICAL) + "%");
				}
			}

			if(critialPercent != 0 && GameProcess.IsDebugMode()) { Debug.Log("크리티컬 증가 총합 : " + critialPercent + "%"); }
		}

		// Power grows by playerAttack percent: power 20 with attack 50 plus a headshot's 100 gives
		// 20 + 20 * 1.5 = 50.
		weaponPower += weaponPower * playerAttack / 100.0f;

		// 체인소의 경우 데미지 약 1/3 반영
		if(collisionPart == Enemy.COLLISION_PART.CHAINSAW) {
			// Chainsaw hits keep 33%: 50 becomes 16.5.
			weaponPower *= 0.33f;
		}

		// 방패를 가지고 있을 경우 크리티컬 무효, 데미지 절반
		if(e != null && e.GetBuffDebuff(BuffDebuff.BUFF_DEBUFF.BUFF_BARRIER) != null) {
			// A barrier removes any critical chance and halves damage.
			critialPercent = 0;
			weaponPower *= 0.5f;
		}

		// A critical multiplies by 1.3: 50 becomes 65.
		if(Tools.Rand.CheckPercent((int)critialPercent)) {
			criticalAttack = true;
			weaponPower *= 1.3f;
		}

		// 최종 공격력 반환
		return new GameProcess.AttackInfo(weaponPower, this, e, w.mWeaponIdx, collisionPart, criticalAttack);
	}

	/// <summary>
	/// The minimum Z gap is 70% of the two colliders' combined Z depth.
	/// </summary>
	public float GetMinDistanceZ(Enemy enemy) {
		return (mBoxCollider.size.z + enemy.GetBoxCollider().size.z) * 0.7f;
	}

	public PrefabManager.PLAYER GetPlayerIdx() {
		return mPlayerIdx;
	}

	/// <summary>
	/// Linear interpolation: min 10, max 100 and max level 10 give 40 at level 4 (10 + 90 * 3 / 9).
	/// mStat_MaxLevel must be above 1.
	/// </summary>
	public float GetStat_Attack(int level) {
		return mStat_AttackMin + ((mStat_AttackMax - mStat_AttackMin) * (level - 1) / (mStat_MaxLevel - 1));
	}

	public float GetStat_Defense(int level) {
		return mStat_DefenseMin + ((mStat_DefenseMax - mStat_DefenseMin) * (level - 1) / (mStat_MaxLevel - 1));
	}

	public float GetStat_Hp(int level) {
		return mStat_HpMin + ((mStat_HpMax - mStat_HpMin) * (level - 1) / (mStat_MaxLevel - 1));
	}

	public float GetStat_Recovery(int level) {
		return mStat_RecoveryMin + ((mStat_RecoveryMax - mStat_RecoveryMin) * (level - 1) / (mStat_MaxLevel - 1));
	}

	public float GetStat_Resistance(int level) {
		return mStat_ResistanceMin + ((mStat_ResistanceMax - mStat_ResistanceMin) * (level - 1) / (mStat_MaxLevel - 1));
	}

	public float GetStat_Critial(int level) {
		return mStat_CritialMin + ((mStat_CritialMax - mStat_CritialMin) * (level - 1) / (mStat_MaxLevel - 1));
	}

	public float GetStat_Pierce(int level) {
		return mStat_PierceMin + ((mStat_PierceMax - mStat_PierceMin) * (level - 1) / (mStat_MaxLevel - 1));
	}

	public float GetStat_ExpUp(int level) {
		return mStat_ExpUpMin + ((mStat_ExpUpMax - mStat_ExpUpMin) * (level - 1) / (mStat_MaxLevel - 1));
	}

	public float GetStat_ScoreUp(int level) {
		return mStat_ScoreUpMin + ((mStat_ScoreUpMax - mStat_ScoreUpMin) * (level - 1) / (mStat_MaxLevel - 1));
	}

	/// <summary>
	/// The int versions divide in integers and truncate: min 1, max 3 and max level 10 give 1 at
	/// level 5 (1 + 8 / 9).
	/// </summary>
	public int GetStat_Bomb(int level) {
		return mStat_GrenadeMin + ((mStat_GrenadeMax - mStat_GrenadeMin) * (level - 1) / (mStat_MaxLevel - 1));
	}

	public int GetStat_BulletTime(int level) {
		return mStat_BulletTimeMin + ((mStat_BulletTimeMax - mStat_BulletTimeMin) * (level - 1) / (mStat_MaxLevel - 1));
	}

	public int GetStat_Shield(int level) {
		return mStat_ShieldMin + ((mStat_ShieldMax - mStat_ShieldMin) * (level - 1) / (mStat_MaxLevel - 1));
	}

	/// <summary>
	/// Control is removed only when the base pause succeeds.
	/// </summary>
	public override bool Pause() {
		if(base.Pause()) {
			SetControlable(false);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Resuming turns control back on, but IsControlable still fails while hp is 0 or stunned, and
	/// the screen gates stay closed until set again.
	/// </summary>
	public override bool Resume() {
		if(base.Resume()) {
			SetControlable(true);
			return true;
		}
		return false;
	}
}
