using UnityEngine;

public class Character : PauseableObject
{
    //캐릭터들의 모션 타입
    public enum MOTION
    {
        MOTION_IDLE = 0,
        MOTION_SHOOT,
        MOTION_RELOAD,
        MOTION_MOVE,
        MOTION_DEATH_1,
        MOTION_DEATH_2,
        MOTION_DAMAGE_1,
        MOTION_DAMAGE_2,

        MOTION_DEATH_PLAYER = 10,
        MOTION_CHANGE_WEAPON,
        MOTION_DROP,
        MOTION_ATTACK_1,
        MOTION_ATTACK_2,
        MOTION_ATTACK_3,
        MOTION_ATTACK_ACID,
        MOTION_ATTACK_CHAINSAW,
        MOTION_CHAINSAW_START,
        MOTION_ATTACK_BAT,
        MOTION_ATTACK_SMITE,
        MOTION_ATTACK_BUMP,
        MOTION_DASH_START,
        MOTION_DEATH_RUGGERMEN,
        MOTION_DEATH_BOOMER,
        MOTION_ATTACK_BOOM,
        MOTION_TANK_ATTACK_LEFT,
        MOTION_TANK_ATTACK_RIGHT,
        MOTION_TANK_STOMP,
        MOTION_TANK_DASH,
        MOTION_TANK_THROW,
        MOTION_TANK_LEAPATTACK,
        MOTION_ATTACK_BOOM2,
        MOTION_DEATH_TANK,
        
        LAST,

        MOTION_NORMAL = MOTION_IDLE,
    }

    /// <summary>
    /// Fixed slot count: SetBuffDebuff fails once all 20 slots are full and none matches the type.
    /// </summary>
    const int MAXBUFFDEBUFF = 20;           //캐릭터에 표시할 수 있는 최대 버프/디버프 수

    protected BoxCollider mBoxCollider;

    protected float mHp;                // 캐릭터 체력
    protected float mShowHp;
    protected bool mInvincible;

    protected MOTION mMotion;			//캐릭터의 모션 타입
	protected int mMotionFrame;			//모션의 현재 프레임
	protected float mMotionFrameF;		//모션의 현재 프레임(???)
	protected int mMotionTotalFrame;	//모션의 총 애니매이션 프레임

    protected float mCooldownF;         //쿨타임용 프레임(현재 프레임)
	protected int mAttackFrame;			//공격 모션의 프레임

    protected Transform mHead;          //캐릭터의 머리 본
    protected Transform mBody;          //캐릭터의 몸통 본
    protected Transform mHip;           //캐릭터의 골반 본

	protected Transform mShadow;		//그림자 오브젝트
    protected bool mShadowAutoPosition; //그림자가 캐릭터의 발에 위치할지 여부(다른 컴포넌트에서 제어하고 싶은 경우도 있으므로)
	protected GameObject mLinkedLand;	//그림자가 갱신될 바닥 오브젝트

    int mStageLayer;                    //스테이지 레이어(몇번 레이어가 스테이지인지 캐싱)
    BuffDebuff[] mBuffDebuff;           //버프/디버프 배열(최대 MAXBUFFDEBUFF개)

    //update 전에 초기화
    protected override void Awake()
    {
        //부모의 Awake
        base.Awake();

        //콜라이더 머리, 몸통, 골반, 그림자 초기화
        mBoxCollider = GetComponent<BoxCollider>();

        // The bone names are tried in order for each bone; Update assumes mHip and mShadow were
        // found, and dereferences them without checking.
        mHead = GameProcess.GetTransformInChildren(gameObject, "Head_jnt");
        if (mHead == null) mHead = GameProcess.GetTransformInChildren(gameObject, "Head");

        mBody = GameProcess.GetTransformInChildren(gameObject, "Chest_jnt");
        if (mBody == null) mBody = GameProcess.GetTransformInChildren(gameObject, "Body_int");

        mHip = GameProcess.GetTransformInChildren(gameObject, "Hips_jnt");
        if (mHip == null) mHip = GameProcess.GetTransformInChildren(gameObject, "Hip_int");

        mShadow = GameProcess.GetTransformInChildren(gameObject, "Shadow");

        mShadowAutoPosition = true;

        if (mHead == null) Debug.LogError(name + "의 Head_jnt 또는 Head를 찾을 수 없음");
        if (mHip == null) Debug.LogError(name + "의 Hips_jnt 또는 Hip_int를 찾을 수 없음");
        if (mShadow == null) Debug.LogError(name + "의 Shadow를 찾을 수 없음");

        //버프/디버프 배열 캐싱 및 초기화
        mBuffDebuff = new BuffDebuff[MAXBUFFDEBUFF];
		for (int i = 0; i < MAXBUFFDEBUFF; ++i)
		{
			mBuffDebuff[i] = null;
		}

        //레이어 캐싱
        mStageLayer = LayerMask.NameToLayer("STAGE");
    }

    // Use this for initialization
    protected virtual void Start()
    {
    }

    // Update is called once per frame
    protected virtual void Update ()
    {
        //그림자가 캐릭터를 자동으로 따라가야 할 경우
        if (mShadowAutoPosition)
        {
            // Shadow sits just above y=0 under the hip, so it does not z-fight with ground at
            // height 0.
            mShadow.position = new Vector3(mHip.position.x, 0.01f, mHip.position.z);
        }
        else
        {
            //그림자가 캐릭터를 따라가지 않아야 할 경우
            mShadow.SetParent(null);
            mShadow.rotation = Quaternion.Euler(0, 0, 0);
            mShadow.localRotation = Quaternion.Euler(80, 0, 0);
            mShadow.SetParent(transform);
        }
    }

    protected virtual void FixedUpdate()
    {
        BuffDebuffStep();

        //충돌체가 있을 경우 속도 제어
        if (mLinkedLand != null)
        {
            // While standing on stage ground, horizontal velocity is zeroed every physics step,
            // and only the vertical part (gravity or jumps) is kept.
            mRigidBody.velocity = new Vector3(0, mRigidBody.velocity.y, 0);
        }

        //쿨타임에 의한 현재 쿨타임 프레임 갱신
        if (mCooldownF > 0.0f)
        {
            mCooldownF -= mAnimationSpeed;
            if (mCooldownF < 0) mCooldownF = 0;
        }

        //모션의 현재 프레임이 총 애니매이션 프레임보다 작을 경우(애니매이션 유지)
        if (mMotionFrame < mMotionTotalFrame)
        {
            //공격 모션에 의한 공격 처리
            if (mMotionFrame == mAttackFrame) OnAttack();

            switch(mMotion)
            {
                case MOTION.MOTION_RELOAD:      //장전 모션의 경우
                {
                    // Reload events fire at 45% and 75% of the motion. For example, a total of 40
                    // gives frames 18 and 30.
                    if (mMotionFrame == (int)(mMotionTotalFrame * 0.45f))
                    {
                        //인&아웃 처리
                        OnReloadClipIn();
                    }
                    else if (mMotionFrame == (int)(mMotionTotalFrame * 0.75f))
                    {
                        //불렛 땡기기 처리
                        OnReloadBoltPull();
                    }
                }
                break;
            }

            //모션의 현재 프레임 증가
            mMotionFrame++;

            //모션의 현재 프레임이 총 애니매이션 프레임과 같을 경우(모션이 끝날 경우)
            if (mMotionFrame == mMotionTotalFrame)
            {
                // OnAnimationEnd runs before any automatic switch to idle, so an override that
                // calls SetMotion there is then overridden by the idle switch below for the listed
                // motions.
                OnAnimationEnd(mMotion);            //애니매이션의 끝 처리

                //애니매이션의 끝이 사망처리가 될 경우
                switch(mMotion)
                {
                    // Looping-style motions stay at their final frame and do not restart.
                    case MOTION.MOTION_MOVE:
                    case MOTION.MOTION_DROP:
                    case MOTION.MOTION_TANK_DASH:
                        //do not
                    break;

                    //idle로 변경
                    case MOTION.MOTION_SHOOT:
                    case MOTION.MOTION_RELOAD:
                    case MOTION.MOTION_CHANGE_WEAPON:
                    case MOTION.MOTION_ATTACK_1:
                    case MOTION.MOTION_ATTACK_2:		
                    case MOTION.MOTION_ATTACK_3:
                    case MOTION.MOTION_ATTACK_ACID:
                    case MOTION.MOTION_ATTACK_CHAINSAW:
                    case MOTION.MOTION_CHAINSAW_START:
                    case MOTION.MOTION_ATTACK_BAT:
                    case MOTION.MOTION_ATTACK_SMITE:
                    case MOTION.MOTION_ATTACK_BUMP:
                    case MOTION.MOTION_DASH_START:
                    case MOTION.MOTION_TANK_ATTACK_LEFT:
                    case MOTION.MOTION_TANK_ATTACK_RIGHT:
                    case MOTION.MOTION_TANK_STOMP:
                    case MOTION.MOTION_TANK_THROW:
						case MOTION.MOTION_TANK_LEAPATTACK:
                    {
                        SetMotion(MOTION.MOTION_IDLE);
                    }
                    break;

                    //데미지 모션
                    case MOTION.MOTION_DAMAGE_1:
                    case MOTION.MOTION_DAMAGE_2:
                    {
                        SetMotion(MOTION.MOTION_IDLE);
                    }
                    break;

                    //사망 처리
                    case MOTION.MOTION_DEATH_1:
                    case MOTION.MOTION_DEATH_2:
                    case MOTION.MOTION_DEATH_PLAYER:
                    case MOTION.MOTION_DEATH_RUGGERMEN:
                    case MOTION.MOTION_DEATH_BOOMER:
                    // Boom attacks end in OnDeath, just like death motions.
                    case MOTION.MOTION_ATTACK_BOOM:
                    case MOTION.MOTION_ATTACK_BOOM2:
                    case MOTION.MOTION_DEATH_TANK:
                    {
                        OnDeath();
                    }
                    break;
                }
            }
        }
    }

    //충돌체 엔터
    protected virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.layer == mStageLayer)  //스테이지 오브젝트일 경우
        {
            SetLinkedLand(collision.gameObject);        //링크드랜드 설정
        }
    }

    //충돌체 스테이
    protected virtual void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.layer == mStageLayer)  //스테이지 오브젝트일 경우
        {
            SetLinkedLand(collision.gameObject);        //링크드랜드 설정
        }

    }

    //충돌체 종료
    protected virtual void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.layer == mStageLayer)  //스테이지 오브젝트일 경우
        {
            SetLinkedLand(null);                        //링크드랜드 없음
        }
    }

    //링크드랜드 설정 (바닥에 닿아 있는 상태인지 여부)
	public void SetLinkedLand(GameObject land)
    {
        mLinkedLand = land;
    }

    //링크드랜드 가져오기
    public GameObject GetLinkedLand()
    {
        return mLinkedLand;
    }

    //그림자 트랜스폼 가져오기
    public Transform GetShadow()
    {
        return mShadow;
    }

    //그림자의 자동이동 처리
    public void SetShadowAutoPosition(bool autoPosition)
    {
        mShadowAutoPosition = autoPosition;
    }

    //캐릭터의 모션 설정
    public virtual void SetMotion(MOTION motion)
    {
        mMotion = motion;                                           //모션 타입 설정
        mMotionFrame = 0;                                           //모션 타입 프레임을 0으로 초기화
        mMotionFrameF = 0;
        // The total is -1 and the attack frame is -1 until a subclass assigns them, so no attack
        // fires and the frame never advances by default.
        mMotionTotalFrame = -1;
        mAttackFrame = -1;

        mAnimator.SetInteger("Motion", (int)mMotion);               //애니매이터에 모션 세팅
        mAnimator.speed = mAnimationSpeed;                          //애니매이터에 애니매이션 속도 세팅
    }

    //모션 타입 가져오기
    public MOTION GetMotion()
    {
        return mMotion;
    }

    //캐릭터 머리(본) 트랜스폼 가져오기
    public Transform GetHead()
    {
        return mHead;
    }

    //캐릭터 몸통(본) 트랜스폼 가져오기
    public Transform GetBody()
    {
        return mBody;
    }

    //캐릭터 골반(본) 트랜스폼 가져오기
    public Transform GetHip()
    {
        return mHip;
    }

    //캐릭터 대미지 처리
    public virtual float Damage_(float damage)
    {
        if (mInvincible) return -1.0f;      //무적일 경우

        if (mHp > 0)                        //캐릭터가 대미지를 받을 체력이 있는 경우
        {
            mHp -= damage;                  //체력을 damage만큼 차감
            if (mHp < 0)                    //차감한 체력이 0보다 작으면
            {
                damage += mHp;              //체력을 넘어선 만큼(음수)을 데미지 값에서 차감
                mHp = 0;                    //체력을 0처리
            }

            return damage;                  //실제 데미지 값 리턴
        }

        return -1;                          //대미지 처리 실패
    }

    //체력 가져오기
    public float GetHp()
    {
        return mHp;
    }

    //리지드 바디 가져오기
    public Rigidbody GetRigidBody()
    {
        return mRigidBody;
    }

    //박스 콜라이더 가져오기
    public BoxCollider GetBoxCollider()
    {
        return mBoxCollider;
    }

    //무적 설정 함수
    public void SetInvincible(bool invincible)
    {
        mInvincible = invincible;
    }
    //무적 확인 함수
    public bool IsInvincible()
    {
        return mInvincible;
    }

    //버프/디버프 스탭 처리
    public void BuffDebuffStep()
    {
        if (mBuffDebuff != null)                //버프/디버프가 존재하면
        {
            for (int i = 0; i < mBuffDebuff.Length; ++i)
            {
                if (mBuffDebuff[i] != null)     //버프/디버프가 설정되어 있으면
                {
                    mBuffDebuff[i].Step();      //버프/디버프 스탭 실행

                    //버프/디버프의 현재 프레임이 총 프레임보다 크거나 같고, 면역카운트가 0일 경우
                    if (mBuffDebuff[i].GetFrame() >= mBuffDebuff[i].GetTotalFrame() &&
                        mBuffDebuff[i].GetImmunityCountdown() == 0)
                    {
                        BuffDebuff.BUFF_DEBUFF buffdebuff = mBuffDebuff[i].GetBuffDebuff();
                        mBuffDebuff[i].Release();
                        mBuffDebuff[i] = null;

                        // Called after the slot is cleared, so the handler can safely set a new
                        // effect of the same type.
                        OnBuffDebuffEnd(buffdebuff);        //버프/디버프 끝 처리
                    }
                }
            }
        }
    }

	//버프/디버프 설정 함수
    public virtual bool SetBuffDebuff(BuffDebuff.BUFF_DEBUFF buffdebuff, int frame, float power, int repeat)
	{
		if (mBuffDebuff != null)							//버프/디버프가 설정 가능하면
		{
			int immunityFrame = BuffDebuff.GetImmunityFrame(buffdebuff);
			// Immunity covers the effect duration plus 30 frames. For example, a poison of 60
			// frames gives 90 frames of immunity.
			if (immunityFrame > 0) immunityFrame += frame;

			for (int i = 0; i < MAXBUFFDEBUFF; ++i)		//버프/디버프 배열 개수만큼
			{
				if (mBuffDebuff[i] != null && mBuffDebuff[i].GetBuffDebuff() == buffdebuff)	//버프/디버프가 설정 돼 있고, 동일한 버프/디버프이면
				{
					// Any live immunity on an existing entry of this type rejects the new one
					// outright, whatever its power.
					if (mBuffDebuff[i].GetImmunityCountdown() > 0) return false;			//강제적으로 계속 넣는 경우를 방지(면역 카운트가 쌓여있는 상태여도)

					// Replaces only if stronger, or if the elapsed frames of the old entry are
					// below the new duration. Otherwise the new effect is not applied.
					if (mBuffDebuff[i].GetPower() < power || mBuffDebuff[i].GetFrame() < frame) //강도가 높거나, 유지시간이 충분한 경우
					{
						mBuffDebuff[i].Release();			//버프/디버프 메모리 해제
						mBuffDebuff[i] = new BuffDebuff(buffdebuff, frame, power, repeat, immunityFrame);	//새로운 버프/디버프 생성
						return true;						//버프/디버프 설정 성공
					}
					return false;
				}
			}

			for (int i = 0; i < MAXBUFFDEBUFF; ++i)			//버프/디버프 배열 개수만큼
			{
				if (mBuffDebuff[i] == null)					//비어있는 버프/디버프 배열에
				{
					mBuffDebuff[i] = new BuffDebuff(buffdebuff, frame, power, repeat, immunityFrame);	//버프/디버프 설정
					return true;							//버프/디버프 설정 성공
				}
			}
		}

		return false;                                       //버프/디버프 설정 실패
	}

    //버프/디버프 가져오기
	public BuffDebuff GetBuffDebuff(BuffDebuff.BUFF_DEBUFF buffdebuff)
    {
        if(mBuffDebuff != null)                                                                 //버프/디버프가 설정 가능하면
        {
            for (int i = 0; i < MAXBUFFDEBUFF; ++i)                                             //버프/디버프 배열 개수만큼
            {
                if(mBuffDebuff[i] != null &&                                                    //버프/디버프가 설정돼 있고
                    mBuffDebuff[i].GetBuffDebuff() == buffdebuff &&                             //동일한 버프/디버프이면서
                    mBuffDebuff[i].GetFrame() < mBuffDebuff[i].GetTotalFrame()      //버프/디버프 시간이 충분하면
                    )
                {
                    return mBuffDebuff[i];                                                      //버프/디버프 객체 리턴
                }
            }
        }

        return null;                                                                            //리턴 실패
    }

    //버프/디버프 제거하기
	public void DeleteBuffDebuff(BuffDebuff buffdebuff)
    {
        if (mBuffDebuff != null)                                            //버프/디버프가 설정 가능하면
        {
            for (int i = 0; i < MAXBUFFDEBUFF; ++i)                         //버프/디버프 배열 개수만큼
            {
                if(mBuffDebuff[i] != null && mBuffDebuff[i] == buffdebuff)  //버프/디버프가 설정돼 있고, 동일한 버프/디버프이면
                {
                    BuffDebuff.BUFF_DEBUFF bdbuf = mBuffDebuff[i].GetBuffDebuff();
                    mBuffDebuff[i].Release();
                    mBuffDebuff[i] = null;

                    OnBuffDebuffEnd(bdbuf);                                 //버프 디버프 끝 처리
                }
            }
        }
    }

    //버프/디버프 제거하기
    public void DeleteBuffDebuff(BuffDebuff.BUFF_DEBUFF buffdebuff)
    {
        if (mBuffDebuff != null)                                            //버프/디버프가 설정 가능하면
        {
            for (int i = 0; i < MAXBUFFDEBUFF; ++i)                         //버프/디버프 배열 개수만큼
            {
                if (mBuffDebuff[i] != null && mBuffDebuff[i].GetBuffDebuff() == buffdebuff)
                {
                    mBuffDebuff[i].Release();
                    mBuffDebuff[i] = null;

                    OnBuffDebuffEnd(buffdebuff);                            //버프 디버프 끝 처리
                }
            }
        }
    }

    //버프/디버프 모두 제거하기
    public void DeleteBuffDebuffAll()
    {
        if (mBuffDebuff != null)                                            //버프/디버프가 설정 가능하면
        {
            for (int i = 0; i < MAXBUFFDEBUFF; ++i)                         //버프/디버프 배열 개수만큼
            {
                if(mBuffDebuff[i] != null)
                {
                    BuffDebuff.BUFF_DEBUFF buffdebuff = mBuffDebuff[i].GetBuffDebuff();
                    mBuffDebuff[i].Release();
                    mBuffDebuff[i] = null;

                    OnBuffDebuffEnd(buffdebuff);
                }
            }
        }
    }

    //라이트 프로브 세팅(3d 모델이 빛을 받는지 여부)
    public void SetLightProbes(bool blendProbes)
    {
        SkinnedMeshRenderer[] smr = GetComponentsInChildren<SkinnedMeshRenderer>();
        if (smr != null)
        {
            for (int i = 0; i < smr.Length; ++i)
            {
                if (blendProbes)
                {
                    smr[i].lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.BlendProbes;
                }
                else
                {
                    smr[i].lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
                }
            }
        }

        MeshRenderer[] mr = GetComponentsInChildren<MeshRenderer>();
        if (mr != null)
        {
            for (int i = 0; i < mr.Length; ++i)
            {
                if (blendProbes)
                {
                    mr[i].lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.BlendProbes;
                }
                else
                {
                    mr[i].lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
                }
            }
        }
    }

    //FixedUpdate 시작 함수
    public bool StartFixedUpdate()
	{
		// Builds up a fractional frame at a 30 fps reference (0.0333 s), scaled by animation
		// speed. For example, speed 1 with a 0.02 s fixed step adds 0.6 each call.
		if (mMotionFrameF < 1.0f)
        {
            mMotionFrameF += (mAnimationSpeed * (Time.fixedDeltaTime / 0.0333f));
        }

        return (mMotionFrameF >= 1.0f);
	}

    //FixedUpdate 끝 함수
    public bool EndFixedUpdate()
	{
		// Takes off one whole frame; a true result means another frame is still owed in the same
		// physics step.
		if (mMotionFrameF >= 1.0f)
        {
            mMotionFrameF -= 1.0f;
        }

        return (mMotionFrameF >= 1.0f);
	}

	public virtual void OnAttack()						//공격 처리
	{
		
	}

    public virtual void OnReloadClipIn() { }			//인&아웃 처리

    public virtual void OnReloadBoltPull() { }			//불렛을 땡김 처리

	public virtual void OnDeath()						//데스 처리
	{
		
	}

    public virtual void OnAnimationEnd(MOTION motion) { }	//애니매이션이 끝 했을 경우 처리

    //버프 디버프가 끝났을 경우 처리
	public virtual void OnBuffDebuffEnd(BuffDebuff.BUFF_DEBUFF buffdebuff) { }
}
