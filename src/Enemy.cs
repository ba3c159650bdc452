/*
 * Runs one zombie enemy: it takes its stats from a level, chases and attacks the object tagged
 * Player, and for the tank boss picks moves from weighted tables, adds reinforcements, leaps and
 * throws rocks. Awake builds the HP bar, the screen arrow and, for the medic, a buff area. Init
 * must then fill the level stats, because Update and FixedUpdate read mStat_Hp and
 * mStat_MoveSpeed. Each physics step moves three tweens forward, turns toward a goal, fires events
 * keyed to motion frames, chooses motions, keeps the Z gap to the player and pushes crowding
 * enemies apart. Damage and OnDeath handle hits, kills and rewards, and a dissolve that ends at 1
 * destroys the object.
 */
using System;
using UnityEngine;

public class Enemy : Character
{
	/// <summary>
	/// Sorting bucket returned by GetEnemyKind: the tank is BOSS, the eight listed zombie kinds are
	/// NORMAL, and any other index is ETC.
	/// </summary>
	public enum ENEMY_KIND
	{
		NORMAL,
		BOSS,
		ETC
	}

	public enum COLLISION_PART
	{
		ETC,
		HEAD,
		BODY,
		ARM,
		LEG,
		CHAINSAW,
		LAST
	}

	/// <summary>
	/// Object tagged Player, found in Awake. Damage sets it to null on death, which stops the
	/// turning, the decision block and the attack checks that need it.
	/// </summary>
	private GameObject mTarget;

	/// <summary>
	/// Set to the player when this enemy comes inside the player's minimum Z gap, and cleared once
	/// the gap grows past 1.1 times that value. While it is set, normal enemies attack instead of
	/// chasing and the tank picks close-range moves.
	/// </summary>
	private GameObject mLinkedTarget;

	/// <summary>
	/// Landing point for the tank leap: the player position when the leap is chosen, with Z pushed
	/// out by the player's minimum gap.
	/// </summary>
	private Vector3 mTargetPosition;

	/// <summary>
	/// HP bar made as its own scene object, not a child, so Update moves it to the head each frame
	/// and OnDestroy destroys it by hand.
	/// </summary>
	private GameObject mHpBar;

	private Transform mHpGauge;

	/// <summary>
	/// Rock held in the tank's right hand from throw frame 26 until its release at frame 56. It is
	/// null at all other times, so Damage only destroys a rock that has not left the hand.
	/// </summary>
	private GameObject mRock;

	/// <summary>
	/// Created only for ZOMBIE_MEDIC. Its layer is what OnTriggerEnter and OnTriggerStay test to
	/// hand out the barrier buff.
	/// </summary>
	private GameObject mBuffArea;

	/// <summary>
	/// Barrier particle effect. It is created on the first BUFF_BARRIER and after that only shown
	/// or hidden.
	/// </summary>
	private GameObject mBarrier;

	/// <summary>
	/// Fixed steps to wait before the next AI decision. Awake seeds it with 0 to 14 so that enemies
	/// spawned together do not decide on the same step.
	/// </summary>
	private int mHoldFrame;

	/// <summary>
	/// Prefab index that selects every per-kind branch in this class.
	/// </summary>
	[SerializeField]
	private PrefabManager.ENEMY mEnemyIdx;

	/// <summary>
	/// Each Min/Max pair is the stat value at level 1 and at mStat_MaxLevel. The GetStat_* methods
	/// interpolate between the two in a straight line.
	/// </summary>
	[SerializeField]
	private float mStat_AttackMin;

	[SerializeField]
	private float mStat_AttackMax;

	[SerializeField]
	private float mStat_HpMin;

	[SerializeField]
	private float mStat_HpMax;

	[SerializeField]
	private float mStat_ExpMin;

	[SerializeField]
	private float mStat_ExpMax;

	[SerializeField]
	private float mStat_ScoreMin;

	[SerializeField]
	private float mStat_ScoreMax;

	[SerializeField]
	private float mStat_MoveSpeedMin;

	[SerializeField]
	private float mStat_MoveSpeedMax;

	[SerializeField]
	private float mStat_AttackCooldownMin;

	[SerializeField]
	private float mStat_AttackCooldownMax;

	/// <summary>
	/// Used as the divisor mStat_MaxLevel - 1 in every GetStat_* method, so it must not be 1.
	/// </summary>
	[SerializeField]
	private float mStat_MaxLevel;

	/// <summary>
	/// Stats for the current level, written by Init. Later changes (SetGiant, SetHPScale) are made
	/// directly on these fields.
	/// </summary>
	public float mStat_Attack;

	public float mStat_Hp;

	public float mStat_Exp;

	public float mStat_Score;

	/// <summary>
	/// Stored at one tenth of the interpolated value; see Init.
	/// </summary>
	public float mStat_MoveSpeed;

	public float mStat_AttackCooldown;

	/// <summary>
	/// Also passed to every reinforcement and boomer split, so spawned enemies share this enemy's
	/// level.
	/// </summary>
	public int mLevel;

	private bool mPoison;

	/// <summary>
	/// True between SetGiant and ResetGiant. It stops the 0.6 speed and 1.5 attack multipliers from
	/// being applied twice.
	/// </summary>
	private bool mGiant;

	private int mGiantFrame;

	/// <summary>
	/// Goal of the tank's MOVE and TANK_DASH. The random-wander branches clamp it to stage-centre X
	/// ±6 and Z from -5 to 15.
	/// </summary>
	private Vector3 mMoveTarget;

	/// <summary>
	/// Once set by touching an enemy that has a linked target, the chase direction becomes straight
	/// -Z.
	/// </summary>
	private bool mMoveForward;

	/// <summary>
	/// Counts steps spent overlapping other enemies. The chase force is divided by it and it drops
	/// by one per chase step, so a crowded enemy slows and then recovers.
	/// </summary>
	private int mOverlapFrame;

	/// <summary>
	/// Boss move cooldowns in steps. Each step lowers them by mAnimationSpeed, down to 0, and the
	/// decision tables weight a move by max(0, 100 - cooldown).
	/// </summary>
	private float mBossCooldown_Punch;

	private float mBossCooldown_Stomp;

	private float mBossCooldown_Throw;

	private float mBossCooldown_LeapAttack;

	/// <summary>
	/// While true, animation runs at 0.2, thrown rocks get a fifth of the force and OnAttack deals
	/// no damage.
	/// </summary>
	private bool mEnterBulletTime;

	private bool mPlayChainsawSound;

	/// <summary>
	/// Gathered in Awake while the Shadow child is switched off, so the shadow mesh is left out of
	/// the tint, alpha and dissolve loops and gets its own renderer below.
	/// </summary>
	private SkinnedMeshRenderer[] mSkinnedMeshRendererList;

	private MeshRenderer[] mMeshRendererList;

	private MeshRenderer mShadowRenderer;

	private SpriteRenderer mHpBarRenderer;

	private SpriteRenderer mHpGaugeRenderer;

	private int mBuffAreaLayer;

	/// <summary>
	/// Alpha tween: mAlpha moves in a straight line from mAlphaStart to mAlphaEnd as mAlphaFrame
	/// counts up to mAlphaTotalFrame. The colour, add-colour and dissolve groups below follow the
	/// same pattern.
	/// </summary>
	private float mAlpha;

	private float mAlphaStart;

	private float mAlphaEnd;

	private int mAlphaFrame;

	private int mAlphaTotalFrame;

	private Color mColor;

	private Color mColorStart;

	private Color mColorEnd;

	private int mColorFrame;

	private int mColorTotalFrame;

	private Color mAddColor;

	private Color mAddColorStart;

	private Color mAddColorEnd;

	private int mAddColorFrame;

	private int mAddColorTotalFrame;

	private float mDissolve;

	private float mDissolveStart;

	private float mDissolveEnd;

	/// <summary>
	/// Edge colours sent to the dissolve shader as _OutColor1 and _OutColor2.
	/// </summary>
	private Color mDissolveColor1;

	private Color mDissolveColor2;

	private int mDissolveFrame;

	private int mDissolveTotalFrame;

	protected override void Awake()
	{
		// Base setup comes first, so that mShadow and mHead exist before they are used here and in
		// Update.
		base.Awake();
		// Every kind except the tank is drawn at 90% size.
		if (mEnemyIdx != PrefabManager.ENEMY.ZOMBIE_TANK)
		{
			base.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
		}
		// The HP bar starts hidden. Update shows it only once the displayed HP drops below the
		// maximum.
		mHpBar = GameProcess.GetInstance().AddGameObject(UnityEngine.Object.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.HP_BAR), Vector3.zero, default(Quaternion)));
		mHpBar.SetActive(value: false);
		mHpGauge = GameProcess.GetTransformInChildren(mHpBar, "Gauge");
		if (mEnemyIdx == PrefabManager.ENEMY.ZOMBIE_MEDIC)
		{
			mBuffArea = GameProcess.GetInstance().AddGameObject(UnityEngine.Object.Instantiate(PrefabManager.GetInstance().GetEffectPrefab(PrefabManager.EFFECT.BUFF_AREA), Vector3.zero, default(Quaternion)));
			// Parented to the enemy so the buff area follows it, lifted 0.1 off the ground.
			mBuffArea.transform.SetParent(base.transform);
			mBuffArea.transform.localPosition = new Vector3(0f, 0.1f, 0f);
		}
		// Random.Range(int, int) excludes its upper bound, so the first decision waits 0 to 14
		// steps.
		SetHoldFrame(UnityEngine.Random.Range(0, 15));
		mTarget = GameObject.FindGameObjectWithTag("Player");
		// Starting motion for each kind. The quartermaster begins a 0.4 alpha tween so that it
		// appears faded.
		switch (mEnemyIdx)
		{
		case PrefabManager.ENEMY.ZOMBIE_MURDERER:
			SetMotion(Character.MOTION.MOTION_CHAINSAW_START);
			break;
		case PrefabManager.ENEMY.ZOMBIE_RUGGER_MEN:
			SetMotion(Character.MOTION.MOTION_DASH_START);
			break;
		case PrefabManager.ENEMY.ZOMBIE_QUARTERMASTER:
			SetAlpha(0.4f, 0.4f, 0, 4);
			break;
		}
		// These resets run after the switch. For the quartermaster, mAlpha goes back to 1 here,
		// but the tween still has start and end at 0.4, so the next ColorAlphaStep sets it to 0.4
		// again.
		mAlpha = 1f;
		mColor = Color.white;
		mAddColor = Color.black;
		mDissolve = 0f;
		// With the shadow switched off, GetComponentsInChildren skips it, because that call leaves
		// inactive children out by default. It is switched back on right after.
		GameProcess.GetTransformInChildren(base.gameObject, "Shadow").gameObject.SetActive(value: false);
		mSkinnedMeshRendererList = GetComponentsInChildren<SkinnedMeshRenderer>();
		mMeshRendererList = GetComponentsInChildren<MeshRenderer>();
		GameProcess.GetTransformInChildren(base.gameObject, "Shadow").gameObject.SetActive(value: true);
		mShadowRenderer = mShadow.GetComponent<MeshRenderer>();
		mHpBarRenderer = mHpBar.GetComponent<SpriteRenderer>();
		mHpGaugeRenderer = mHpGauge.GetComponent<SpriteRenderer>();
		mBuffAreaLayer = LayerMask.NameToLayer("BUFF_AREA");
		// The arrow is linked to this enemy. DestroyArrow later finds it again through
		// Arrow.GetEnemy.
		GameObject arrow = GameProcess.GetInstance().AddUI(UnityEngine.Object.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.ARROW)));
		arrow.GetComponent<Arrow>().SetEnemy(this);
		arrow.transform.SetParent(GameProcess.GetInstance().GetMainUI().transform);
	}

	protected override void Update()
	{
		base.Update();
		// Dead enemies skip the HP bar work. Damage has already hidden the bar.
		if (!(mHp > 0f))
		{
			return;
		}
		GameProcess instance = GameProcess.GetInstance();
		if (instance != null)
		{
			// The displayed HP eases toward the real HP at a rate of 15 per second times the gap.
			// At 60 fps, each frame closes 25% of the remaining gap.
			mShowHp += (mHp - mShowHp) * 15f * Time.deltaTime;
			// The bar shows only while the displayed HP is below the maximum and the game is in
			// PLAY. The gauge width is the fraction left, for example 300 of 400 gives an X scale
			// of 0.75.
			if (mShowHp < mStat_Hp && instance.GetGameState() == GameProcess.GAMESTATE.PLAY)
			{
				if (!mHpBar.activeSelf)
				{
					mHpBar.SetActive(value: true);
				}
				mHpGauge.transform.localScale = new Vector3(mShowHp / mStat_Hp, 1f, 1f);
			}
			else if (mHpBar.activeSelf)
			{
				mHpBar.SetActive(value: false);
			}
			// The tank's larger model needs a different bar offset from its head bone.
			if (mEnemyIdx == PrefabManager.ENEMY.ZOMBIE_TANK)
			{
				mHpBar.transform.position = new Vector3(mHead.position.x + 0.6f, mHead.position.y + 0.35f, mHead.position.z - 0.5f);
			}
			else
			{
				mHpBar.transform.position = new Vector3(mHead.position.x + 0.55f, mHead.position.y + 0.15f, mHead.position.z);
			}
		}
	}

	protected override void FixedUpdate()
	{
		// The tweens run before the StartFixedUpdate gate, so fades, flashes and dissolves keep
		// going on steps when the gate stops everything else.
		ColorAlphaStep();
		AddColorStep();
		DissolveStep();
		// A dashing tank turns toward its dash goal; everything else turns toward mTarget. Each
		// step covers 20% of the remaining angle, scaled by animation speed. Z is negated before
		// GetAngle360, the same convention OnAttack uses.
		if (mMotion == Character.MOTION.MOTION_TANK_DASH)
		{
			float targetAngle = Tools.Angle.GetAngle360(base.transform.position.x, 0f - base.transform.position.z, mMoveTarget.x, 0f - mMoveTarget.z);
			Vector3 eulerAngles = base.transform.rotation.eulerAngles;
			base.transform.rotation = Quaternion.Euler(eulerAngles.x, eulerAngles.y + Tools.Angle.GetAngleChange(eulerAngles.y, targetAngle) * 0.2f * mAnimationSpeed, eulerAngles.z);
		}
		else if (mTarget != null)
		{
			float targetAngle = Tools.Angle.GetAngle360(base.transform.position.x, 0f - base.transform.position.z, mTarget.transform.position.x, 0f - mTarget.transform.position.z);
			Vector3 eulerAngles = base.transform.rotation.eulerAngles;
			base.transform.rotation = Quaternion.Euler(eulerAngles.x, eulerAngles.y + Tools.Angle.GetAngleChange(eulerAngles.y, targetAngle) * 0.2f * mAnimationSpeed, eulerAngles.z);
		}
		if (!StartFixedUpdate())
		{
			return;
		}
		// Base physics runs only after the gate passes and before the cooldowns and motion events
		// below.
		base.FixedUpdate();
		// Cooldowns drop by mAnimationSpeed per step, so in bullet time (0.2) they run five times
		// slower. They are clamped at 0 so the weight maths never sees a negative value.
		if (mBossCooldown_Punch > 0f)
		{
			mBossCooldown_Punch -= mAnimationSpeed;
			if (mBossCooldown_Punch < 0f)
			{
				mBossCooldown_Punch = 0f;
			}
		}
		if (mBossCooldown_Stomp > 0f)
		{
			mBossCooldown_Stomp -= mAnimationSpeed;
			if (mBossCooldown_Stomp < 0f)
			{
				mBossCooldown_Stomp = 0f;
			}
		}
		if (mBossCooldown_Throw > 0f)
		{
			mBossCooldown_Throw -= mAnimationSpeed;
			if (mBossCooldown_Throw < 0f)
			{
				mBossCooldown_Throw = 0f;
			}
		}
		if (mBossCooldown_LeapAttack > 0f)
		{
			mBossCooldown_LeapAttack -= mAnimationSpeed;
			if (mBossCooldown_LeapAttack < 0f)
			{
				mBossCooldown_LeapAttack = 0f;
			}
		}
		GameProcess instance = GameProcess.GetInstance();
		Player playerScript = instance.GetPlayerScript();
		// Frame-keyed sound, spawn and impact events fire only while the current motion is still
		// running.
		if (mMotionFrame < mMotionTotalFrame)
		{
			switch (mMotion)
			{
			case Character.MOTION.MOTION_CHAINSAW_START:
				// The chainsaw wind-up revs at frames 9, 27 and 42 and plays a different sound at
				// frame 67.
				if (mMotionFrame == 9 || mMotionFrame == 27 || mMotionFrame == 42)
				{
					SoundManager.GetInstance().Play(SoundManager.SOUND.CHAINSAW2);
				}
				if (mMotionFrame == 67)
				{
					SoundManager.GetInstance().Play(SoundManager.SOUND.CHAINSAW1);
				}
				if (!mPlayChainsawSound && mMotionFrame == 42)
				{
					mPlayChainsawSound = true;
				}
				break;
			case Character.MOTION.MOTION_ATTACK_CHAINSAW:
				if (mMotionFrame == 1 || mMotionFrame == 15)
				{
					SoundManager.GetInstance().Play(SoundManager.SOUND.CHAINSAW2);
				}
				break;
			case Character.MOTION.MOTION_TANK_THROW:
			{
				// At frame 26 a rock is attached to the right hand. Its Prop gets 0.5% of the
				// tank's max HP and 70% of its attack.
				if (mMotionFrame == 26)
				{
					mRock = UnityEngine.Object.Instantiate(PrefabManager.GetInstance().GetPropPrefab(PrefabManager.PROP.ROCK), Vector3.zero, default(Quaternion));
					mRock.GetComponent<Prop>().Init(mStat_Hp * 0.005f, mStat_Attack * 0.7f);
					mRock.transform.SetParent(GameProcess.GetTransformInChildren(base.gameObject, "Hand_Right").transform);
					mRock.transform.localPosition = new Vector3(-0.45f, 1.6f, 0f);
					mRock.transform.localRotation = Quaternion.Euler(-176f, 90f, -104f);
				}
				else
				{
					// The rock leaves the hand only at frame 56 and only if it still exists;
					// RemoveRock or death may have cleared it.
					if (mMotionFrame != 56 || mRock == null)
					{
						break;
					}
					instance.AddGameObject(mRock);
					Rigidbody rockBody = mRock.GetComponent<Rigidbody>();
					// Only the up term is divided by the distance. At 10 units the push is forward
					// × 20 plus up × -7.5, so a closer target gets a steeper downward throw.
					Vector3 force = base.transform.forward * 20f + base.transform.up * -75f / Vector3.Distance(base.transform.position, mTarget.transform.position);
					if (mEnterBulletTime)
					{
						mRock.GetComponent<Prop>().EnterBulletTime();
						force *= 0.2f;
					}
					rockBody.AddForce(force, ForceMode.Impulse);
					rockBody.AddTorque(UnityEngine.Random.Range(-150f, 150f), UnityEngine.Random.Range(-150f, 150f), UnityEngine.Random.Range(-150f, 150f));
					// Once thrown, the rock moves to the PROP layer with a solid collider.
					// Clearing mRock means a later death will not destroy the rock in flight.
					mRock.layer = LayerMask.NameToLayer("PROP");
					mRock.GetComponent<MeshCollider>().isTrigger = false;
					mRock = null;
					SoundManager.GetInstance().Play(SoundManager.SOUND.BOSS_ATTACK3);
				}
				break;
			}
			case Character.MOTION.MOTION_TANK_STOMP:
				if (mMotionFrame == 32)
				{
					// Stomp dust lands on the ground 3.3 units in front of the tank and is
					// destroyed after 2 seconds.
					UnityEngine.Object.Destroy(instance.AddGameObject(UnityEngine.Object.Instantiate(PrefabManager.GetInstance().GetEffectPrefab(PrefabManager.EFFECT.STOMP), new Vector3(base.transform.position.x, 0.1f, base.transform.position.z) + base.transform.forward * 3.3f, Quaternion.Euler(0f, UnityEngine.Random.Range(0, 360), 0f))), 2f);
					SoundManager.GetInstance().Play(SoundManager.SOUND.KWANG, 0.5f);
				}
				break;
			case Character.MOTION.MOTION_TANK_LEAPATTACK:
				if (mMotionFrame == 24)
				{
					SoundManager.GetInstance().Play(SoundManager.SOUND.KWANG, 0.3f);
				}
				if (mMotionFrame == 56)
				{
					UnityEngine.Object.Destroy(instance.AddGameObject(UnityEngine.Object.Instantiate(PrefabManager.GetInstance().GetEffectPrefab(PrefabManager.EFFECT.HELICOPTER_DUST), new Vector3(base.transform.position.x, 0.1f, base.transform.position.z) + base.transform.forward * 2f, Quaternion.Euler(0f, UnityEngine.Random.Range(0, 360), 0f))), 2f);
					UnityEngine.Object.Destroy(instance.AddGameObject(UnityEngine.Object.Instantiate(PrefabManager.GetInstance().GetEffectPrefab(PrefabManager.EFFECT.STOMP), new Vector3(base.transform.position.x, 0.1f, base.transform.position.z) + base.transform.forward * 3f, Quaternion.Euler(0f, UnityEngine.Random.Range(0, 360), 0f))), 2f);
					// The tank is made invincible only for the length of its own landing Explosion
					// call.
					SetInvincible(invincible: true);
					instance.Explosion(base.transform.position.x, 2f, base.transform.position.z, 100000000f, 3f, PrefabManager.WEAPON.NONE);
					SetInvincible(invincible: false);
					playerScript.SetShake(10f);
					SoundManager.GetInstance().Play(SoundManager.SOUND.KWANG, 1f);
				}
				break;
			case Character.MOTION.MOTION_TANK_DASH:
				// The dash rumble fires every 10 frames: frames 1, 11, 21 and so on.
				if (mMotionFrame % 10 == 1)
				{
					playerScript.SetShake(0.6f);
					SoundManager.GetInstance().Play(SoundManager.SOUND.KUNG, 0.6f);
				}
				break;
			}
		}
		if (mHoldFrame > 0)
		{
			mHoldFrame--;
		}
		// A new decision needs the hold delay to be over, a target and a living player.
		if (mHoldFrame == 0 && mTarget != null && playerScript.GetHp() > 0f)
		{
			if (mEnemyIdx == PrefabManager.ENEMY.ZOMBIE_TANK)
			{
				// The tank decides only while idle and standing on land.
				if (mMotion == Character.MOTION.MOTION_IDLE && mLinkedLand != null)
				{
					// Reinforcement call, a 5% chance per idle step. It only fires while under 5
					// enemies are alive, the boss has no linked target and the game state is PLAY.
					// spawnCount is capped at 1, so one enemy spawns per roll.
					if (instance.GetAliveEnemyCount() < 5 && mLinkedTarget == null && instance.GetGameState() == GameProcess.GAMESTATE.PLAY && Tools.Rand.CheckPercent(5))
					{
						int spawnCount = 10 - instance.GetAliveEnemyCount();
						if (spawnCount > 1)
						{
							spawnCount = 1;
						}
						for (int i = 0; i < spawnCount; i++)
						{
							// Each spawn picks enemy index 0 or 1 with equal odds. Its X is stage
							// centre -4 to +3 and its Z is 5 to 9, because integer Random.Range
							// excludes the maximum.
							PrefabManager.ENEMY idx = (PrefabManager.ENEMY)((!Tools.Rand.CheckPercent(50)) ? 1 : 0);
							GameProcess.GetInstance().AddEnemy(idx, instance.GetStageCenter().x + UnityEngine.Random.Range(-4, 4), 0f, UnityEngine.Random.Range(5, 10), mLevel);
						}
						instance.GetEnemyCountInfo().AddEnemyTotalCount(spawnCount);
					}
					// The tank acts only once the general cooldown set by its last move is over.
					if (mCooldownF == 0f)
					{
						if (mLinkedTarget == null)
						{
							// With no linked target: a 30% chance of a ranged move, otherwise a
							// wander or long dash.
							if (Tools.Rand.CheckPercent(30))
							{
								// Weighted pick with running thresholds. With a throw cooldown of
								// 40 and a leap cooldown of 0, the weights are 60, 100 and 100.
								// The thresholds become 60, 160 and 260, and the roll is 0 to 259.
								int throwWeight = Mathf.Max(0, 100 - (int)mBossCooldown_Throw);
								int leapWeight = Mathf.Max(0, 100 - (int)mBossCooldown_LeapAttack);
								int dashWeight = 100;
								int max = throwWeight + leapWeight + dashWeight;
								leapWeight += throwWeight;
								dashWeight += leapWeight;
								int roll = UnityEngine.Random.Range(0, max);
								if (roll < throwWeight)
								{
									SetMotion(Character.MOTION.MOTION_TANK_THROW);
									// SetMotion has just set mCooldownF to 73 plus 5–29, so the
									// throw cooldown lands between 178 and 202 steps.
									mBossCooldown_Throw = mCooldownF + 100f;
									SoundManager.GetInstance().Play(SoundManager.SOUND.BOSS_ATTACK1);
								}
								else if (roll < leapWeight)
								{
									SetMotion(Character.MOTION.MOTION_TANK_LEAPATTACK);
									// The leap's mCooldownF is 75 plus 5–29, giving 280 to 304
									// steps.
									mBossCooldown_LeapAttack = mCooldownF + 200f;
									mTargetPosition = mTarget.transform.position;
									if (mTarget == instance.GetPlayer())
									{
										// Adding the minimum gap aims the landing just in front of
										// the player instead of on top of them.
										mTargetPosition.z += playerScript.GetMinDistanceZ(this);
									}
									SoundManager.GetInstance().Play(SoundManager.SOUND.BOSS_ATTACK1);
								}
								else if (roll < dashWeight)
								{
									SetMotion(Character.MOTION.MOTION_TANK_DASH);
									// The dash aims near the player: X ±2 and Z 4.5 further out. A
									// dash that reaches the player's minimum gap triggers OnAttack
									// further down.
									mMoveTarget = mTarget.transform.position;
									mMoveTarget.x += UnityEngine.Random.Range(-2f, 2f);
									mMoveTarget.z += 4.5f;
								}
							}
							else
							{
								// Without a ranged pick: 30% chance of a short walk of 4 to 7
								// units with reinforcements, otherwise a dash of 10 to 15 units.
								if (Tools.Rand.CheckPercent(30))
								{
									SetMotion(Character.MOTION.MOTION_MOVE);
									mMoveTarget = base.transform.position;
									float distance = UnityEngine.Random.Range(4f, 7f);
									float angle = UnityEngine.Random.Range(0f, 360f);
									mMoveTarget.x += Tools.Angle.GetArcX(angle, distance);
									mMoveTarget.z += Tools.Angle.GetArcY(angle, distance);
									// The cap is 2 here, against 1 in the idle call. If 10 or more
									// enemies are alive, spawnCount is 0 or negative and the loop spawns
									// none.
									int spawnCount = 10 - instance.GetAliveEnemyCount();
									if (spawnCount > 2)
									{
										spawnCount = 2;
									}
									for (int j = 0; j < spawnCount; j++)
									{
										PrefabManager.ENEMY idx = (PrefabManager.ENEMY)((!Tools.Rand.CheckPercent(50)) ? 1 : 0);
										GameProcess.GetInstance().AddEnemy(idx, instance.GetStageCenter().x + UnityEngine.Random.Range(-4, 4), 0f, UnityEngine.Random.Range(5, 10), mLevel);
									}
									instance.GetEnemyCountInfo().AddEnemyTotalCount(spawnCount);
								}
								else
								{
									SetMotion(Character.MOTION.MOTION_TANK_DASH);
									mMoveTarget = base.transform.position;
									float distance = UnityEngine.Random.Range(10f, 15f);
									float angle = UnityEngine.Random.Range(0f, 360f);
									mMoveTarget.x += Tools.Angle.GetArcX(angle, distance);
									mMoveTarget.z += Tools.Angle.GetArcY(angle, distance);
								}
								// Both wander goals are clamped to the stage box: centre X ±6 and
								// Z from -5 to 15.
								float minX = instance.GetStageCenter().x - 6f;
								float maxX = instance.GetStageCenter().x + 6f;
								if (mMoveTarget.x < minX)
								{
									mMoveTarget.x = minX;
								}
								if (mMoveTarget.x > maxX)
								{
									mMoveTarget.x = maxX;
								}
								if (mMoveTarget.z < -5f)
								{
									mMoveTarget.z = -5f;
								}
								if (mMoveTarget.z > 15f)
								{
									mMoveTarget.z = 15f;
								}
							}
						}
						else
						{
							// Close range: punch and stomp are weighted by their cooldowns, and
							// the dash keeps a fixed weight of 100. A punch leaves a cooldown of
							// 230 to 244 steps; a stomp leaves 245 to 259.
							int punchWeight = Mathf.Max(0, 100 - (int)mBossCooldown_Punch);
							int stompWeight = Mathf.Max(0, 100 - (int)mBossCooldown_Stomp);
							int dashWeight = 100;
							int max = punchWeight + stompWeight + dashWeight;
							stompWeight += punchWeight;
							dashWeight += stompWeight;
							int roll = UnityEngine.Random.Range(0, max);
							if (roll < punchWeight)
							{
								if (Tools.Rand.CheckPercent(50))
								{
									SetMotion(Character.MOTION.MOTION_TANK_ATTACK_LEFT);
								}
								else
								{
									SetMotion(Character.MOTION.MOTION_TANK_ATTACK_RIGHT);
								}
								SoundManager.GetInstance().Play(SoundManager.SOUND.BOSS_ATTACK1);
								mBossCooldown_Punch = mCooldownF + 180f;
							}
							else if (roll < stompWeight)
							{
								SetMotion(Character.MOTION.MOTION_TANK_STOMP);
								SoundManager.GetInstance().Play(SoundManager.SOUND.BOSS_ATTACK2);
								mBossCooldown_Stomp = mCooldownF + 180f;
							}
							else if (roll < dashWeight)
							{
								SetMotion(Character.MOTION.MOTION_TANK_DASH);
								mMoveTarget = base.transform.position;
								float distance = UnityEngine.Random.Range(10f, 15f);
								// The escape dash goes 10 to 15 units, within ±60 degrees of angle
								// 0 as measured by Tools.Angle, and then brings in up to two
								// reinforcements.
								float angle = UnityEngine.Random.Range(-60f, 60f);
								mMoveTarget.x += Tools.Angle.GetArcX(angle, distance);
								mMoveTarget.z += Tools.Angle.GetArcY(angle, distance);
								float minX = instance.GetStageCenter().x - 6f;
								float maxX = instance.GetStageCenter().x + 6f;
								if (mMoveTarget.x < minX)
								{
									mMoveTarget.x = minX;
								}
								if (mMoveTarget.x > maxX)
								{
									mMoveTarget.x = maxX;
								}
								if (mMoveTarget.z < -5f)
								{
									mMoveTarget.z = -5f;
								}
								if (mMoveTarget.z > 15f)
								{
									mMoveTarget.z = 15f;
								}
								int spawnCount = 10 - instance.GetAliveEnemyCount();
								if (spawnCount > 2)
								{
									spawnCount = 2;
								}
								for (int k = 0; k < spawnCount; k++)
								{
									PrefabManager.ENEMY idx = (PrefabManager.ENEMY)((!Tools.Rand.CheckPercent(50)) ? 1 : 0);
									GameProcess.GetInstance().AddEnemy(idx, instance.GetStageCenter().x + UnityEngine.Random.Range(-4, 4), 0f, UnityEngine.Random.Range(5, 10), mLevel);
								}
								instance.GetEnemyCountInfo().AddEnemyTotalCount(spawnCount);
							}
						}
					}
				}
				// Leap flight: gravity is off from frame 25 to 54 and back on from frame 55.
				if (mMotion == Character.MOTION.MOTION_TANK_LEAPATTACK)
				{
					if (mMotionFrame == 25)
					{
						mRigidBody.useGravity = false;
					}
					if (mMotionFrame >= 55)
					{
						mRigidBody.useGravity = true;
					}
					if (mMotionFrame >= 25 && mMotionFrame < 55)
					{
						// Each step adds the horizontal offset divided by the time left. At frame
						// 25 with a 0.02 s step, 30 steps remain, which is 0.6 s, so an offset of
						// 6 adds 10 units/s.
						Vector3 leapForce = mTargetPosition - base.transform.position;
						leapForce.y = 0f;
						leapForce /= (float)(55 - mMotionFrame) / (1f / Time.fixedDeltaTime);
						leapForce *= mAnimationSpeed;
						mRigidBody.AddForce(leapForce, ForceMode.VelocityChange);
					}
				}
				else if ((mMotion == Character.MOTION.MOTION_MOVE || mMotion == Character.MOTION.MOTION_TANK_DASH) && mLinkedLand != null)
				{
					Vector3 direction = mMoveTarget - base.transform.position;
					// The vector is normalised before Y is zeroed, so its flat length can be below
					// 1 when the goal is above or below.
					direction.Normalize();
					direction.y = 0f;
					float speed = mStat_MoveSpeed * mAnimationSpeed;
					float distance = Vector3.Distance(mMoveTarget, base.transform.position);
					if (mMotion == Character.MOTION.MOTION_TANK_DASH)
					{
						speed *= 4f;
					}
					// The tank has arrived once it is closer than one step of travel; it goes
					// idle, and the force below is still applied this step.
					if (distance < speed * Time.fixedDeltaTime)
					{
						SetMotion(Character.MOTION.MOTION_IDLE);
					}
					mRigidBody.AddForce(direction * speed, ForceMode.VelocityChange);
				}
			}
			else
			{
				// Normal enemies that are linked attack when idle and off cooldown; each kind has
				// its own attack motion.
				if (mLinkedTarget != null)
				{
					if (mMotion == Character.MOTION.MOTION_IDLE && mCooldownF == 0f)
					{
						switch (mEnemyIdx)
						{
						case PrefabManager.ENEMY.ZOMBIE_ACIDER:
							SetMotion(Character.MOTION.MOTION_ATTACK_ACID);
							break;
						case PrefabManager.ENEMY.ZOMBIE_MURDERER:
							SetMotion(Character.MOTION.MOTION_ATTACK_CHAINSAW);
							break;
						case PrefabManager.ENEMY.ZOMBIE_OPPRESSOR:
							if (Tools.Rand.CheckPercent(50))
							{
								SetMotion(Character.MOTION.MOTION_ATTACK_BAT);
							}
							else
							{
								SetMotion(Character.MOTION.MOTION_ATTACK_SMITE);
							}
							break;
						case PrefabManager.ENEMY.ZOMBIE_RUGGER_MEN:
							SetMotion(Character.MOTION.MOTION_ATTACK_BUMP);
							break;
						case PrefabManager.ENEMY.ZOMBIE_BOOMER:
							SetMotion(Character.MOTION.MOTION_ATTACK_BOOM);
							break;
						default:
							// Integer Random.Range(0, 3) gives 0, 1 or 2, one of the three generic
							// attacks.
							switch (UnityEngine.Random.Range(0, 3))
							{
							case 0:
								SetMotion(Character.MOTION.MOTION_ATTACK_1);
								break;
							case 1:
								SetMotion(Character.MOTION.MOTION_ATTACK_2);
								break;
							case 2:
								SetMotion(Character.MOTION.MOTION_ATTACK_3);
								break;
							}
							break;
						}
						// The attack sound depends on the kind. The murderer and any kind not
						// listed play none here.
						switch (mEnemyIdx)
						{
						case PrefabManager.ENEMY.ZOMBIE_ACIDER:
						case PrefabManager.ENEMY.ZOMBIE_OPPRESSOR:
						case PrefabManager.ENEMY.ZOMBIE_QUARTERMASTER:
							SoundManager.GetInstance().Play(SoundManager.SOUND.ZOMBIE_ATTACK1);
							break;
						case PrefabManager.ENEMY.ZOMBIE_FAST_RUNNER:
						case PrefabManager.ENEMY.ZOMBIE_MEDIC:
							SoundManager.GetInstance().Play(SoundManager.SOUND.ZOMBIE_ATTACK2);
							break;
						case PrefabManager.ENEMY.ZOMBIE_RUGGER_MEN:
						case PrefabManager.ENEMY.ZOMBIE_BOOMER:
							SoundManager.GetInstance().Play(SoundManager.SOUND.ZOMBIE_ATTACK3);
							break;
						}
					}
				}
				else if (mMotion == Character.MOTION.MOTION_IDLE || mMotion == Character.MOTION.MOTION_MOVE)
				{
					if (mLinkedLand != null)
					{
						Vector3 direction = mTarget.transform.position - base.transform.position;
						direction.Normalize();
						direction.y = 0f;
						if (mMoveForward)
						{
							direction.x = 0f;
							direction.y = 0f;
							direction.z = -1f;
						}
						// Overlap damping: with mOverlapFrame at 4, the push is a quarter, and the
						// next step divides by 3.
						if (mOverlapFrame > 0)
						{
							direction /= (float)mOverlapFrame;
							mOverlapFrame--;
						}
						// Impulse mode, so the push is scaled by mass, unlike the VelocityChange
						// forces used elsewhere.
						mRigidBody.AddForce(direction * mStat_MoveSpeed * mAnimationSpeed, ForceMode.Impulse);
						if (mMotion != Character.MOTION.MOTION_MOVE)
						{
							SetMotion(Character.MOTION.MOTION_MOVE);
						}
					}
				}
			}
		}
		// Keeps the minimum Z gap to the player by snapping Z to player Z plus the gap, then links
		// on first contact.
		Transform player = instance.GetPlayer().transform;
		float minDistanceZ = playerScript.GetMinDistanceZ(this);
		float distanceZ = Mathf.Abs(player.position.z - base.transform.position.z);
		if (distanceZ < minDistanceZ)
		{
			base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, player.position.z + minDistanceZ);
			if (mLinkedTarget == null)
			{
				mLinkedTarget = instance.GetPlayer();
				// On first contact the velocity is zeroed. A walk becomes idle, and a tank dash
				// lands its hit through OnAttack and then goes idle.
				mRigidBody.velocity = Vector3.zero;
				if (mMotion == Character.MOTION.MOTION_IDLE || mMotion == Character.MOTION.MOTION_MOVE || mMotion == Character.MOTION.MOTION_TANK_DASH)
				{
					if (mMotion == Character.MOTION.MOTION_MOVE)
					{
						SetMotion(Character.MOTION.MOTION_IDLE);
					}
					else if (mMotion == Character.MOTION.MOTION_TANK_DASH)
					{
						SoundManager.GetInstance().Play(SoundManager.SOUND.KWANG, 0.6f);
						OnAttack();
						SetMotion(Character.MOTION.MOTION_IDLE);
					}
				}
			}
		}
		else if (distanceZ > minDistanceZ * 1.1f && mLinkedTarget != null)
		{
			mLinkedTarget = null;
		}
		// mLinkedLand is tested through Unity's object-to-bool conversion, so a destroyed land
		// object counts as absent.
		if (mHp > 0f && mLinkedLand)
		{
			Enemy[] enemyList = GameProcess.GetInstance().GetEnemyList();
			if (enemyList != null)
			{
				if (mMotion == Character.MOTION.MOTION_IDLE || mMotion == Character.MOTION.MOTION_MOVE)
				{
					// Separation for normal enemies: an axis-aligned overlap test on the two box
					// colliders' world centres and summed half sizes.
					if (mEnemyIdx != PrefabManager.ENEMY.ZOMBIE_TANK)
					{
						BoxCollider ownCollider = base.mBoxCollider;
						int enemyCount = enemyList.Length;
						for (int l = 0; l < enemyCount; l++)
						{
							if (!(enemyList[l].GetHp() > 0f))
							{
								continue;
							}
							GameObject otherObject = enemyList[l].gameObject;
							if (otherObject != base.gameObject)
							{
								BoxCollider otherCollider = enemyList[l].GetBoxCollider();
								float diffX = base.transform.position.x + ownCollider.center.x - (otherObject.transform.position.x + otherCollider.center.x);
								float diffY = base.transform.position.y + ownCollider.center.y - (otherObject.transform.position.y + otherCollider.center.y);
								float diffZ = base.transform.position.z + ownCollider.center.z - (otherObject.transform.position.z + otherCollider.center.z);
								float halfSizeX = (ownCollider.size.x + otherCollider.size.x) * 0.5f;
								float halfSizeY = (ownCollider.size.y + otherCollider.size.y) * 0.5f;
								float halfSizeZ = (ownCollider.size.z + otherCollider.size.z) * 0.5f;
								// diffZ > 0 limits this to the enemy with the larger Z, so only
								// the one further back steps aside and moves +Z.
								if (diffX < halfSizeX && diffX > 0f - halfSizeX && diffY < halfSizeY && diffY > 0f - halfSizeY && diffZ < halfSizeZ && diffZ > 0f - halfSizeZ && diffZ > 0f)
								{
									// The side push is 30% of move speed, away from the other
									// enemy's X.
									float sideSpeed = ((diffX > 0f) ? mStat_MoveSpeed : (0f - mStat_MoveSpeed)) * 0.3f;
									float forwardSpeed = 1f;
									// The side push is cancelled once this enemy is already more
									// than 5 units to that side of the target.
									if ((base.transform.position.x - mTarget.transform.position.x > 5f && sideSpeed > 0f) || (base.transform.position.x - mTarget.transform.position.x < -5f && sideSpeed < 0f))
									{
										sideSpeed = 0f;
									}
									mRigidBody.AddForce(sideSpeed * mAnimationSpeed, 0f, forwardSpeed * mAnimationSpeed, ForceMode.VelocityChange);
									// Crowding behind an enemy that is already engaged makes this
									// one head straight in along -Z.
									if (enemyList[l].GetLinkedTarget() != null)
									{
										mMoveForward = true;
									}
									mOverlapFrame++;
								}
							}
						}
					}
				}
				// A dashing tank knocks overlapping enemies aside, and the boss itself takes part
				// in this pass.
				if (mMotion == Character.MOTION.MOTION_TANK_DASH)
				{
					BoxCollider ownCollider = base.mBoxCollider;
					int enemyCount = enemyList.Length;
					for (int m = 0; m < enemyCount; m++)
					{
						if (!(enemyList[m].GetHp() > 0f))
						{
							continue;
						}
						GameObject otherObject = enemyList[m].gameObject;
						if (otherObject != base.gameObject)
						{
							BoxCollider otherCollider = enemyList[m].GetBoxCollider();
							float diffX = base.transform.position.x + ownCollider.center.x - (otherObject.transform.position.x + otherCollider.center.x);
							float diffY = base.transform.position.y + ownCollider.center.y - (otherObject.transform.position.y + otherCollider.center.y);
							float diffZ = base.transform.position.z + ownCollider.center.z - (otherObject.transform.position.z + otherCollider.center.z);
							float halfSizeX = (ownCollider.size.x + otherCollider.size.x) * 0.5f;
							float halfSizeY = (ownCollider.size.y + otherCollider.size.y) * 0.5f;
							float halfSizeZ = (ownCollider.size.z + otherCollider.size.z) * 0.5f;
							if (diffX < halfSizeX && diffX > 0f - halfSizeX && diffY < halfSizeY && diffY > 0f - halfSizeY && diffZ < halfSizeZ && diffZ > 0f - halfSizeZ)
							{
								Enemy enemy = enemyList[m];
								// The push goes opposite the tank's facing with Z clamped to zero
								// or more, plus 4 sideways away from the tank and a 1.5 lift,
								// after the enemy's velocity is zeroed.
								Vector3 pushForce = -base.transform.forward * 5f;
								if (pushForce.z < 0f)
								{
									pushForce.z = 0f;
								}
								if (diffX > 0f)
								{
									pushForce.x -= 4f;
								}
								else
								{
									pushForce.x += 4f;
								}
								pushForce.y += 1.5f;
								enemy.GetRigidBody().velocity = Vector3.zero;
								enemy.GetRigidBody().AddForce(pushForce, ForceMode.VelocityChange);
								enemy.SetMotion(Character.MOTION.MOTION_MOVE);
							}
						}
					}
				}
			}
		}
		// If EndFixedUpdate returns true, the whole step runs again at once within the same
		// physics tick.
		if (EndFixedUpdate())
		{
			FixedUpdate();
		}
	}

	private void OnDestroy()
	{
		// The arrow and HP bar are not children of this object, so they are removed by hand.
		DestroyArrow();
		UnityEngine.Object.Destroy(mHpBar);
	}

	/// <summary>
	/// Searches the canvas for the one Arrow linked to this enemy, unlinks it and destroys it. The
	/// search stops at the first match, and nothing happens if the game or canvas is gone.
	/// </summary>
	public void DestroyArrow()
	{
		GameProcess instance = GameProcess.GetInstance();
		if (instance != null)
		{
			GameObject canvas = instance.GetCanvas();
			if (canvas != null)
			{
				Arrow[] arrows = canvas.GetComponentsInChildren<Arrow>();
				if (arrows != null)
				{
					for (int i = 0; i < arrows.Length; i++)
					{
						if (arrows[i].GetEnemy() == this)
						{
							arrows[i].SetEnemy(null);
							UnityEngine.Object.Destroy(arrows[i].gameObject);
							break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Touching the medic's buff area gives a 5-frame barrier with power 0.5. OnTriggerStay gives
	/// it again every physics step inside, so it stays renewed while overlapping.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == mBuffAreaLayer)
		{
			SetBuffDebuff(BuffDebuff.BUFF_DEBUFF.BUFF_BARRIER, 5, 0.5f, 0);
		}
	}

	private void OnTriggerStay(Collider other)
	{
		if (other.gameObject.layer == mBuffAreaLayer)
		{
			SetBuffDebuff(BuffDebuff.BUFF_DEBUFF.BUFF_BARRIER, 5, 0.5f, 0);
		}
	}

	/// <summary>
	/// Sets all stats from the level and fills HP. Example: with MaxLevel 10, HpMin 100, HpMax 1000
	/// and level 4, HP is 100 + 900 × 3 / 9 = 400.
	/// </summary>
	public void Init(int level)
	{
		mLevel = level;
		mStat_Attack = GetStat_Attack(level);
		mStat_Hp = GetStat_Hp(level);
		mStat_Exp = GetStat_Exp(level);
		mStat_Score = GetStat_Score(level);
		mStat_MoveSpeed = GetStat_MoveSpeed(level) * 0.1f;
		mStat_AttackCooldown = GetStat_AttackCooldown(level);
		mHp = mStat_Hp;
		mShowHp = mHp;
		// The spawn-in dissolve goes from 1 to 0 over 80 to 119 frames, minus ten per whole unit
		// of move speed. The cast happens before the multiply, so a speed of 0.35 removes nothing.
		// Ending at 0 means DissolveStep does not destroy the enemy.
		SetDissolve(1f, 0f, 0, UnityEngine.Random.Range(80, 120) - (int)mStat_MoveSpeed * 10, Color.red, new Color(0.5f, 0f, 0f));
		SetColor(Color.black, Color.white, 0, 100);
		// An enemy spawned during bullet time joins it at once.
		if (GameProcess.GetInstance().GetPlayerScript().IsBulletTime())
		{
			EnterBulletTime();
		}
	}

	/// <summary>
	/// Per-kind motion rules run before the base call, and the frame counts, cooldowns and hit
	/// frames after it.
	/// </summary>
	public override void SetMotion(Character.MOTION motion)
	{
		switch (mEnemyIdx)
		{
		case PrefabManager.ENEMY.ZOMBIE_RUGGER_MEN:
		case PrefabManager.ENEMY.ZOMBIE_TANK:
		case PrefabManager.ENEMY.ZOMBIE_BOOMER:
			// Rugger men, the tank and boomers ignore flinch motions entirely, and nothing else in
			// the method runs for them.
			if (motion == Character.MOTION.MOTION_DAMAGE_1 || motion == Character.MOTION.MOTION_DAMAGE_2)
			{
				return;
			}
			break;
		case PrefabManager.ENEMY.ZOMBIE_MEDIC:
		case PrefabManager.ENEMY.ZOMBIE_QUARTERMASTER:
			// When entering a walk, medics and quartermasters fire one of two random walk
			// triggers.
			if (mMotion != Character.MOTION.MOTION_MOVE && motion == Character.MOTION.MOTION_MOVE)
			{
				switch (UnityEngine.Random.Range(0, 2))
				{
				case 0:
					mAnimator.SetTrigger("Walk1");
					break;
				case 1:
					mAnimator.SetTrigger("Walk3");
					break;
				}
			}
			break;
		}
		// The quartermaster becomes fully opaque over 10 frames when it attacks, and fades back to
		// 0.2 when an attack motion returns to idle.
		if (mEnemyIdx == PrefabManager.ENEMY.ZOMBIE_QUARTERMASTER)
		{
			switch (motion)
			{
			case Character.MOTION.MOTION_IDLE:
				if (mMotion == Character.MOTION.MOTION_ATTACK_SMITE || mMotion == Character.MOTION.MOTION_ATTACK_BAT || mMotion == Character.MOTION.MOTION_ATTACK_BUMP)
				{
					SetAlpha(mAlpha, 0.2f, 0, 10);
				}
				break;
			case Character.MOTION.MOTION_ATTACK_SMITE:
			case Character.MOTION.MOTION_ATTACK_BAT:
			case Character.MOTION.MOTION_ATTACK_BUMP:
				SetAlpha(mAlpha, 1f, 0, 10);
				break;
			}
		}
		base.SetMotion(motion);
		// Attack motions set mCooldownF to the level's attack cooldown and mAttackFrame to a frame
		// within the motion.
		switch (motion)
		{
		case Character.MOTION.MOTION_DAMAGE_1:
			mMotionTotalFrame = 10;
			break;
		case Character.MOTION.MOTION_DAMAGE_2:
			mMotionTotalFrame = 10;
			break;
		case Character.MOTION.MOTION_DEATH_1:
			mMotionTotalFrame = 32;
			break;
		case Character.MOTION.MOTION_DEATH_2:
			mMotionTotalFrame = 34;
			break;
		case Character.MOTION.MOTION_DEATH_RUGGERMEN:
			mMotionTotalFrame = 40;
			break;
		case Character.MOTION.MOTION_DEATH_BOOMER:
			mMotionTotalFrame = 20;
			// The boomer death flashes yellow and dissolves to 1, starting at frame -20 to -1.
			// Negative frames hold the start value, which delays the fade, and reaching 1 destroys
			// the object.
			SetAddColor(Color.black, new Color(1f, 1f, 0f), 0, mMotionTotalFrame + 20);
			SetDissolve(0f, 1f, UnityEngine.Random.Range(-20, 0), 50, new Color(1f, 1f, 0f), new Color(1f, 0f, 0f));
			break;
		case Character.MOTION.MOTION_ATTACK_1:
			mMotionTotalFrame = 20;
			mCooldownF = mStat_AttackCooldown;
			mAttackFrame = 10;
			break;
		case Character.MOTION.MOTION_ATTACK_2:
			mMotionTotalFrame = 15;
			mCooldownF = mStat_AttackCooldown;
			mAttackFrame = 12;
			break;
		case Character.MOTION.MOTION_ATTACK_3:
			mMotionTotalFrame = 17;
			mCooldownF = mStat_AttackCooldown;
			mAttackFrame = 10;
			break;
		case Character.MOTION.MOTION_ATTACK_ACID:
			mMotionTotalFrame = 35;
			mCooldownF = mStat_AttackCooldown;
			mAttackFrame = 19;
			break;
		case Character.MOTION.MOTION_CHAINSAW_START:
			mMotionTotalFrame = 100;
			break;
		case Character.MOTION.MOTION_ATTACK_CHAINSAW:
			mMotionTotalFrame = 30;
			mCooldownF = mStat_AttackCooldown;
			mAttackFrame = 3;
			break;
		case Character.MOTION.MOTION_ATTACK_BAT:
			mMotionTotalFrame = 20;
			mCooldownF = mStat_AttackCooldown;
			mAttackFrame = 14;
			break;
		case Character.MOTION.MOTION_ATTACK_SMITE:
			mMotionTotalFrame = 25;
			mCooldownF = mStat_AttackCooldown;
			mAttackFrame = 10;
			break;
		case Character.MOTION.MOTION_ATTACK_BUMP:
			mMotionTotalFrame = 35;
			mCooldownF = mStat_AttackCooldown;
			mAttackFrame = 8;
			break;
		case Character.MOTION.MOTION_DASH_START:
			mMotionTotalFrame = 25;
			break;
		case Character.MOTION.MOTION_ATTACK_BOOM:
			mMotionTotalFrame = 20;
			SetAddColor(Color.black, new Color(1f, 0f, 0f), 0, mMotionTotalFrame + 20);
			break;
		case Character.MOTION.MOTION_ATTACK_BOOM2:
			mMotionTotalFrame = 20;
			SetAddColor(Color.black, new Color(1f, 1f, 0f), 0, mMotionTotalFrame + 20);
			SetDissolve(0f, 1f, UnityEngine.Random.Range(-20, 0), 50, new Color(1f, 1f, 0f), new Color(1f, 0f, 0f));
			break;
		case Character.MOTION.MOTION_TANK_ATTACK_LEFT:
			mMotionTotalFrame = 45;
			// Tank moves set their own cooldown to the motion length plus a random margin instead
			// of the attack-cooldown stat.
			mCooldownF = mMotionTotalFrame + UnityEngine.Random.Range(5, 20);
			mAttackFrame = 31;
			break;
		case Character.MOTION.MOTION_TANK_ATTACK_RIGHT:
			mMotionTotalFrame = 45;
			mCooldownF = mMotionTotalFrame + UnityEngine.Random.Range(5, 20);
			mAttackFrame = 31;
			break;
		case Character.MOTION.MOTION_TANK_STOMP:
			mMotionTotalFrame = 60;
			mCooldownF = mMotionTotalFrame + UnityEngine.Random.Range(5, 20);
			mAttackFrame = 32;
			break;
		case Character.MOTION.MOTION_TANK_THROW:
		{
			mMotionTotalFrame = 73;
			mCooldownF = mMotionTotalFrame + UnityEngine.Random.Range(5, 30);
			GameObject rockEffect = UnityEngine.Object.Instantiate(PrefabManager.GetInstance().GetEffectPrefab(PrefabManager.EFFECT.ROCK_EFFECT), base.transform.position + base.transform.forward * 1.8f, default(Quaternion));
			rockEffect.transform.SetParent(base.transform);
			UnityEngine.Object.Destroy(rockEffect, 2f);
			break;
		}
		case Character.MOTION.MOTION_TANK_LEAPATTACK:
			mMotionTotalFrame = 75;
			mCooldownF = mMotionTotalFrame + UnityEngine.Random.Range(5, 30);
			mAttackFrame = 56;
			break;
		case Character.MOTION.MOTION_TANK_DASH:
			// The dash has no real time limit. It ends when the tank reaches its goal or the
			// player, or when another motion replaces it.
			mMotionTotalFrame = 99999999;
			break;
		case Character.MOTION.MOTION_DEATH_TANK:
			mMotionTotalFrame = 50;
			break;
		}
	}

	public void SetTargetPosition(Vector3 position)
	{
		mTargetPosition = position;
	}

	public void SetHoldFrame(int frame)
	{
		mHoldFrame = frame;
	}

	/// <summary>
	/// Clamps the new HP to between 1 and the level maximum and snaps the displayed HP to it, so
	/// this method never kills. For the tank, the HP is also sent to the enemy count display.
	/// </summary>
	public void SetHp(float hp)
	{
		if (hp < 1f)
		{
			hp = 1f;
		}
		if (hp > mStat_Hp)
		{
			hp = mStat_Hp;
		}
		mHp = hp;
		mShowHp = hp;
		if (mEnemyIdx == PrefabManager.ENEMY.ZOMBIE_TANK)
		{
			GameProcess.GetInstance().GetEnemyCountInfo().SetHp(mHp);
		}
	}

	/// <summary>
	/// Applies a hit through Damage_ and returns the damage dealt, or -1 when Damage_ gives a
	/// negative result. On a kill it cleans up, picks a death motion and records the kill.
	/// </summary>
	public float Damage(GameProcess.AttackInfo attackInfo)
	{
		float damage = 0f;
		if ((damage = Damage_(attackInfo.mFinalPower)) >= 0f)
		{
			GameProcess instance = GameProcess.GetInstance();
			// The score entry carries the actual damage returned by Damage_, not the incoming
			// power.
			instance.AddScore(new GameProcess.AttackInfo(damage, attackInfo.mAttacker, attackInfo.mEnemy, attackInfo.mWeaponIdx, attackInfo.mCollisionPart, attackInfo.mCritical));
			// A red add-colour flash that fades to black over 10 frames.
			SetAddColor(Color.red, Color.black, 0, 10);
			if (mEnemyIdx == PrefabManager.ENEMY.ZOMBIE_TANK)
			{
				instance.GetEnemyCountInfo().SetHp(mHp);
			}
			// Every hit that lands adds to the run's total damage.
			GameResultData.mAttack += damage;
			if (mHp <= 0f)
			{
				switch (mEnemyIdx)
				{
				case PrefabManager.ENEMY.ZOMBIE_QUARTERMASTER:
					SetAlpha(1f, 1f, 0, 2);
					break;
				}
				// Clamps HP to exactly 0 and clears the target so the AI stops.
				mHp = 0f;
				mTarget = null;
				mHpBar.SetActive(value: false);
				if (mRock != null)
				{
					UnityEngine.Object.Destroy(mRock.gameObject);
				}
				// Moves bone colliders to the EFFECT layer so the corpse no longer takes hits as
				// an enemy.
				Transform[] transforms = GetComponentsInChildren<Transform>();
				if (transforms != null)
				{
					int boneLayer = LayerMask.NameToLayer("ENEMY_BONE");
					int effectLayer = LayerMask.NameToLayer("EFFECT");
					for (int i = 0; i < transforms.Length; i++)
					{
						if (transforms[i].gameObject.layer == boneLayer)
						{
							transforms[i].gameObject.layer = effectLayer;
						}
					}
				}
				if (mBuffArea != null)
				{
					UnityEngine.Object.Destroy(mBuffArea);
					mBuffArea = null;
				}
				if (mBarrier != null)
				{
					UnityEngine.Object.Destroy(mBarrier);
					mBarrier = null;
				}
				ExitBulletTime();
				switch (mEnemyIdx)
				{
				case PrefabManager.ENEMY.ZOMBIE_RUGGER_MEN:
					SetMotion(Character.MOTION.MOTION_DEATH_RUGGERMEN);
					break;
				case PrefabManager.ENEMY.ZOMBIE_BOOMER:
					SetMotion(Character.MOTION.MOTION_ATTACK_BOOM2);
					break;
				case PrefabManager.ENEMY.ZOMBIE_TANK:
					SetMotion(Character.MOTION.MOTION_DEATH_TANK);
					// The tank's death sends a very large Explosion at a fixed point, X 0 and Z
					// -5.
					instance.Explosion(0f, 2f, -5f, 100000000f, 10000f, PrefabManager.WEAPON.NONE);
					break;
				default:
					if (Tools.Rand.CheckPercent(50))
					{
						SetMotion(Character.MOTION.MOTION_DEATH_1);
					}
					else
					{
						SetMotion(Character.MOTION.MOTION_DEATH_2);
					}
					break;
				}
				switch (mEnemyIdx)
				{
				case PrefabManager.ENEMY.ZOMBIE_TANK:
					SoundManager.GetInstance().Play(SoundManager.SOUND.BOSS_DEATH);
					break;
				case PrefabManager.ENEMY.ZOMBIE_MURDERER:
				case PrefabManager.ENEMY.ZOMBIE_RUGGER_MEN:
				case PrefabManager.ENEMY.ZOMBIE_BOOMER:
					SoundManager.GetInstance().Play(SoundManager.SOUND.ZOMBIE_DAMAGE3);
					break;
				case PrefabManager.ENEMY.ZOMBIE_ACIDER:
				case PrefabManager.ENEMY.ZOMBIE_OPPRESSOR:
				case PrefabManager.ENEMY.ZOMBIE_QUARTERMASTER:
					SoundManager.GetInstance().Play(SoundManager.SOUND.ZOMBIE_DAMAGE1);
					break;
				case PrefabManager.ENEMY.ZOMBIE_FAST_RUNNER:
				case PrefabManager.ENEMY.ZOMBIE_MEDIC:
					SoundManager.GetInstance().Play(SoundManager.SOUND.ZOMBIE_DAMAGE2);
					break;
				}
				if (mPlayChainsawSound)
				{
					mPlayChainsawSound = false;
				}
				// Kill, experience, boss kill, mission, wave and rank records are all updated once
				// per lethal hit.
				GameResultData.mKill++;
				GameResultData.mExp += mStat_Exp;
				if (GetEnemyIdx() == PrefabManager.ENEMY.ZOMBIE_TANK)
				{
					GameResultData.mBossKill++;
				}
				instance.MissionCheck_Kill(mEnemyIdx, attackInfo.mWeaponIdx);
				instance.GetStageWaves().AddKillEnemyCount(1);
				instance.GetEnemyCountInfo().AddEnemyCount(1);
				instance.AddRankScore();
				DestroyArrow();
			}
			else
			{
				switch (mEnemyIdx)
				{
				case PrefabManager.ENEMY.ZOMBIE_QUARTERMASTER:
					// A surviving quartermaster becomes visible for a moment, then fades to 0.2
					// over 10 frames.
					SetAlpha(1f, 0.2f, 0, 10);
					break;
				}
				switch (mEnemyIdx)
				{
				case PrefabManager.ENEMY.ZOMBIE_ACIDER:
				case PrefabManager.ENEMY.ZOMBIE_MURDERER:
				case PrefabManager.ENEMY.ZOMBIE_OPPRESSOR:
				case PrefabManager.ENEMY.ZOMBIE_QUARTERMASTER:
					// These four kinds flinch on 10% of hits, but only when they are not already
					// flinching.
					if (mMotion != Character.MOTION.MOTION_DAMAGE_1 && mMotion != Character.MOTION.MOTION_DAMAGE_2 && Tools.Rand.CheckPercent(10))
					{
						if (mMotion == Character.MOTION.MOTION_DAMAGE_1)
						{
							SetMotion(Character.MOTION.MOTION_DAMAGE_2);
						}
						else if (mMotion == Character.MOTION.MOTION_DAMAGE_2)
						{
							SetMotion(Character.MOTION.MOTION_DAMAGE_1);
						}
						else
						{
							SetMotion((!Tools.Rand.CheckPercent(50)) ? Character.MOTION.MOTION_DAMAGE_2 : Character.MOTION.MOTION_DAMAGE_1);
						}
					}
					break;
				}
				// The tank makes a pain sound on 10% of hits, one of three picked at random.
				if (mEnemyIdx == PrefabManager.ENEMY.ZOMBIE_TANK && Tools.Rand.CheckPercent(10))
				{
					switch (UnityEngine.Random.Range(0, 3))
					{
					case 0:
						SoundManager.GetInstance().Play(SoundManager.SOUND.BOSS_DAMAGE1);
						break;
					case 1:
						SoundManager.GetInstance().Play(SoundManager.SOUND.BOSS_DAMAGE2);
						break;
					case 2:
						SoundManager.GetInstance().Play(SoundManager.SOUND.BOSS_DAMAGE3);
						break;
					}
				}
			}
			return damage;
		}
		return -1f;
	}

	/// <summary>
	/// Deals this enemy's hit to the player and applies the side effects of the current motion.
	/// </summary>
	public override void OnAttack()
	{
		if (mEnemyIdx == PrefabManager.ENEMY.ZOMBIE_MURDERER)
		{
			// Setting the murderer's hit frame to 18 sets up a second hit within the 30-frame
			// chainsaw motion.
			mAttackFrame = 18;
		}
		if (mTarget.tag.Equals("Player"))
		{
			GameProcess instance = GameProcess.GetInstance();
			Player player = mTarget.GetComponent<Player>();
			if (mEnterBulletTime)
			{
				// No damage is dealt in bullet time or while the boss entrance plays.
				return;
			}
			if (instance.GetGameState() == GameProcess.GAMESTATE.BOSS_APPEAR)
			{
				return;
			}
			// Tank attacks are scaled down: with an attack of 40, a dash or stomp deals 20 and a
			// punch 12.
			float power = mStat_Attack;
			switch (mMotion)
			{
			case Character.MOTION.MOTION_TANK_DASH:
				power *= 0.5f;
				break;
			case Character.MOTION.MOTION_TANK_STOMP:
				power *= 0.5f;
				break;
			case Character.MOTION.MOTION_TANK_ATTACK_LEFT:
			case Character.MOTION.MOTION_TANK_ATTACK_RIGHT:
				power *= 0.3f;
				break;
			}
			if (player.Damage(power, true) >= 0f)
			{
				PrefabManager.UI idx = PrefabManager.UI.EFFECT_NAIL;
				float scale = UnityEngine.Random.Range(1.5f, 1.8f);
				int stunFrame = 0;
				int poisonFrame = 0;
				int blindFrame = 0;
				int bleedingRepeat = 0;
				switch (mMotion)
				{
				case Character.MOTION.MOTION_ATTACK_ACID:
					idx = PrefabManager.UI.EFFECT_TEETH;
					poisonFrame = 300;
					break;
				case Character.MOTION.MOTION_ATTACK_BUMP:
					// The bump only throws the player upward when they are on the ground and not
					// already rising.
					if (player.transform.position.y < 0.1f && player.GetRigidBody().velocity.y < 0.1f)
					{
						player.GetRigidBody().AddForce(0f, 7f, 0f, ForceMode.Impulse);
					}
					stunFrame = 20;
					break;
				case Character.MOTION.MOTION_ATTACK_BAT:
					blindFrame = 120;
					break;
				case Character.MOTION.MOTION_ATTACK_BOOM:
					blindFrame = 80;
					break;
				case Character.MOTION.MOTION_ATTACK_CHAINSAW:
					bleedingRepeat = 2;
					break;
				case Character.MOTION.MOTION_TANK_LEAPATTACK:
					stunFrame = 60;
					player.SetRecoilCamera(10f, 1.4f);
					player.SetRecoil(40f);
					player.SetRotateAngleX(0f);
					break;
				case Character.MOTION.MOTION_TANK_DASH:
					stunFrame = 20;
					player.SetRecoilCamera(-20f, 1.8f);
					player.SetRecoil(-10f);
					player.SetRotateAngleX(0f);
					break;
				case Character.MOTION.MOTION_TANK_STOMP:
					bleedingRepeat = 3;
					player.SetRecoilCamera(-10f, 2f);
					player.SetRotateAngleX(0f);
					break;
				}
				// The hit mark is placed away from screen centre in the attacker's direction: 0.5%
				// of screen width per degree of yaw difference and 0.7% of height per degree of
				// pitch. At 1920 px wide, 20 degrees moves it 192 px.
				float enemyAngle = Tools.Angle.GetAngle360(mTarget.transform.position.x, 0f - mTarget.transform.position.z, base.transform.position.x, 0f - base.transform.position.z);
				float angleChange = Tools.Angle.GetAngleChange(player.GetRotateAngleY(), enemyAngle);
				float rotateAngleX = player.GetRotateAngleX();
				float x = (float)Screen.width * 0.5f + UnityEngine.Random.Range(-0.1f, 0.1f) + (float)Screen.width * 0.005f * angleChange;
				float y = (float)Screen.height * 0.5f + UnityEngine.Random.Range(-0.1f, 0.1f) + (float)Screen.height * 0.007f * rotateAngleX;
				GameObject effect = instance.AddUI(UnityEngine.Object.Instantiate(PrefabManager.GetInstance().GetUIPrefab(idx), new Vector3(x, y, 0f), new Quaternion(0f, 0f, UnityEngine.Random.Range(0f, 1f), 1f)));
				effect.transform.localScale = effect.transform.localScale * scale;
				SoundManager.GetInstance().Play(SoundManager.SOUND.PLAYER_DAMAGE);
				if (poisonFrame > 0)
				{
					player.SetBuffDebuff(BuffDebuff.BUFF_DEBUFF.DEBUFF_POISON, poisonFrame, 0f, 0);
				}
				if (blindFrame > 0)
				{
					player.SetBuffDebuff(BuffDebuff.BUFF_DEBUFF.DEBUFF_BLIND, blindFrame, 0f, 0);
				}
				if (bleedingRepeat > 0)
				{
					// Bleeding does 10% of the hit's damage over bleedingRepeat repeats.
					player.SetBuffDebuff(BuffDebuff.BUFF_DEBUFF.DEBUFF_BLEEDING, 50, power * 0.1f, bleedingRepeat);
				}
				if (stunFrame > 0)
				{
					player.SetBuffDebuff(BuffDebuff.BUFF_DEBUFF.DEBUFF_STUN, stunFrame, 0f, 0);
					// The camera shake is twice the stun length.
					player.SetShake(stunFrame * 2);
				}
			}
		}
	}

	/// <summary>
	/// Starts a grey dissolve to 1, which destroys the enemy when it ends, and hides the shadow.
	/// Boomer and tank deaths add their own effects.
	/// </summary>
	public override void OnDeath()
	{
		GameProcess instance = GameProcess.GetInstance();
		SetDissolve(0f, 1f, UnityEngine.Random.Range(-30, 0), UnityEngine.Random.Range(50, 70), new Color(0.1f, 0.1f, 0.1f), new Color(0.2f, 0.2f, 0.2f));
		mShadow.gameObject.SetActive(value: false);
		if (mMotion == Character.MOTION.MOTION_ATTACK_BOOM)
		{
			// A boomer that dies mid-attack explodes with its attack power and is destroyed at
			// once, with the kill recorded here.
			GameProcess.GetInstance().Explosion(base.transform.position.x, base.transform.position.y + 2f, base.transform.position.z, mStat_Attack, 5f, PrefabManager.WEAPON.BOOMER);
			UnityEngine.Object.Destroy(base.gameObject);
			GameResultData.mKill++;
			GameResultData.mExp += mStat_Exp;
			instance.GetStageWaves().AddKillEnemyCount(1);
			instance.GetEnemyCountInfo().AddEnemyCount(1);
		}
		else if (mMotion == Character.MOTION.MOTION_ATTACK_BOOM2)
		{
			// A boomer killed by damage splits into three fast runners of the same level. Each
			// fades in yellow, and they are added to the enemy total.
			int splitCount = 3;
			for (int i = 0; i < splitCount; i++)
			{
				Enemy enemy = GameProcess.GetInstance().AddEnemy(PrefabManager.ENEMY.ZOMBIE_FAST_RUNNER, base.transform.position.x + UnityEngine.Random.Range(-3, 3), 0f, base.transform.position.z + 1f, mLevel);
				enemy.SetDissolve(1f, 0f, 0, UnityEngine.Random.Range(40, 60), Color.yellow, new Color(0.5f, 0.5f, 0f));
				enemy.SetColor(Color.yellow, Color.white, 0, 50);
				enemy.SetAddColor(Color.yellow, Color.black, 0, 50);
			}
			instance.GetEnemyCountInfo().AddEnemyTotalCount(splitCount);
			UnityEngine.Object.Destroy(instance.AddGameObject(UnityEngine.Object.Instantiate(PrefabManager.GetInstance().GetEffectPrefab(PrefabManager.EFFECT.BOOMER_EXPLOSION), new Vector3(base.transform.position.x, 1.5f, base.transform.position.z + 2f), default(Quaternion))), 5f);
			UnityEngine.Object.Destroy(base.gameObject);
		}
		if (mEnemyIdx == PrefabManager.ENEMY.ZOMBIE_TANK)
		{
			instance.GetMainUI().Hide();
			instance.AddPresentCard(AssetDefine.TYPE_DIAMOND, -350f, 0f, UnityEngine.Random.Range(30, 50), 1f);
			// Coin reward: 10–14 thousand plus a thousand per level, so level 5 gives 15000 to
			// 19000.
			instance.AddPresentCard(AssetDefine.TYPE_COIN, 0f, 0f, UnityEngine.Random.Range(10, 15) * 1000 + mLevel * 1000, 1f);
			instance.AddPresentCard(AssetDefine.TYPE_PREMIUM_TICKET, 350f, 0f, 1, 1f);
			SoundManager.GetInstance().Play(SoundManager.SOUND.ITEM_GET);
			// The tank's death hides the main UI, shows three reward cards and moves the game to
			// the SUPPLY state.
			instance.SetGameState(GameProcess.GAMESTATE.SUPPLY);
		}
	}

	/// <summary>
	/// Scales current, displayed and maximum HP together so the bar fraction stays the same.
	/// </summary>
	public void SetHPScale(float scale)
	{
		mHp *= scale;
		mShowHp *= scale;
		mStat_Hp *= scale;
	}

	public void SetGiant()
	{
		if (!mGiant)
		{
			mStat_MoveSpeed *= 0.6f;
			mStat_Attack *= 1.5f;
			mGiant = true;
			mGiantFrame = 0;
		}
	}

	public void ResetGiant()
	{
		if (mGiant)
		{
			// Leaving giant mode also cuts HP to a tenth, then divides back out the speed and
			// attack multipliers that SetGiant applied.
			SetHPScale(0.1f);
			mStat_MoveSpeed /= 0.6f;
			mStat_Attack /= 1.5f;
			mGiant = false;
			mGiantFrame = 0;
		}
	}

	public bool IsGiant()
	{
		return mGiant;
	}

	public GameObject GetLinkedTarget()
	{
		return mLinkedTarget;
	}

	/// <summary>
	/// Brightens the colour to twice white over 30 frames and slows animation to 0.2. Repeat calls
	/// are ignored.
	/// </summary>
	public void EnterBulletTime()
	{
		if (!mEnterBulletTime)
		{
			mEnterBulletTime = true;
			SetColor(mColor, Color.white * 2f, 0, 30);
			SetAnimationSpeed(0.2f);
		}
	}

	public void ExitBulletTime()
	{
		if (mEnterBulletTime)
		{
			mEnterBulletTime = false;
			SetColor(mColor, Color.white, 0, 30);
			SetAnimationSpeed(1f);
		}
	}

	/// <summary>
	/// Lets go of the held rock without destroying it.
	/// </summary>
	public void RemoveRock()
	{
		mRock = null;
	}

	/// <summary>
	/// Starts a fade, picks the matching shader, then runs one step at once, so the first visible
	/// value is already frame startFrame + 1.
	/// </summary>
	public void SetAlpha(float startAlpha, float endAlpha, int startFrame, int totalFrame)
	{
		mAlpha = startAlpha;
		mAlphaStart = startAlpha;
		mAlphaEnd = endAlpha;
		mAlphaFrame = startFrame;
		mAlphaTotalFrame = totalFrame;
		RefreshShader();
		ColorAlphaStep();
	}

	public void SetColor(Color startColor, Color endColor, int startFrame, int totalFrame)
	{
		mColor = startColor;
		mColorStart = startColor;
		mColorEnd = endColor;
		mColorFrame = startFrame;
		mColorTotalFrame = totalFrame;
		RefreshShader();
		ColorAlphaStep();
	}

	/// <summary>
	/// Advances the alpha and colour tweens and writes them to the materials. Example: alpha going
	/// from 1 to 0.2 over 10 frames is 0.6 after 5 steps.
	/// </summary>
	public void ColorAlphaStep()
	{
		bool needRefresh = false;
		bool alphaChanged = false;
		bool colorChanged = false;
		if (mAlphaFrame < mAlphaTotalFrame)
		{
			mAlphaFrame++;
			// Max(frame, 0) holds the start value while a negative start frame counts up, which
			// delays the tween.
			mAlpha = mAlphaStart + (mAlphaEnd - mAlphaStart) * (float)Mathf.Max(mAlphaFrame, 0) / (float)mAlphaTotalFrame;
			alphaChanged = true;
			if (mAlphaFrame == mAlphaTotalFrame)
			{
				// The shader is refreshed at the end of a tween, so a fade that ends opaque can go
				// back to the opaque shader.
				needRefresh = true;
			}
		}
		if (mColorFrame < mColorTotalFrame)
		{
			mColorFrame++;
			mColor = mColorStart + (mColorEnd - mColorStart) * (float)Mathf.Max(mColorFrame, 0) / (float)mColorTotalFrame;
			colorChanged = true;
			if (mColorFrame == mColorTotalFrame)
			{
				needRefresh = true;
			}
		}
		Color color = mColor;
		float blindColorMultiply = 1f;
		Player playerScript = GameProcess.GetInstance().GetPlayerScript();
		if (playerScript != null)
		{
			// The player's blind effect darkens the enemy tint by the factor GetBlindColorMultiply
			// returns.
			blindColorMultiply = playerScript.GetBlindColorMultiply();
		}
		if (blindColorMultiply != 1f)
		{
			color *= blindColorMultiply;
			colorChanged = true;
			needRefresh = true;
		}
		if (needRefresh)
		{
			RefreshShader();
		}
		colorChanged = true;
		if (alphaChanged || colorChanged)
		{
			// The tint and alpha are written every step. Alpha changes also go to the shadow and
			// HP bar materials.
			color.a = mAlpha;
			if (mSkinnedMeshRendererList != null)
			{
				for (int i = 0; i < mSkinnedMeshRendererList.Length; i++)
				{
					mSkinnedMeshRendererList[i].material.SetColor("_Color", color);
				}
			}
			if (mMeshRendererList != null)
			{
				for (int j = 0; j < mMeshRendererList.Length; j++)
				{
					mMeshRendererList[j].material.SetColor("_Color", color);
				}
			}
			if (alphaChanged)
			{
				if (mShadowRenderer != null)
				{
					mShadowRenderer.material.SetFloat("_Alpha", mAlpha);
				}
				if (mHpBarRenderer != null)
				{
					mHpBarRenderer.material.SetFloat("_Alpha", mAlpha);
				}
				if (mHpGaugeRenderer != null)
				{
					mHpGaugeRenderer.material.SetFloat("_Alpha", mAlpha);
				}
			}
		}
	}

	public void SetAddColor(Color startColor, Color endColor, int startFrame, int totalFrame)
	{
		mAddColor = startColor;
		mAddColorStart = startColor;
		mAddColorEnd = endColor;
		mAddColorFrame = startFrame;
		mAddColorTotalFrame = totalFrame;
		RefreshShader();
		AddColorStep();
	}

	/// <summary>
	/// Advances the additive flash and writes it to _AddColor. It does nothing once the tween has
	/// finished.
	/// </summary>
	public void AddColorStep()
	{
		if (mAddColorFrame < mAddColorTotalFrame)
		{
			mAddColorFrame++;
			mAddColor = mAddColorStart + (mAddColorEnd - mAddColorStart) * (float)Mathf.Max(mAddColorFrame, 0) / (float)mAddColorTotalFrame;
			if (mAddColorFrame == mAddColorTotalFrame)
			{
				RefreshShader();
			}
			if (mSkinnedMeshRendererList != null)
			{
				for (int i = 0; i < mSkinnedMeshRendererList.Length; i++)
				{
					mSkinnedMeshRendererList[i].material.SetColor("_AddColor", mAddColor);
				}
			}
			if (mMeshRendererList != null)
			{
				for (int j = 0; j < mMeshRendererList.Length; j++)
				{
					mMeshRendererList[j].material.SetColor("_AddColor", mAddColor);
				}
			}
		}
	}

	public void SetDissolve(float startDissolve, float endDissolve, int startFrame, int totalFrame, Color color1, Color color2)
	{
		mDissolve = startDissolve;
		mDissolveStart = startDissolve;
		mDissolveEnd = endDissolve;
		mDissolveColor1 = color1;
		mDissolveColor2 = color2;
		mDissolveFrame = startFrame;
		mDissolveTotalFrame = totalFrame;
		RefreshShader();
		DissolveStep();
	}

	/// <summary>
	/// Advances the dissolve cut value and its edge colours while the tween runs.
	/// </summary>
	public void DissolveStep()
	{
		if (mDissolveFrame < mDissolveTotalFrame)
		{
			mDissolveFrame++;
			mDissolve = mDissolveStart + (mDissolveEnd - mDissolveStart) * (float)Mathf.Max(mDissolveFrame, 0) / (float)mDissolveTotalFrame;
			if (mDissolveFrame == mDissolveTotalFrame)
			{
				// A dissolve that ends at exactly 1 destroys the enemy and returns before touching
				// its materials again.
				if (mDissolve == 1f)
				{
					UnityEngine.Object.Destroy(base.gameObject);
					return;
				}
				RefreshShader();
			}
			if (mSkinnedMeshRendererList != null)
			{
				for (int i = 0; i < mSkinnedMeshRendererList.Length; i++)
				{
					mSkinnedMeshRendererList[i].material.SetFloat("_Cut", mDissolve);
					mSkinnedMeshRendererList[i].material.SetColor("_OutColor1", mDissolveColor1);
					mSkinnedMeshRendererList[i].material.SetColor("_OutColor2", mDissolveColor2);
				}
			}
			if (mMeshRendererList != null)
			{
				for (int j = 0; j < mMeshRendererList.Length; j++)
				{
					mMeshRendererList[j].material.SetFloat("_Cut", mDissolve);
					mMeshRendererList[j].material.SetColor("_OutColor1", mDissolveColor1);
					mMeshRendererList[j].material.SetColor("_OutColor2", mDissolveColor2);
				}
			}
		}
	}

	/// <summary>
	/// Picks shaders from the tween state. Skinned meshes use the dissolve shader while a dissolve
	/// is running or not at 0, the transparent shader while a fade is running or alpha is not 1,
	/// and the opaque shader otherwise. Plain meshes have one transparent shader for both cases.
	/// </summary>
	public void RefreshShader()
	{
		if (mSkinnedMeshRendererList != null)
		{
			if (mDissolveFrame < mDissolveTotalFrame || mDissolve != 0f)
			{
				Shader shader = Shader.Find("Custom/TransparentLightmapDissolve");
				for (int i = 0; i < mSkinnedMeshRendererList.Length; i++)
				{
					mSkinnedMeshRendererList[i].material.shader = shader;
				}
			}
			else if (mAlphaFrame < mAlphaTotalFrame || mAlpha != 1f)
			{
				Shader shader = Shader.Find("Custom/TransparentLightmap");
				for (int j = 0; j < mSkinnedMeshRendererList.Length; j++)
				{
					mSkinnedMeshRendererList[j].material.shader = shader;
				}
			}
			else
			{
				Shader shader = Shader.Find("Custom/Lightmap");
				for (int k = 0; k < mSkinnedMeshRendererList.Length; k++)
				{
					mSkinnedMeshRendererList[k].material.shader = shader;
				}
			}
		}
		if (mMeshRendererList != null)
		{
			if (mDissolveFrame < mDissolveTotalFrame || mDissolve != 0f || mAlphaFrame < mAlphaTotalFrame || mAlpha != 1f)
			{
				Shader shader = Shader.Find("Custom/TransparentDissolve");
				for (int l = 0; l < mMeshRendererList.Length; l++)
				{
					mMeshRendererList[l].material.shader = shader;
				}
			}
			else
			{
				Shader shader = Shader.Find("Custom/Diffuse");
				for (int m = 0; m < mMeshRendererList.Length; m++)
				{
					mMeshRendererList[m].material.shader = shader;
				}
			}
		}
	}

	/// <summary>
	/// Dead enemies refuse every buff and debuff. A barrier shows its particle effect before the
	/// base records the buff.
	/// </summary>
	public override bool SetBuffDebuff(BuffDebuff.BUFF_DEBUFF buffdebuff, int frame, float power, int repeat)
	{
		if (mHp <= 0f)
		{
			return false;
		}
		if (buffdebuff == BuffDebuff.BUFF_DEBUFF.BUFF_BARRIER)
		{
			if (mBarrier == null)
			{
				mBarrier = GameProcess.GetInstance().AddGameObject(UnityEngine.Object.Instantiate(PrefabManager.GetInstance().GetEffectPrefab(PrefabManager.EFFECT.BARRIER), Vector3.zero, default(Quaternion)));
				// The barrier is placed at half the collider's height, with a particle size of a
				// third of that height.
				float height = GetComponent<BoxCollider>().size.y;
				mBarrier.transform.SetParent(base.transform);
				mBarrier.transform.localPosition = new Vector3(0f, height * 0.5f, 0f);
				mBarrier.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
				ParticleSystem.MainModule main = mBarrier.GetComponent<ParticleSystem>().main;
				main.startSizeMultiplier = height * 1f / 3f;
			}
			else
			{
				mBarrier.SetActive(value: true);
			}
		}
		return base.SetBuffDebuff(buffdebuff, frame, power, repeat);
	}

	public override void OnBuffDebuffEnd(BuffDebuff.BUFF_DEBUFF buffdebuff)
	{
		base.OnBuffDebuffEnd(buffdebuff);
		if (buffdebuff == BuffDebuff.BUFF_DEBUFF.BUFF_BARRIER && mBarrier != null)
		{
			mBarrier.SetActive(value: false);
		}
	}

	/// <summary>
	/// Sorts this enemy's own index into a kind; see the static overload.
	/// </summary>
	public ENEMY_KIND GetEnemyKind()
	{
		return GetEnemyKind(mEnemyIdx);
	}

	public static ENEMY_KIND GetEnemyKind(PrefabManager.ENEMY enemyIdx)
	{
		switch (enemyIdx)
		{
		case PrefabManager.ENEMY.ZOMBIE_ACIDER:
		case PrefabManager.ENEMY.ZOMBIE_FAST_RUNNER:
		case PrefabManager.ENEMY.ZOMBIE_MEDIC:
		case PrefabManager.ENEMY.ZOMBIE_MURDERER:
		case PrefabManager.ENEMY.ZOMBIE_OPPRESSOR:
		case PrefabManager.ENEMY.ZOMBIE_QUARTERMASTER:
		case PrefabManager.ENEMY.ZOMBIE_RUGGER_MEN:
		case PrefabManager.ENEMY.ZOMBIE_BOOMER:
			return ENEMY_KIND.NORMAL;
		case PrefabManager.ENEMY.ZOMBIE_TANK:
			return ENEMY_KIND.BOSS;
		default:
			return ENEMY_KIND.ETC;
		}
	}

	public PrefabManager.ENEMY GetEnemyIdx()
	{
		return mEnemyIdx;
	}

	/// <summary>
	/// Linear in level: level 1 gives the minimum and mStat_MaxLevel gives the maximum. Higher
	/// levels go past the maximum at the same rate. The five methods below use the same formula.
	/// </summary>
	public float GetStat_Attack(int level)
	{
		return mStat_AttackMin + (mStat_AttackMax - mStat_AttackMin) * (float)(level - 1) / (mStat_MaxLevel - 1f);
	}

	public float GetStat_Hp(int level)
	{
		return mStat_HpMin + (mStat_HpMax - mStat_HpMin) * (float)(level - 1) / (mStat_MaxLevel - 1f);
	}

	public float GetStat_Exp(int level)
	{
		return mStat_ExpMin + (mStat_ExpMax - mStat_ExpMin) * (float)(level - 1) / (mStat_MaxLevel - 1f);
	}

	public float GetStat_Score(int level)
	{
		return mStat_ScoreMin + (mStat_ScoreMax - mStat_ScoreMin) * (float)(level - 1) / (mStat_MaxLevel - 1f);
	}

	public float GetStat_MoveSpeed(int level)
	{
		return mStat_MoveSpeedMin + (mStat_MoveSpeedMax - mStat_MoveSpeedMin) * (float)(level - 1) / (mStat_MaxLevel - 1f);
	}

	public float GetStat_AttackCooldown(int level)
	{
		return mStat_AttackCooldownMin + (mStat_AttackCooldownMax - mStat_AttackCooldownMin) * (float)(level - 1) / (mStat_MaxLevel - 1f);
	}
}
