/*
 * Destructible or colliding scene object. Init sets HP and power. Each accepted hit lowers HP,
 * tints the meshes red fading to black, and adds the damage dealt to the attack total. At zero HP
 * the object is destroyed, and a barrel first explodes and pauses wave regeneration. Update eases
 * the shown HP toward the real HP and drives a floating bar. Rocks hit the player on contact, and
 * their OnDestroy spawns a crash effect and notifies the parent Enemy. Bullet time scales the
 * rigidbody velocity down and back.
 */
using UnityEngine;

public class Prop : PauseableObject
{
    protected float mPower = 0; //해당 장애물의 영향력(총알이 올경우, 플레이어가 충돌할 경우, 폭발물이 올 경우 모두 사용)
    protected float mHp = 0; //체력
    protected float mMaxHp = 0; //hp 퍼센트를 보여줄때 필요한 최대 HP
    protected float mShowHp = 0; //보여지는 Hp

    [SerializeField] PrefabManager.PROP
        mPropIdx; //이 오브젝트가 나타내는 프렙을 알려줌. Awake에서 판단하는게 아니라 inspector에서 직접 설정해줘야 함

    GameObject mHpBar;
    Transform mHpGauge;

    bool mEnterBulletTime = false;

    protected override void Awake()
    {
        base.Awake();

        // Only barrels get a rigidbody lookup and an HP bar here; for other props mHpBar stays
        // null and Update only eases mShowHp.
        if (mPropIdx == PrefabManager.PROP.BARREL)
        {
            mRigidBody = GetComponent<Rigidbody>();
            if (mRigidBody == null)
            {
                Debug.LogError(this.name + "의 mRigidBody를 찾을 수 없음");
            }

            // The bar is registered with GameProcess, starts hidden and is placed by Update each
            // frame.
            mHpBar = GameProcess.GetInstance()
                .AddGameObject(Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.HP_BAR),
                    Vector3.zero, new Quaternion()));
            mHpBar.SetActive(false);
            mHpGauge = GameProcess.GetTransformInChildren(mHpBar, "Gauge");
        }

        mAnimator = GetComponent<Animator>();

        mMeshRendererList = GetComponentsInChildren<MeshRenderer>();

        mAddColor = Color.black;
    }

    void FixedUpdate()
    {
        AddColorStep();
    }

    void Update()
    {
        // Also returns before Init, since mHp starts at 0. Any positive mHp came from Init with a
        // positive maxHp, so the later division is always by a positive number.
        if (mHp <= 0)
            return;

        // Closes 15 × deltaTime of the gap each frame: HP 60 shown as 100 at 60 fps becomes 90,
        // then 82.5.
        mShowHp += (mHp - mShowHp) * 15.0f * Time.deltaTime;
        if (mHpBar != null)
        {
            // The bar shows only while the shown HP is below max, so it appears on the first
            // damage and stays hidden at full HP.
            if (mShowHp < mMaxHp)
            {
                if (!mHpBar.activeSelf)
                    mHpBar.SetActive(true);

                if (mHpGauge != null)
                {
                    mHpGauge.transform.localScale = new Vector3(mShowHp / mMaxHp, 1, 1);
                }
            }
            else
            {
                if (mHpBar.activeSelf)
                    mHpBar.SetActive(false);
            }


            if (mPropIdx == PrefabManager.PROP.BARREL)
            {
                mHpBar.transform.position =
                    new Vector3(
                        transform.position.x + 0.7f,
                        transform.position.y + 0.5f,
                        transform.position.z - 1f);
            }
            else
            {
                mHpBar.transform.position =
                    new Vector3(
                        transform.position.x + 0.55f,
                        transform.position.y + 0.15f,
                        transform.position.z);
            }
        }
    }

    public void Init(float maxHp, float power)
    {
        mPower = power;
        mMaxHp = maxHp;
        mHp = maxHp;
        mShowHp = maxHp;
    }

    public PrefabManager.PROP GetPropIdx()
    {
        return mPropIdx;
    }

    public float GetHp()
    {
        return mHp;
    }

    /// <summary>
    /// Returns the damage actually absorbed, capped at the remaining HP. HP 30 hit for 50 goes to
    /// -20, so 50 + (-20) = 30 is returned and HP clamps to 0. A prop already at 0 HP returns -1.
    /// </summary>
    public float Damage(float damage)
    {
        if (mHp > 0)
        {
            mHp -= damage;
            if (mHp < 0)
            {
                damage = damage + mHp;
                mHp = 0;
            }

            return damage;
        }

        return -1; // 추가 대미지를 줄 수 없음을 의미
    }

    public float Damage(GameProcess.AttackInfo attackInfo)
    {
        float dealDamage = 0;
        // A zero-damage hit still passes the ≥ 0 test, so it flashes and adds 0 to the attack
        // total.
        if ((dealDamage = Damage(attackInfo.mFinalPower)) >= 0)
        {
            var go = GameProcess.GetInstance();
            SetAddColor(Color.red, Color.black, 0, 10);
            
            GameResultData.mAttack += dealDamage;

            // Reached only by the hit that empties HP; later hits get -1 from Damage.
            if (mHp <= 0)
            {
                mHp = 0;
                if (mHpBar != null)
                    mHpBar.SetActive(false);
                
                if (mPropIdx == PrefabManager.PROP.BARREL)
                {
                    //폭발 이펙트
                    float EXPLOSION_POWER = this.mPower;
                    float EXPLOSION_POWER_INC = 0;

                    GameStartDataCard card = GameStartData.mCard;
                    if (card != null)
                    {
                        EXPLOSION_POWER_INC += card.get(GameStartDataCard.CARD.BOOM_DAMAGE);
                    }

                    // The card bonus is a percentage: power 100 with a bonus of 20 becomes 120.
                    EXPLOSION_POWER += EXPLOSION_POWER * EXPLOSION_POWER_INC / 100.0f;
                    go.Explosion(transform.position.x, transform.position.y + 1.5f, transform.position.z, EXPLOSION_POWER,
                        10.0f, PrefabManager.WEAPON.BARREL);

                    if (go.GetStageWaves() != null)
                    {
                        go.GetStageWaves().StopRegen(35);
                    }
                }

                Destroy(gameObject);
            }

            return dealDamage;
        }

        return -1; // 대미지를 줄 수 없음을 의미
    }

    /// <summary>
    /// Applies the first step at once. Red to black over 10 frames from frame 0 shows frame 1
    /// first, with red channel 1 - 0.1 = 0.9, and reaches black on frame 10. A negative startFrame
    /// holds startColor for that many steps, because the factor is clamped at 0.
    /// </summary>
    public void SetAddColor(Color startColor, Color endColor, int startFrame, int totalFrame)
    {
        mAddColor = startColor;
        mAddColorStart = startColor;
        mAddColorEnd = endColor;
        mAddColorFrame = startFrame;
        mAddColorTotalFrame = totalFrame;
        AddColorStep();
    }

    Color mAddColor;
    Color mAddColorStart;
    Color mAddColorEnd;
    int mAddColorFrame;
    int mAddColorTotalFrame;
    public void AddColorStep()
    {
        if (mAddColorFrame < mAddColorTotalFrame)
        {
            mAddColorFrame++;
            mAddColor = mAddColorStart
                        + (mAddColorEnd - mAddColorStart) * Mathf.Max(mAddColorFrame, 0) / mAddColorTotalFrame;


            if (mMeshRendererList != null)
            {
                for (int i = 0; i < mMeshRendererList.Length; i++)
                {
                    // Reading .material gives each renderer its own material instance, so the tint
                    // stays off other objects that share the material.
                    mMeshRendererList[i].material.SetColor("_AddColor", mAddColor);
                }

            }
        }
    }

    MeshRenderer[] mMeshRendererList;

    /// <summary>
    /// Velocity is scaled by 0.2 on enter and by 5 on exit, so 10 → 2 → 10; the flag keeps repeated
    /// calls from compounding the scale.
    /// </summary>
    public void EnterBulletTime()
    {
        if (!mEnterBulletTime)
        {
            mEnterBulletTime = true;

            if(mRigidBody != null)
            {
                mRigidBody.velocity = mRigidBody.velocity * 0.2f;
            }
        }
    }

    public void ExitBulletTime()
    {
        if (mEnterBulletTime)
        {
            mEnterBulletTime = false;
            if (mRigidBody != null)
            {
                mRigidBody.velocity = mRigidBody.velocity * 5f;
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (mPropIdx == PrefabManager.PROP.ROCK)
        { //바위의 경우 플레이어와 충돌하면 공격
            // Any collision destroys a rock, but only an object tagged Player takes damage, and
            // the shake follows only when Player.Damage returns a positive value.
            if (collision.gameObject.tag.Equals("Player"))
            {
                Player player = collision.gameObject.GetComponent<Player>();
                if (player.Damage(mPower, true) > 0)
                {
                    player.SetShake(50);
                }
            }

            SoundManager.GetInstance().Play(SoundManager.SOUND.KWANG, 0.5f);
            Destroy(gameObject);
        }
    }

    //돌이 파괴될 때의 이펙트 생성

    void OnDestroy()
    {
        // For rocks, spawns a crash effect that is destroyed after 2 seconds and calls RemoveRock
        // on the parent Enemy, if there is one.
        if (mPropIdx == PrefabManager.PROP.ROCK)
        {
            GameObject crash = Instantiate(PrefabManager.GetInstance().GetEffectPrefab(PrefabManager.EFFECT.ROCK_CRASH),
                this.transform.position, new Quaternion());
            crash = GameProcess.GetInstance().AddGameObject(crash);
            if (crash != null)
            {
                Destroy(crash, 2);
            }

            Enemy enemy = GetComponentInParent<Enemy>();
            if (enemy != null)
            {
                enemy.RemoveRock();
            }

            Destroy(mHpBar);
        }
    }
}
