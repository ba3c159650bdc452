/*
 * Runs one in-game session. Awake fills in default start data when none was prepared, picks a
 * stage scene and loads it additively. FixedUpdate then polls until that scene's root object
 * exists and calls Init, which spawns the player through StartGame. After that, every physics tick
 * rebuilds the enemy and prop lists from this object's children and runs a small state machine
 * (play, supply drop, boss entrance) that spawns waves through StageWaves. It also animates a
 * scan-line shader sweep. Rewards, score, rank, explosions and mission counters all pass through
 * here and are written into the static GameResultData.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Tools;

public class GameProcess : MonoBehaviour
{
    /// <summary>
    /// Grenades use this as their damage in test mode and in the first tutorial grenade wave;
    /// Explosion skips the floating damage number when the damage equals it exactly.
    /// </summary>
    public const float MAX_DAMAGE = 100000000;
    /// <summary>
    /// The scan-line sweep in FixedUpdate runs while mScanLineZ is below this value. The same 50 is
    /// also used as the wave cap given to StageWaves and as the per-card frame budget in the SUPPLY
    /// state.
    /// </summary>
    private const int SCAN_LINE_Z_MAX = 50;
    /// <summary>
    /// A continue costs this plus 100 per earlier continue: 200, 300, then 400. The boss entrance
    /// also hands control back when its state frame reaches this value.
    /// </summary>
    private const int CONTINUE_PRICE_BASE = 200;
    /// <summary>
    /// Present cards are shown at this scale, times a per-card factor. Pause(false) restores them
    /// to this scale.
    /// </summary>
    private const float PRESENT_CARD_SCALE = 1.5f;
    /// <summary>
    /// Rank bands on a 0–4 score: below 0.2 is D, below 0.5 is C, below 1.0 is B, below 2.0 is A,
    /// and anything else is S. AddPresentCard also uses RANK_CUTLINE_C as a ±20% jitter on coin
    /// values.
    /// </summary>
    private const float RANK_CUTLINE_C = 0.2f;
    private const float RANK_CUTLINE_B = 0.5f;
    private const float RANK_CUTLINE_A = 1.0f;
    private const float RANK_CUTLINE_S = 2.0f;
    /// <summary>
    /// AddRankScore caps the rank score here. Killing every enemy of the stage adds up to exactly
    /// this value.
    /// </summary>
    private const float RANK_CUTLINE_TOP = 4.0f;

    /// <summary>
    /// Set in Awake and returned by GetInstance.
    /// </summary>
    private static GameProcess sGP;
    /// <summary>
    /// Set in OnDestroy. Once it is true, AddGameObject and AddUI return null instead of parenting
    /// anything.
    /// </summary>
    private static bool sIsDestroyed;

    /// <summary>
    /// Reassigned in FixedUpdate by looking up the additively loaded stage's root object by scene
    /// name. Its position serves as the stage centre for grenades, barrels, tail effects and the
    /// boss leap.
    /// </summary>
    [SerializeField] private GameObject mStage;
    [SerializeField] private Aim mAim;
    [SerializeField] private WeaponInfo mWeaponInfo;
    [SerializeField] private PlayerInfo mPlayerInfo;
    [SerializeField] private WaveInfo mWaveInfo;
    [SerializeField] private EnemyCountInfo mEnemyCountInfo;
    [SerializeField] private GrenadeButton mGrenadeButton;
    [SerializeField] private BulletTimeButton mBulletTimeButton;
    [SerializeField] private ReloadButton mReloadButton;
    [SerializeField] private ChangeButton mChangeButton;
    [SerializeField] private ShieldCount mShieldCount;
    [SerializeField] private GameObject mCanvas;
    [SerializeField] private MainUI mMainUI;
    [SerializeField] private GameOver mGameOver;
    [SerializeField] private GameResult mGameResult;
    [SerializeField] private GameMenu mGameMenu;
    [SerializeField] private Tutorial mTutorial;
    [SerializeField] private Image mGroggyEffect;
    [SerializeField] private GameObject mShieldEffect;
    [SerializeField] private HeadshotMessage mHeadshotMessage;
    [SerializeField] private WaveMessage mWaveMessage;
    [SerializeField] private GameObject mDebugUI;

    /// <summary>
    /// Stays false until the stage object has been found and Init has run. Update, FixedUpdate
    /// logic and the touch handlers do nothing before that.
    /// </summary>
    bool mInit;
    /// <summary>
    /// True while the pause menu is open. OnApplicationPause returns early in that case, so the app
    /// resuming from the background does not unpause the game behind the menu.
    /// </summary>
    bool mIsGameMenu;

    string mStageName;
    StageWaves mStageWaves;

    public enum GAMESTATE
    {
        WAIT,
        PLAY,
        SUPPLY,
        BOSS_APPEAR
    }
    /// <summary>
    /// Current phase of the session, driven in FixedUpdate.
    /// </summary>
    GAMESTATE mGameState;
    /// <summary>
    /// Counts FixedUpdate ticks since the last SetGameState and only advances while not paused. The
    /// boss entrance and the supply-card timing compare against exact values of it.
    /// </summary>
    int mGameStateFrame;

    GameObject mPlayer;
    Player mPlayerScript;
    GameObject mMainCamera;
    BulletTimeShot mBulletTimeShot;
    Transform mPlayerPoint;

    /// <summary>
    /// Static so that the static GetScreenRatio can read the canvas match setting. It is null
    /// before Init, which makes the ratio fall back to a match of 1.
    /// </summary>
    static CanvasScaler mCanvasScaler;

    /// <summary>
    /// Snapshots taken at the start of each FixedUpdate. They include dead enemies that have not
    /// yet been destroyed and contain only active children of this object.
    /// </summary>
    Enemy[] mEnemyList;
    Prop[] mPropList;

    /// <summary>
    /// Depth of the scan-line sweep. It runs from -5 up to SCAN_LINE_Z_MAX and is parked at twice
    /// that value once the sweep is over.
    /// </summary>
    float mScanLineZ;
    Color mScanDarkness;

    /// <summary>
    /// True when Awake had to build default start data. Test mode makes grenades lethal, makes the
    /// result screen restart the game in place, and stops the main-menu confirmation from leaving
    /// the scene.
    /// </summary>
    bool mTestMode;
    bool mTutorialEnd;
    bool mPause;

    /// <summary>
    /// Rises by RANK_CUTLINE_TOP / mRankTotalEnemyCount per AddRankScore call and loses 30% per
    /// MinusRankScore call.
    /// </summary>
    float mRankScore;
    /// <summary>
    /// Total enemy count of the whole stage, read from StageWaves in InitRankScore.
    /// </summary>
    float mRankTotalEnemyCount;

    /// <summary>
    /// Raises the continue price and limits continues to three per session.
    /// </summary>
    int mContinueCount;

    /// <summary>
    /// Set once the result-screen reward video callback has run, whatever its result.
    /// </summary>
    bool mIsShowedResultAd;

    /// <summary>
    /// Bundles one hit so that Enemy.Damage, Prop.Damage and AddScore receive the same data. For
    /// prop hits mEnemy is null.
    /// </summary>
    public class AttackInfo
    {
        public float mFinalPower;
        public Player mAttacker;
        public Enemy mEnemy;
        public PrefabManager.WEAPON mWeaponIdx;
        public Enemy.COLLISION_PART mCollisionPart;
        public bool mCritical;

        public AttackInfo(float finalPower, Player attacker, Enemy enemy, PrefabManager.WEAPON weaponIdx, Enemy.COLLISION_PART collisionPart, bool critical)
        {
            mFinalPower = finalPower;
            mAttacker = attacker;
            mEnemy = enemy;
            mWeaponIdx = weaponIdx;
            mCollisionPart = collisionPart;
            mCritical = critical;
        }
    }

    /// <summary>
    /// Returns the instance that last ran Awake.
    /// </summary>
    public static GameProcess GetInstance()
    {
        return sGP;
    }

    /// <summary>
    /// The destroyed flag goes up first, so nothing spawned during teardown is parented to this
    /// object. Arrows live under the canvas, not under this object, so they are removed separately.
    /// </summary>
    private void OnDestroy()
    {
        sIsDestroyed = true;
        DestroyAllArrow();
    }

    /// <summary>
    /// GetComponentsInChildren without the include-inactive flag finds only active Arrow components
    /// under the canvas. Each arrow's enemy link is cleared before its object is destroyed.
    /// </summary>
    public void DestroyAllArrow()
    {
        GameObject canvas = GetCanvas();
        if (canvas != null)
        {
            Arrow[] list = canvas.GetComponentsInChildren<Arrow>();
            if (list != null)
            {
                for (int i = 0; i < list.Length; i++)
                {
                    list[i].SetEnemy(null);
                    Destroy(list[i].gameObject);
                }
            }
        }
    }

    /// <summary>
    /// targetFrameRate is only honoured while vSyncCount is 0, so both are set together here to fix
    /// the game at 60 frames per second.
    /// </summary>
    private void Awake()
    {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;

        sGP = this;
        sIsDestroyed = false;

        ChargeData.init();

        GameResultData.Init();

        if (GlobalData.getMissionHandler() != null)
            GlobalData.getMissionHandler().SetMissionCompleteParent(mCanvas.transform);

        ProgressManager.SetProgressBar(mCanvas.transform);

        mTestMode = false;

        //데이터 셋 (테스트)
        if (!GameStartData.mInit)
        {
            // Nothing has filled GameStartData yet, so a default survival setup is built instead:
            // area 0, stage 0, boss level 10, no losing streak and no card bonuses.
            GlobalData.Init();

            // Marks the session as test mode. The grenade, result-screen and main-menu paths
            // branch on this flag.
            mTestMode = true;
            GameStartData.mDebugMode = false;
            GameStartData.mMenuSceneName = null;

            GameStartData.mAreaIndex = 0;
            GameStartData.mStageIndex = 0;
            GameStartData.mGameType = GameDefine.GAMETYPE.SURVIVAL;
            GameStartData.mBossLevel = 10;
            GameStartData.mStageLosingStreak = 0;
            GameStartData.mStagePlayCount = 0;

            GameStartData.mCard = new GameStartDataCard();

            // Player stats come from the player-1 prefab at level 1. Stamina is fixed at 3000
            // instead of being read from the prefab.
            Player player = PrefabManager.GetInstance().GetPlayerPrefab(PrefabManager.PLAYER.PLAYER_1).GetComponent<Player>();
            int playerLevel = 1;
            GameStartData.mPlayer = new GameStartDataPlayer(
                "name"
                , player.GetPlayerIdx()
                , player.GetStat_Attack(playerLevel)
                , player.GetStat_Defense(playerLevel)
                , 3000
                , player.GetStat_Recovery(playerLevel)
                , player.GetStat_Resistance(playerLevel)
                , player.GetStat_Critial(playerLevel)
                , player.GetStat_Pierce(playerLevel)
                , player.GetStat_ExpUp(playerLevel)
                , player.GetStat_ScoreUp(playerLevel)
                , 0
                , 3
                , 3
                );

            // Five weapon slots, one per switch case, each built from its prefab at level 9 with
            // full durability. StartGame adds them to the player in this order and equips slot 0.
            GameStartData.mWeapon = new GameStartDataWeapon[5];
            for (int i = 0; i < GameStartData.mWeapon.Length; i++)
            {
                PrefabManager.WEAPON weaponID = PrefabManager.WEAPON.NONE;
                switch (i)
                {
                    case 0: weaponID = PrefabManager.WEAPON.K_9; break;
                    case 1: weaponID = PrefabManager.WEAPON.P90; break;
                    case 2: weaponID = PrefabManager.WEAPON.M4_SUPER_90; break;
                    case 3: weaponID = PrefabManager.WEAPON.RPG_7; break;
                    case 4: weaponID = PrefabManager.WEAPON.M134; break;
                }
                Weapon weapon = PrefabManager.GetInstance().GetWeaponPrefab(weaponID).GetComponent<Weapon>();
                int weaponLevel = 9;
                GameStartData.mWeapon[i] = new GameStartDataWeapon(
                    weapon.GetWeaponIdx()
                    , weapon.GetStat_Attack(weaponLevel)
                    , weapon.GetStat_Cooldown(weaponLevel)
                    , weapon.GetStat_Magazine(weaponLevel)
                    , weapon.GetStat_Reload(weaponLevel)
                    , weapon.GetStat_Bullet(weaponLevel)
                    , weapon.GetStat_Critical(weaponLevel)
                    , weapon.GetStat_Pierce(weaponLevel)
                    , weapon.GetStat_Accuracy(weaponLevel)
                    , weapon.GetStat_Multishot(weaponLevel)
                    , 1.0f //durability
                    );
            }
        }

        // mInit stays false until FixedUpdate finds the stage object that the scene load below
        // creates.
        mInit = false;

        // Random.Range with ints excludes its upper bound. In test mode a boss game therefore
        // picks Stage1 or Stage2, and any other game picks Stage1 to Stage3.
        if (mTestMode)
        {
            if (GameStartData.mGameType == GameDefine.GAMETYPE.BOSS)
                mStageName = "Stage" + (1 + UnityEngine.Random.Range(0, 2));
            else
                mStageName = "Stage" + (1 + UnityEngine.Random.Range(0, 3));
        }
        else
        {
            // STAGE games cycle through three scenes by area index; area 4 gives 1 + 4 % 3 = 2, so
            // "Stage2". Other types cycle through two.
            if (GameStartData.mGameType == GameDefine.GAMETYPE.STAGE)
                mStageName = "Stage" + (1 + (GameStartData.mAreaIndex) % 3);
            else//GAMETYPE.SURVIVAL
                mStageName = "Stage" + (1 + (GameStartData.mAreaIndex) % 2);
        }

        // Loaded additively so this scene and its UI stay. FixedUpdate finds the stage by a root
        // object named exactly like the scene, so the stage scene must contain one.
        SceneManager.LoadScene(mStageName, LoadSceneMode.Additive);
    }

    /// <summary>
    /// Called once from FixedUpdate when the stage object appears. It needs a camera tagged
    /// MainCamera and an object named PlayerPoint in the loaded scenes.
    /// </summary>
    public void Init()
    {
        mInit = true;

        // The full result panel is used for STAGE games and the simple one otherwise. Both are
        // looked up by name, including inactive children of the canvas.
        if (GameStartData.mGameType == GameDefine.GAMETYPE.STAGE)
            mGameResult = GetTransformInChildren(mCanvas, "GameResult").gameObject.GetComponent<GameResult>();
        else
            mGameResult = GetTransformInChildren(mCanvas, "GameResult_Simple").gameObject.GetComponent<GameResult>();

        mMainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        mBulletTimeShot = mMainCamera.GetComponentInChildren<BulletTimeShot>(true);
        mPlayerPoint = GameObject.Find("PlayerPoint").GetComponent<Transform>();

        // Stored in the static field so that GetScreenRatio reflects this canvas from now on.
        mCanvasScaler = mCanvas.GetComponent<CanvasScaler>();

        if (GameStartData.mDebugMode)
            mDebugUI.SetActive(true);
        else
            mDebugUI.SetActive(false);

        // Starts the first round. StartGame is reused later for restarts.
        StartGame();
    }

    /// <summary>
    /// Unity calls this when the app loses or regains focus. A background switch during live play
    /// is turned into the full pause menu, but only with the player present (or null), no result or
    /// game-over panel showing, and the tutorial finished or off. In every other case the pause
    /// flag simply mirrors the app state.
    /// </summary>
    public void OnApplicationPause(bool pause)
    {
        if (mIsGameMenu)
            return;

        // A null player counts as HP 0, which still passes the >= 0 test.
        if (((mPlayerScript == null) ? 0.0f : mPlayerScript.GetHp()) >= 0.0f && pause && !mPause && mGameState == GAMESTATE.PLAY && !mGameResult.gameObject.activeSelf && !mGameOver.gameObject.activeSelf)
        {
			if(!GameStartData.mTutorial || mTutorialEnd)
            {
            	OnPauseButtonDown();
                return;
            }
        }

        // Reached on resume, and on backgrounding outside live play. With the menu open the method
        // has already returned, so the game stays paused.
        Pause(pause);
    }

    /// <summary>
    /// Stores the flag, pushes it to every PauseableObject, and hides present cards by scaling them
    /// to zero, since their animators keep running. On resume the cards return to the base card
    /// scale.
    /// </summary>
    public void Pause(bool pause)
    {
        mPause = pause;

        CheckTimeScale();

        // Only active PresentCardMgr components under the canvas are affected.
        PresentCardMgr[] anims = mCanvas.GetComponentsInChildren<PresentCardMgr>();
        if (anims != null)
        {
            for (int i = 0; i < anims.Length; i++)
            {
                if (pause)
                    anims[i].transform.localScale = Vector3.zero;
                else
                    anims[i].transform.localScale = new Vector3(PRESENT_CARD_SCALE, PRESENT_CARD_SCALE, PRESENT_CARD_SCALE);
            }
        }


    }

    public bool IsPause()
    {
        return mPause;
    }

    /// <summary>
    /// Pauses or resumes only PauseableObjects under this object, meaning things spawned through
    /// AddGameObject. Objects elsewhere in the scene are not affected.
    /// </summary>
    public void CheckTimeScale()
    {
        if (mPause)
        {
            PauseableObject[] paused = GetComponentsInChildren<PauseableObject>();
            if(paused != null)
            {
                for (int i = 0; i < paused.Length; i++)
                {
                    paused[i].Pause();
                }
            }
        }
        else
        {
            PauseableObject[] paused = GetComponentsInChildren<PauseableObject>();
            if (paused != null)
            {
                for (int i = 0; i < paused.Length; i++)
                {
                    paused[i].Resume();
                }
            }
        }
    }

    /// <summary>
    /// Does nothing until Init has set up the player and camera references that CheckPPE reads.
    /// </summary>
    private void Update()
    {
        if (!mInit)
            return;

        // Post-process effects are cleared only while paused. CheckPPE still runs afterwards and
        // adds the current debuff effects again.
        if (IsPause())
        {
            MainCamera.GetInstance().ClearPPE();
        }

        CheckPPE();
    }
    /// <summary>
    /// Adds one camera post-process effect per active debuff, plus one per Shockwave under this
    /// object. Each debuff uses the y value of its effect curve as intensity. For example, a damage
    /// debuff at y = 0.5 blends black halfway toward (2.5, 1.5, 1.5), giving (1.25, 0.75, 0.75),
    /// with a strength of 1.1 + 0.1 = 1.2.
    /// </summary>
    public void CheckPPE()
    {
        MainCamera mainCamera = MainCamera.GetInstance();

        if (mainCamera != null)
        {
            BuffDebuff buff;
            buff = mPlayerScript.GetBuffDebuff(BuffDebuff.BUFF_DEBUFF.DEBUFF_DAMAGE);
            if (buff != null)
            {
                Vector3 point = buff.GetEffectCurve().GetPoint();
                mainCamera.AddPPE(new PostProcessEffect_Overlay(Color.Lerp(Color.black, new Color(2.5f, 1.5f, 1.5f), point.y), Color.black, 1.1f + point.y * 0.2f));
            }

            buff = mPlayerScript.GetBuffDebuff(BuffDebuff.BUFF_DEBUFF.DEBUFF_BLEEDING);
            if (buff != null)
            {
                Vector3 point = buff.GetEffectCurve().GetPoint();
                mainCamera.AddPPE(new PostProcessEffect_Overlay(Color.Lerp(Color.black, new Color(1.0f, 0.0f, 0.0f), point.y), Color.black, 1.05f + point.y * 0.15f));
            }

            buff = mPlayerScript.GetBuffDebuff(BuffDebuff.BUFF_DEBUFF.DEBUFF_POISON);
            if (buff != null)
            {
                Vector3 point = buff.GetEffectCurve().GetPoint();
                // Poison passes the debuff's frame count times 0.001 as an extra time-like
                // argument to the ripple.
                mainCamera.AddPPE(new PostProcessEffect_Ripple(Color.Lerp(Color.white, new Color(0.3f, 1.0f, 0.3f), point.y), Color.black, 0.8f * point.y, ((float)buff.GetFrame()) * 0.001f));
            }

            buff = mPlayerScript.GetBuffDebuff(BuffDebuff.BUFF_DEBUFF.DEBUFF_STUN);
            if (buff != null)
            {
                Vector3 point = buff.GetEffectCurve().GetPoint();
                mainCamera.AddPPE(new PostProcessEffect_Blur(Color.Lerp(Color.white, new Color(2.5f, 2.5f, 2.5f), point.y), Color.black, point.y * 30.0f));
            }

            // Only active Shockwave components spawned under this object are found.
            Shockwave[] shockwaveList = GetComponentsInChildren<Shockwave>();
            if (shockwaveList != null)
            {
                for (int i = 0; i < shockwaveList.Length; i++)
                {
                    mainCamera.AddPPE(new PostProcessEffect_Shockwave(Color.white, Color.black, shockwaveList[i].GetSize(), shockwaveList[i].GetX(), shockwaveList[i].GetY()));
                }
            }
        }
    }

    /// <summary>
    /// Runs at the fixed physics rate. Before init it polls once per tick for the stage object and
    /// returns until it exists; on the tick it appears, Init runs and the rest of this tick
    /// continues normally.
    /// </summary>
    private void FixedUpdate()
    {
        if (!mInit)
        {
            mStage = GameObject.Find(mStageName);
            if (mStage == null)
                return;

            Init();
        }

        // Rebuilt every tick, so objects spawned or destroyed since the last tick show up only
        // now. GetComponentsInChildren returns an empty array, not null, when nothing matches.
        mEnemyList = GetComponentsInChildren<Enemy>();
        mPropList = GetComponentsInChildren<Prop>();

        // Finds the leftmost and rightmost enemy bearings from the camera, folded into -180..180.
        // Both bounds start at 0, so straight ahead always stays inside the range. With enemies at
        // -30 and 45 degrees, the limits become -40 and 55. With no enemies, the limits are -10
        // and 10.
        if (mEnemyList != null)
        {
            //자동타격시 좌 우 회전 범위 셋
            float lArrowAngle = 0;
            float rArrowAngle = 0;
            for (int i = 0; i < mEnemyList.Length; i++)
            {
                float angle = Tools.Angle.GetAngle360(mMainCamera.transform.position.x, -mMainCamera.transform.position.z, mEnemyList[i].transform.position.x, -mEnemyList[i].transform.position.z);
                if (angle > 180)
                    angle -= 360;
                if (lArrowAngle > angle)
                    lArrowAngle = angle;
                if (rArrowAngle < angle)
                    rArrowAngle = angle;
            }
            mPlayerScript.SetRotateYLimit(lArrowAngle - 10, rArrowAngle + 10);
        }

        // Wave spawning and the state machine freeze while paused. The state frame counter freezes
        // too, so the frame-based timings below stay consistent.
        if (!mPause)
        {
            switch (mGameState)
            {
                case GAMESTATE.PLAY:
                    // During an unfinished tutorial, no wave enemies spawn until OnTutorialEnd
                    // sets mTutorialEnd.
                    if (!GameStartData.mTutorial || mTutorialEnd)
                    {
                        if (mStageWaves != null)
                        {
                            Enemy regenEnemy = null;

                            int aliveEnemyCount = GetAliveEnemyCount();

                            // StageWaves is stepped only while the living count is under its
                            // regeneration cap, which StartGame sets to 7, or 12 in the first
                            // tutorial stage. With fewer than 4 alive, its frame is reset before
                            // stepping.
                            if (aliveEnemyCount < mStageWaves.GetRegenerationCount())
                            {
                                if (aliveEnemyCount < 4)
                                    mStageWaves.ResetFrame();
                                regenEnemy = mStageWaves.Step();
                            }

                            // A wave ends only when StageWaves has nothing left to send, no enemy
                            // object remains at all (dead bodies still count until destroyed), and
                            // nothing spawned on this tick.
                            if (mStageWaves.GetLeftEnemyCount() == 0 && GetEnemyCount() == 0 && regenEnemy == null)
                            {
                                NextWave();
                            }
                        }
                    }

                    // Grenade tutorial step in the first tutorial stage's second wave. When the
                    // player holds exactly one grenade and 10 or more enemies are alive, it
                    // pauses, shows a talk line, then a focus arrow on the grenade button. When
                    // the arrow closes it throws the grenade and resumes. Spending the grenade
                    // changes the held count, so the trigger does not fire again.
                    if (!IsPause() && GameStartData.mTutorial && GameStartData.mStageIndex == 0 && (mStageWaves.GetWaveIdx() == 1) && mPlayerScript.mStat_Grenade == 1 && GetAliveEnemyCount() >= 10)
                    {
                        Pause(true);

                        GameObject talkObj = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.TALK));
                        talkObj.transform.SetParent(mCanvas.transform);
                        string[] talkList = new string[] { LoadText(19) };
                        talkObj.GetComponent<Talk>().SetTalk(talkList, (Talk ttt) =>
                        {
                            GameObject arrowObj = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.FOCUS));
                            arrowObj.transform.SetParent(mCanvas.transform);
                            arrowObj.GetComponent<Focus>().SetTarget(mGrenadeButton.transform, 2.0f, (Focus fff) =>
                            {
                                Pause(false);
                                Grenade(true);
                                mPlayerScript.SetControlable(true);
                            });
                        });
                    }

                    // Bullet-time tutorial step in boss games. It needs exactly 3 bullet-time
                    // charges and a controllable player, plus either the equipped weapon under 40%
                    // of its bullets or HP under half. For example, 11 of 30 bullets is 0.367 and
                    // triggers it. A negative bullet count skips the ammo test.
                    if (!IsPause() && GameStartData.mGameType == GameDefine.GAMETYPE.BOSS && GameStartData.mTutorial && mPlayerScript.IsControlable() &&
                        mPlayerScript.mStat_BulletTime == 3)
                    {
                        WeaponData weaponData = mPlayerScript.GetEquipedWeaponData();
                        if ((weaponData.mLeftBullet >= 0 && ((float)weaponData.mLeftBullet / (float)weaponData.mStat_Bullet) < 0.4f) ||
                            (mPlayerScript.GetHp() < mPlayerScript.mStat_Hp * 0.5f))
                        {

                            Pause(true);

                            GameObject talkObj = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.TALK));
                            talkObj.transform.SetParent(mCanvas.transform);
                            string[] talkList = new string[] { LoadText(20) };
                            talkObj.GetComponent<Talk>().SetTalk(talkList, (Talk ttt) =>
                            {
                                GameObject arrowObj = GameObject.Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.FOCUS));
                                arrowObj.transform.SetParent(mCanvas.transform);
                                arrowObj.GetComponent<Focus>().SetTarget(mBulletTimeButton.transform, 2.0f, (Focus fff) =>
                                {
                                    Pause(false);
                                    BulletTime(true);
                                });
                            });
                        }
                    }
                    break;
                // Supply drop. The cards stay up for a while and are then hidden; once every card
                // object is gone, NextWave switches back to PLAY and advances the wave.
                case GAMESTATE.SUPPLY:
                    {
                        PresentCardMgr[] presentCard = mCanvas.GetComponentsInChildren<PresentCardMgr>();
                        if (presentCard != null)
                        {
                            if (presentCard.Length == 0)
                            {
                                NextWave();
                            }
                            else if (mGameStateFrame == SCAN_LINE_Z_MAX + presentCard.Length * SCAN_LINE_Z_MAX)
                            {
                                // Cards are hidden at frame 50 plus 50 per card, so two cards go
                                // at frame 150. The equality test fires once, and the cards are
                                // destroyed 0.8 seconds later, after which the empty list triggers
                                // NextWave.
                                for (int i = 0; i < presentCard.Length; i++)
                                {
                                    presentCard[i].GetComponent<Animator>().SetTrigger("Hide");
                                    Destroy(presentCard[i].gameObject, 0.8f);
                                }
                            }
                        }
                        else
                        {
                            NextWave();
                        }
                    }
                    break;
                // Boss entrance, which StartGame enters for boss games. The boss is stepped out at
                // frame 60 and control returns at frame 200.
                case GAMESTATE.BOSS_APPEAR:
                    {
                        if(mGameStateFrame == 60)
                        {
                            // The first Step spawns the boss. If it is the tank, it starts at the
                            // player's x and z = 20 and leaps toward the stage centre.
                            Enemy appear = mStageWaves.Step();
                            if (appear.GetEnemyIdx() == PrefabManager.ENEMY.ZOMBIE_TANK)
                            {
                                appear.transform.position = new Vector3(mPlayer.transform.position.x, 0.0f, 20.0f);
                                appear.SetMotion(Character.MOTION.MOTION_TANK_LEAPATTACK);
                                appear.SetTargetPosition(GetStageCenter());
                                SoundManager.GetInstance().Play(SoundManager.SOUND.SHOUT);
                            }
                        }
                        else if (mGameStateFrame == CONTINUE_PRICE_BASE)
                        {
                            // Ends the entrance: PLAY resumes spawning and the main UI comes back.
                            SetGameState(GAMESTATE.PLAY);
                            mPlayerScript.SetControlable(true);
                            mMainUI.gameObject.SetActive(true);
                            mMainUI.Show();
                        }
                        break;
                    }
            }
        }

        // The scan sweep moves 0.3 units per unpaused tick. Starting from -5, it reaches 50 after
        // 184 ticks, about three seconds at the default physics rate. The material values are
        // still pushed while paused.
        if (mScanLineZ < SCAN_LINE_Z_MAX)
        {
            if (!mPause)
                mScanLineZ += 0.3f;
            Material[] materialList = MaterialManager.GetInstance().mMaterialList;
            if(materialList != null)
            {
                foreach(Material m in materialList)
                {
                    m.SetFloat("_ScanLineZ", mScanLineZ);
                    m.SetColor("_ScanLineDarkness", mScanDarkness);
                }
            }
            // Parking the line at 100 ends the sweep and lets RefreshShader switch the materials
            // back to the normal shaders.
            if(mScanLineZ >= SCAN_LINE_Z_MAX)
                ResetScanLine();
        }

        // A tint for all shared materials, recomputed every tick from the player's blind
        // multiplier.
        Color blindColorMutliply = (Color.white * mPlayerScript.GetBlindColorMultiply());
        // During bullet time, a tail streak is spawned each tick and the tint goes cyan. At a
        // bullet-time alpha of 0.25, blink is 0.75 and the colour factor is (0.75, 0.85, 0.85).
        if (mPlayerScript.IsBulletTime())
        {
            AddBulletTimeTailEffect();

            float blink = (1.0f - mPlayerScript.GetBulletTimeAlpha());
            blindColorMutliply = blindColorMutliply * new Color(blink, 0.4f + (blink * 0.6f), 0.4f + (blink * 0.6f));
        }
        Material[] materialList2 = MaterialManager.GetInstance().mMaterialList;
        if (materialList2 != null)
        {
            for (int i = 0; i < materialList2.Length; i++)
            {
                materialList2[i].SetColor("_Color", blindColorMutliply);
            }
        }

        // Advanced last, so the states above compare against the value set on the previous tick. A
        // state entered on this tick starts counting at 1 on the next one.
        if (!mPause)
            mGameStateFrame++;
    }

    /// <summary>
    /// Escape opens the pause menu only when BackButtonMgr.Check returns false and the main UI's
    /// CanvasGroup blocks raycasts, which is used here as the sign that live play is on screen.
    /// </summary>
    private void LateUpdate()
    {
        if (!BackButtonMgr.Check() && Input.GetKeyDown(KeyCode.Escape) && mMainUI.GetComponent<CanvasGroup>().blocksRaycasts)
        {
            OnPauseButtonDown();
            return;
        }
    }

    /// <summary>
    /// Searches the parent and all of its descendants, inactive ones included, and returns the
    /// first exact name match in hierarchy order. Returns null when nothing matches.
    /// </summary>
    public static Transform GetTransformInChildren(GameObject parent, string name)
    {
        Transform[] list = parent.GetComponentsInChildren<Transform>(true);
        if (list != null)
        {
            for (int i = 0; i < list.Length; i++)
            {
                if (list[i].name.Equals(name))
                    return list[i];
            }
        }

        return null;
    }

    public static bool IsDebugMode()
    {
        return false;
    }

    public Tutorial GetTutorial()
    {
        return mTutorial;
    }

    /// <summary>
    /// Parenting under this object is what lets the child-component scans (enemies, props, sparks,
    /// shockwaves, pause) find spawned objects. After teardown, or for a null object, it returns
    /// null.
    /// </summary>
    public GameObject AddGameObject(GameObject go)
    {
        if (sIsDestroyed)
            return null;

        if (go == null)
            return null;
        go.transform.SetParent(this.transform);

        return go; //GameProcess를 리턴하자니 Instantiate시에 데이터 갱신이 프레임이 1개를 넘어갈 수 있어서..
    }

    /// <summary>
    /// Parents to the canvas and multiplies the object's current scale by the screen ratio. A null
    /// object is returned as is; after teardown the result is null.
    /// </summary>
    public GameObject AddUI(GameObject ui)
    {
        if (sIsDestroyed)
            return null;

        if (ui == null)
            return ui;
        ui.transform.SetParent(mCanvas.transform);
        ui.transform.localScale = ui.transform.localScale * GetScreenRatio();

        return ui;
    }

    /// <summary>
    /// Before Init the scaler is null and a match of 1.0 is used, which scales by height only.
    /// </summary>
    public static float GetScreenRatio()
    {
        float matchWidthOrHeight = 1.0f;
        if (mCanvasScaler != null)
        {
            matchWidthOrHeight = mCanvasScaler.matchWidthOrHeight;
        }

        return GetScreenRatio(matchWidthOrHeight);
    }

    /// <summary>
    /// Blends the width and height ratios against a 1280x720 reference by the canvas match value.
    /// At 1920x1080 both ratios are 1.5, so the result is 1.5. At 2400x1080 with a match of 0 it is
    /// 1.875; with a match of 1 it is 1.5.
    /// </summary>
    public static float GetScreenRatio(float matchWidthOrHeight)
    {
        float width = Screen.width / 1280.0f;
        float height = Screen.height / 720.0f;

        return (1.0f - matchWidthOrHeight) * width + matchWidthOrHeight * height;
    }

    public GameObject GetMainCamera()
    {
        return mMainCamera;
    }

    public BulletTimeShot GetBulletTimeShot()
    {
        return mBulletTimeShot;
    }

    /// <summary>
    /// Returns the first tank in the last snapshot, dead or alive, or null when none is found.
    /// </summary>
    public Enemy GetBoss()
    {
        if (mEnemyList != null)
        {
            for (int i = 0; i < mEnemyList.Length; i++)
            {
                if (mEnemyList[i].GetEnemyIdx() == PrefabManager.ENEMY.ZOMBIE_TANK)
                {
                    return mEnemyList[i];
                }
            }
        }

        return null;
    }

    public Enemy[] GetEnemyList()
    {
        return mEnemyList;
    }

    /// <summary>
    /// Counts every enemy object in the snapshot, including ones with HP 0 or less.
    /// </summary>
    public int GetEnemyCount()
    {
        if (mEnemyList != null)
        {
            return mEnemyList.Length;
        }
        return 0;
    }

    /// <summary>
    /// Counts only enemies whose HP is above 0.
    /// </summary>
    public int GetAliveEnemyCount()
    {
        int count = 0;
        if (mEnemyList != null)
        {
            for (int i = 0; i < mEnemyList.Length; i++)
            {
                if (mEnemyList[i].GetHp() > 0)
                {
                    count++;
                }
            }
        }
        return count;
    }

    public Prop[] GetPropList()
    {
        return mPropList;
    }

    /// <summary>
    /// Works on the last snapshot. Destroy takes effect at the end of the frame, so the enemies are
    /// still found until then.
    /// </summary>
    public void DestroyAllEnemys()
    {
        Enemy[] list = GetEnemyList();
        if(list != null)
        {
            for(int i = 0; i < list.Length; i++)
            {
                if(list[i] != null)
                {
                    Destroy(list[i].gameObject);
                }
            }
        }
    }

    /// <summary>
    /// The distance argument is the search radius and shrinks to each closer hit, so the closest
    /// living enemy strictly inside the radius wins. With a radius of 10 and enemies at 8 and 5, it
    /// returns the one at 5. The source object itself is skipped, and null comes back when nothing
    /// qualifies.
    /// </summary>
    public Enemy GetNearEnemy(GameObject fromObject, float distance)
    {
        if (fromObject == null || mEnemyList == null)
        {
            return null;
        }

        Enemy nearEnemy = null;
        for (int i = 0; i < mEnemyList.Length; i++)
        {
            Enemy enemy = mEnemyList[i];
            if (enemy.gameObject != fromObject && enemy.GetHp() > 0.0f)
            {
                float checkDistance = Vector3.Distance(fromObject.transform.position, enemy.transform.position);
                if (distance > checkDistance)
                {
                    distance = checkDistance;
                    nearEnemy = enemy;
                }
            }
        }
        return nearEnemy;
    }

    public GameObject GetPlayer()
    {
        return mPlayer;
    }

    public Player GetPlayerScript()
    {
        return mPlayerScript;
    }

    /// <summary>
    /// Starts a round and is also used for restarts. It resets result data, clears enemies,
    /// rebuilds the player and waves, and then enters BOSS_APPEAR or PLAY.
    /// </summary>
    public void StartGame()
    {
        ADHelper.Instance.ShowBanner("StartGame");

        GameResultData.Init();

        DestroyAllEnemys();

        // The main camera is unparented before the old player is destroyed, so it is not destroyed
        // with the player when it sits under it.
        if (mPlayer != null)
        {
            mMainCamera.transform.SetParent(null);
            Destroy(mPlayer);
        }
        // Spawned at PlayerPoint and parented under this object so the child scans find it.
        mPlayer = AddGameObject(Instantiate(PrefabManager.GetInstance().GetPlayerPrefab(GameStartData.mPlayer.PlayerID), mPlayerPoint.position,
            mPlayerPoint.rotation));
        mPlayerScript = mPlayer.GetComponent<Player>();
        mPlayerScript.Init(GameStartData.mPlayer.Attack, GameStartData.mPlayer.Defense, GameStartData.mPlayer.Stamina, GameStartData.mPlayer.Recovery, GameStartData.mPlayer.Resistance,
            GameStartData.mPlayer.Critical, GameStartData.mPlayer.Pierce, GameStartData.mPlayer.ExpUp, GameStartData.mPlayer.PointUp, GameStartData.mPlayer.BombCount,
            GameStartData.mPlayer.BulletCount, GameStartData.mPlayer.ShieldCount
            );
        // Weapons are added in GameStartData order, and EquipWeapon(0, true) below equips the
        // first of them.
        for (int i = 0; i < GameStartData.mWeapon.Length; i++)
        {
            mPlayerScript.AddWeaponData(
                GameStartData.mWeapon[i].ID,
                (int)GameStartData.mWeapon[i].BulletCount,
                GameStartData.mWeapon[i].Attack,
                (int)GameStartData.mWeapon[i].Magazine,
                GameStartData.mWeapon[i].ShootSpeed,
                GameStartData.mWeapon[i].Reload,
                GameStartData.mWeapon[i].Critical,
                GameStartData.mWeapon[i].Pierce,
                GameStartData.mWeapon[i].Accuracy,
                GameStartData.mWeapon[i].Multishot,
                GameStartData.mWeapon[i].Durability
                );
        }

        mPlayerScript.EquipWeapon(0, true);

        mPlayerInfo.SetActiveRank(GameStartData.mGameType == GameDefine.GAMETYPE.STAGE);

        // Sets global physics gravity for the whole session.
        Physics.gravity = new Vector3(0.0f, -25.0f, 0.0f);

        // The wave cap reuses the scan-line constant, giving 50. The regeneration cap is 7, raised
        // to 12 in the first tutorial stage.
        int waveMax = SCAN_LINE_Z_MAX;
        int regenCount = 7;
        if (GameStartData.mTutorial && GameStartData.mStageIndex == 0)
            regenCount = 12;

        // Only STAGE games pass their area and stage indices; survival and boss games always use 0
        // and 0.
        if (GameStartData.mGameType == GameDefine.GAMETYPE.STAGE)
            mStageWaves = new StageWaves(GameStartData.mGameType, GameStartData.mAreaIndex, GameStartData.mStageIndex, waveMax, regenCount, GameStartData.mStageLosingStreak);
        else
            mStageWaves = new StageWaves(GameStartData.mGameType, 0, 0, waveMax, regenCount, GameStartData.mStageLosingStreak);
        // Survival shows a kill count, boss games show boss HP, and stage games show the count
        // with wave progress.
        if (GameStartData.mGameType == GameDefine.GAMETYPE.SURVIVAL)
        {
            mEnemyCountInfo.SetType(EnemyCountInfo.TYPE.COUNT);
            mEnemyCountInfo.InitEnemyCount(mStageWaves.GetKillEnemyCount(), mStageWaves.GetCurrentTotalEnemyCount());
        }
        else if (GameStartData.mGameType == GameDefine.GAMETYPE.BOSS)
        {
            mEnemyCountInfo.SetType(EnemyCountInfo.TYPE.BOSSHP);
        }
        else
        {
            mEnemyCountInfo.SetType(EnemyCountInfo.TYPE.COUNT_WAVE);
            mEnemyCountInfo.InitEnemyCount(mStageWaves.GetKillEnemyCount(), mStageWaves.GetCurrentTotalEnemyCount());
        }

        UpdateWaveInfo();
        UpdateGrenadeCount();
        UpdateBulletTimeCount();
        UpdateShieldCount();
        UpdateScore();

        // Every round opens with a reddish scan sweep from z = -5.
        SetScanLine(-5, new Color(1.0f, 0.5f, 0.5f));

        RandomBarrels();

        mPlayerScript.ResetBulletTime();

        // Must follow the StageWaves construction, because the rank divisor is that object's total
        // enemy count.
        InitRankScore();

        // Boss games return before the PLAY state is set. FixedUpdate hands control back 200
        // frames into BOSS_APPEAR.
        if(GameStartData.mGameType == GameDefine.GAMETYPE.BOSS)
        {
            mPlayerScript.SetControlable(false);

            mMainUI.gameObject.SetActive(false);

            SoundManager.GetInstance().Play(SoundManager.SOUND.BOSS_IN);
            SoundManager.GetInstance().Play(SoundManager.SOUND.BOSS_IN2);
            SetGameState(GAMESTATE.BOSS_APPEAR);
            return;
        }
        else if (GameStartData.mTutorial && !mTutorialEnd)
        {
            // The tutorial replaces the main UI, and waves stay held until OnTutorialEnd runs.
            mMainUI.gameObject.SetActive(false);

            mTutorial.gameObject.SetActive(true);
            mTutorial.Init();
        }
        else
        {
            mMainUI.gameObject.SetActive(true);
            mMainUI.Show();

            // Wave indices are 0-based, so one is added for display.
            mWaveMessage.Show(mStageWaves.GetWaveIdx() + 1);

            SoundManager.GetInstance().Play(SoundManager.SOUND.WAVE_START, 1.5f);
        }

        SetGameState(GAMESTATE.PLAY);
    }

    /// <summary>
    /// Revives the player: full HP, the last weapon re-equipped, debuffs cleared and all weapons
    /// topped up. Every enemy is frozen for 50 to 149 frames, since the int Random.Range excludes
    /// 150.
    /// </summary>
    public void ContinueGame()
    {
        mGameOver.gameObject.SetActive(false);

        mMainUI.Show();
        mPlayerScript.SetControlable(true);
        mPlayerScript.AddHp(mPlayerScript.mStat_Hp);
        mPlayerScript.EquipWeapon(mPlayerScript.GetLastEquipedWeaponDataIdx(), true);
        mPlayerScript.DeleteBuffDebuffAll();
        mPlayerScript.AddBullet_AllWeapon(100);
        mPlayerScript.SetRotateAngle(0f, 0f);

        Enemy[] enemyList = GetEnemyList();
        if(enemyList != null)
        {
            for(int i = 0; i < enemyList.Length; i++)
            {
                if(enemyList[i] != null)
                {
                    enemyList[i].SetHoldFrame(Random.Range(50, 150));
                }
            }
        }

        SetGameState(GAMESTATE.PLAY);

        // Resetting the code to EXIT stops the early-return guards in GameOver and GameClear from
        // blocking the next death or clear.
        GameResultData.mResultCode = GameResultData.RESULTCODE.EXIT;
        // Raises the next continue price by 100 and counts toward the limit of three continues.
        mContinueCount++;
    }

    public int GetContinueGame()
    {
        return mContinueCount;
    }

    /// <summary>
    /// Runs once per result code. The result panel is filled from GameResultData, and player input
    /// and the main UI are switched off.
    /// </summary>
    public void GameClear()
    {
        if (GameResultData.mResultCode == GameResultData.RESULTCODE.GAMECLEAR)
            return;

        GameResultData.mResultCode = GameResultData.RESULTCODE.GAMECLEAR;
        GameResultData.mBossLevel = 0;
        GameResultData.mBossHp = 0.0f;
        GameResultData.mBossMaxHp = 0.0f;

        // The stage reward coins are added only on the first play of the stage, and only when its
        // reward type is 3.
        if (GameStartData.mStagePlayCount == 0)
        {
            int rewardType = StageDefine.getRewardType(GameStartData.mAreaIndex, GameStartData.mStageIndex);
            int rewardCount = StageDefine.getRewardCount(GameStartData.mAreaIndex, GameStartData.mStageIndex);
            if (rewardType == 3)
                GameResultData.mCoin += rewardCount;
        }
        mPlayerScript.SetControlable(false);
        mMainUI.Hide();

        mGameResult.gameObject.SetActive(true);
        mGameResult.Set(GameResultData.mKill, GameResultData.mHeadShot, GameResultData.mCombo, (int)GameResultData.mDamage, (int)GameResultData.mScore, GameResultData.mCoin, GameResultData.mRank);
        mGameResult.Show();
    }

    /// <summary>
    /// Runs once per result code. Boss games record the boss's level and HP for the result, or
    /// zeros when no boss is found.
    /// </summary>
    public void GameOver()
    {
        if (GameResultData.mResultCode == GameResultData.RESULTCODE.GAMEOVER)
            return;

        GameResultData.mResultCode = GameResultData.RESULTCODE.GAMEOVER;

        if (GameStartData.mGameType == GameDefine.GAMETYPE.BOSS)
        {
            Enemy boss = GetBoss();
            if (boss != null)
            {
                GameResultData.mBossLevel = boss.mLevel;
                GameResultData.mBossHp = boss.GetHp();
                GameResultData.mBossMaxHp = boss.mStat_Hp;
            }
            else
            {
                GameResultData.mBossLevel = 0;
                GameResultData.mBossHp = 0.0f;
                GameResultData.mBossMaxHp = 0.0f;
            }
        }

        mGameOver.gameObject.SetActive(true);
        // Price is 200 plus 100 per continue already used.
        mGameOver.SetContinuePrice(CONTINUE_PRICE_BASE + mContinueCount * 100);
        mGameOver.Show();

        // Survival offers continue or result for the first three deaths; after that it skips the
        // panel and goes straight to the result screen through GameClear. Other modes offer
        // continue or main menu, then main menu only.
        if(GameStartData.mGameType == GameDefine.GAMETYPE.SURVIVAL)
        {
            if (mContinueCount < 3)
            {
                mGameOver.SetLayout(global::GameOver.LAYOUT.CONTINUE_RESULT);
            }
            else
            {
                mGameOver.gameObject.SetActive(false);
                GameClear();
            }
        }
        else
        {
            if (mContinueCount < 3)
            {
                mGameOver.SetLayout(global::GameOver.LAYOUT.CONTINUE_MAINMENU);
            }
            else
            {
                mGameOver.SetLayout(global::GameOver.LAYOUT.MAINMENU);
            }
        }
    }

    /// <summary>
    /// Saves the weapon state into GameResultData, then restores bullet time and the scan-line
    /// shaders before the shared materials outlive this scene.
    /// </summary>
    public void Exit()
    {        
        ADHelper.Instance.CloseBanner();

        GameResultData.mWeaponDataList = mPlayerScript.GetWeaponDataList();

        mPlayerScript.ResetBulletTime();
        ResetScanLine();

        // A single-mode load, so this scene and the additive stage are unloaded.
        SceneManager.LoadScene("Load");
    }

    /// <summary>
    /// Clearing the right-screen touch first means the tap that hit the button does not leave that
    /// touch flag set on the player.
    /// </summary>
    public void OnWeaponChange()
    {
        mPlayerScript.SetRightScreenTouch(false);
        mPlayerScript.ChangeWeapon();
    }

    public void OnWeaponReload()
    {
        mPlayerScript.SetRightScreenTouch(false);
        mPlayerScript.ReloadWeapon();
    }

    /// <summary>
    /// The same touch reset applies to the grenade button.
    /// </summary>
    public void OnGrenade()
    {
        mPlayerScript.SetRightScreenTouch(false);
        Grenade(true);
    }

    /// <summary>
    /// With the item flag, the grenade needs a controllable player, at least one living enemy and a
    /// successful UseGrenade, and the stored item value drops by one. Without it, none of these
    /// checks or costs apply. In both cases a damage explosion hits the stage centre and enemy
    /// regeneration is stopped.
    /// </summary>
    public bool Grenade(bool useGrenadeItem)
    {
        Player player = mPlayerScript;
        if (useGrenadeItem)
        {
            if (!player.IsControlable())
                return false;

            if (GetAliveEnemyCount() == 0)
                return false;

            if (!player.UseGrenade())
                return false;
        }

        UpdateGrenadeCount();

        if (useGrenadeItem)
            GlobalData.getItemData().calItemValue(4, -1);

        // Base damage is 300, or MAX_DAMAGE in test mode.
        float damage = 0;
        if (mTestMode)
            damage = MAX_DAMAGE;
        else
            damage = 300;

        float up = 0;

        // In the first tutorial stage's second wave, the guided throw from FixedUpdate is made
        // lethal when the grenade count is 0 at this point.
        if (GameStartData.mTutorial && GameStartData.mStageIndex == 0 && (mStageWaves.GetWaveIdx() == 1) && mPlayerScript.mStat_Grenade == 0)
            damage = MAX_DAMAGE;

        GameStartDataCard card = GameStartData.mCard;
        if (card != null)
        {
            up += card.get(GameStartDataCard.CARD.BOOM_DAMAGE);
            if (IsDebugMode() && card.get(GameStartDataCard.CARD.BOOM_DAMAGE) != 0)
                Debug.Log("데미지 증가(폭탄) : " + card.get(GameStartDataCard.CARD.BOOM_DAMAGE) + "%");
        }
        // The card bonus is a percentage: 300 with a 20% bonus becomes 360.
        damage += damage * up / 100.0f;

        // The blast is centred on the stage's x, 5 units toward the player, with a radius of 30 in
        // the x–z plane.
        Explosion(GetStageCenter().x, 2, -5, damage, 30, PrefabManager.WEAPON.GRENADE);

        AddSpark(GetStageCenter().x, 2, 0, 5, 3.5f, 70, Spark.TYPE.NORMAL);

        // Enemy regeneration is paused through StageWaves.StopRegen with a value of 35.
        if (mStageWaves != null)
        {
            mStageWaves.StopRegen(35);
        }

        return true;
    }

    public void OnBulletTime()
    {
        mPlayerScript.SetRightScreenTouch(false);
        BulletTime(true);
    }

    /// <summary>
    /// Refuses while bullet time is already running. With the item flag it also needs a
    /// controllable player and a successful UseBulletTime, and the stored item value drops by one.
    /// Only then are the button counter and item store updated.
    /// </summary>
    public bool BulletTime(bool useBulletTimeItem)
    {
        Player player = mPlayerScript;

        if (useBulletTimeItem && !player.IsControlable())
            return false;
        if (player.IsBulletTime())
            return false;
        if (useBulletTimeItem && !player.UseBulletTime())
            return false;

        UpdateBulletTimeCount();

        if (useBulletTimeItem)
            GlobalData.getItemData().calItemValue(5, -1);

        return true;
    }

    /// <summary>
    /// All four touch handlers ignore input until Init has created the player.
    /// </summary>
    public void OnLeftScreenTouchDown()
    {
        if (!mInit)
        {
            return;
        }

        mPlayerScript.SetLeftScreenTouch(true);
    }

    public void OnLeftScreenTouchUp()
    {
        if (!mInit)
        {
            return;
        }

        mPlayerScript.SetLeftScreenTouch(false);
    }

    public void OnRightScreenTouchDown()
    {
        if (!mInit)
        {
            return;
        }

        mPlayerScript.SetRightScreenTouch(true);
    }

    public void OnRightScreenTouchUp()
    {
        if (!mInit)
        {
            return;
        }

        mPlayerScript.SetRightScreenTouch(false);
    }

    /// <summary>
    /// Drops both held touches so no shot or turn continues behind the menu, then pauses and shows
    /// the game menu.
    /// </summary>
    public void OnPauseButtonDown()
    {
        mPlayerScript.SetLeftScreenTouch(false);
        mPlayerScript.SetRightScreenTouch(false);

        Pause(true);
        mMainUI.Hide();

        mGameMenu.gameObject.SetActive(true);
        mGameMenu.Show();

        mIsGameMenu = true;
    }

    /// <summary>
    /// Pays the current continue price in diamonds when the player has enough. Otherwise a shop
    /// window opens over the game-over panel, which stays up.
    /// </summary>
    public void OnGameOver_Continue()
    {
        bool payMoney = false;

        if (GlobalData.getDiamondCount() >= this.mGameOver.GetContinuePrice())
            payMoney = true;

        if (payMoney)
        {
            GlobalData.calDiamondCount(-this.mGameOver.GetContinuePrice());

            ContinueGame();
        }
        else
        {

            GameObject go = (GameObject)Instantiate(Resources.Load("Prefabs/Shop/ShopWindow"), mCanvas.transform);
            go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y, 0);
            go.SetActive(true);
            go.GetComponent<ShopWindowMgr>().init(1, false, false);
        }
    }

    /// <summary>
    /// Restarts the whole round in place without reloading the scene.
    /// </summary>
    public void OnGameOver_Restart()
    {
        mGameOver.gameObject.SetActive(false);

        mMainUI.Show();
        StartGame();
    }

    public void OnGameOver_Exit()
    {
        Exit();
    }

    public void OnGameOver_Result()
    {
        mGameOver.gameObject.SetActive(false);
        GameClear();
    }

    /// <summary>
    /// The reward video is offered only once TutorialHandler reports the tutorial ended. Test mode
    /// restarts in place; otherwise the scene exits.
    /// </summary>
    public void OnGameClear_X()
    {        
        if (TutorialHandler.getInstance().isTutorialEnd())
        {
            ADHelper.Instance.ShowRewardVideo("GameClear");
        }

        if (mTestMode)
        {
            mGameResult.gameObject.SetActive(false);
            mMainUI.Show();
            StartGame();
        }
        else
            Exit();
    }

    /// <summary>
    /// Background music is muted and a progress bar shown before the video. The callback grants a
    /// 0.7-scale coin card worth the result panel's ad coin count and saves, but only on success or
    /// finished; the bar is removed whatever the result.
    /// </summary>
    public void OnGameClear_Ad()
    {
        ProgressManager.makeProgressBar();
        SoundManager.GetInstance().SetBGMsVolume(0.0f);

        AdHandler.GetInstance().showRewardVideo((AdHandler.RESULT result) =>
        {
            if (result == AdHandler.RESULT.SUCCESS || result == AdHandler.RESULT.FINISHED)
            {
                mGameResult.SetActiveAdButton(false);
                AddPresentCard((int)AssetDefineNSharedDefine.ASSET.COIN, 400, 0, mGameResult.GetAdCoinCount(), 0.7f);

                DataStoreHandler.save(null);
            }
            ProgressManager.destoryProgressBar();
            mIsShowedResultAd = true;
        });
    }

    public void OnGameMenu_X()
    {
        OnGameMenu_Continue();
    }

    public void OnGameMenu_Continue()
    {
        mGameMenu.gameObject.SetActive(false);
        mMainUI.Show();

        Pause(false);

        mIsGameMenu = false;
    }

    /// <summary>
    /// Hides the game menu while the option window is open, and its close callback shows the menu
    /// again. Music options set the background music volume, and turning effects on plays a sample
    /// shot.
    /// </summary>
    public void OnGameMenu_Option()
    {
        GameObject obj = (GameObject)Instantiate(Resources.Load("Prefabs/Window/GameOptionWindow"), mCanvas.transform);
        obj.SetActive(true);
        obj.GetComponent<OptionWindowMgr>().setCallBack((OptionWindowMgr script) =>
        {
            mGameMenu.gameObject.SetActive(true);
        });
        obj.GetComponent<OptionWindowMgr>().SetOptionChangeCallBack((OptionWindowMgr.OPTION_STATE state) =>
        {
            switch (state)
            {
                case OptionWindowMgr.OPTION_STATE.MUSIC_ON:
                    SoundManager.GetInstance().SetBGMsVolume(1.0f);
                    break;
                case OptionWindowMgr.OPTION_STATE.MUSIC_OFF:
                    SoundManager.GetInstance().SetBGMsVolume(0.0f);
                    break;
                case OptionWindowMgr.OPTION_STATE.SOUND_FX_ON:
                    SoundManager.GetInstance().Play(SoundManager.SOUND.SHOT_COLT1911);
                    break;
                case OptionWindowMgr.OPTION_STATE.SOUND_FX_OFF:
                    break;
            }
        });

        mGameMenu.gameObject.SetActive(false);
    }

    /// <summary>
    /// Asks for confirmation. Yes, outside test mode, runs GameOver so boss data is recorded,
    /// overrides the code to EXIT and leaves. Yes in test mode does nothing, and No closes the
    /// window.
    /// </summary>
    public void OnGameMenu_MainMenu()
    {
        GameObject go = (GameObject)Instantiate(Resources.Load("Prefabs/Window/YesNoWindow"), mCanvas.transform);
        go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y, 0);
        go.SetActive(true);
        go.GetComponent<YesNoWindowMgr>().set(YesNoWindowMgr.TYPE.TYPE1, LoadText(18), null,
            (YesNoWindowMgr script, YesNoWindowMgr.BUTTON button) =>
            {
                if (button == YesNoWindowMgr.BUTTON.BUTTON_YES)
                {
                    if (mTestMode == false)
                    {
                        GameOver();
                        GameResultData.mResultCode = GameResultData.RESULTCODE.EXIT;
                        Exit();
                    }
                }
                else
                {
                    script.destoryWindow();
                }
            });
    }

    /// <summary>
    /// Rolls a value for the asset type and shows a card at canvas position (x, y). Types not
    /// listed here, such as SHIELD, get 0.
    /// </summary>
    public void AddPresentCard(int assetDefineType, float x, float y)
    {
        int value = 0;

        // stageValue = area × 20 + stage + 1; area 1, stage 4 gives 25.
        int stageValue = GameStartData.mAreaIndex * 20 + GameStartData.mStageIndex + 1;

        switch (assetDefineType)
        {
            case (int)AssetDefineNSharedDefine.ASSET.COIN:
                // Coin tiers: 3% give 1000, 7% give 700, 20% give 500, 30% give 300 and 40% give
                // 100.
                int size = UnityEngine.Random.Range(0, 100);
                if (size < 3)
                    value = 1000;
                else if (size < 10)
                    value = 700;
                else if (size < 30)
                    value = 500;
                else if (size < 60)
                    value = 300;
                else
                    value = 100;

                value += (stageValue * 2);

                // Jitter of up to ±20%, with the int upper bound excluded. A roll of 45 at area 0,
                // stage 0 gives 300 + 2 = 302, then Range(-60, 60), so 242 to 361.
                value += UnityEngine.Random.Range((int)((float)value * -RANK_CUTLINE_C), (int)((float)value * RANK_CUTLINE_C));
                break;
            case (int)AssetDefineNSharedDefine.ASSET.DIAMOND:
                // 5 to 14 diamonds, since the int upper bound is excluded.
                value = Random.Range(5, 15);
                break;
            case (int)AssetDefineNSharedDefine.ASSET.GRENADE:
                value = 1;
                break;
            case (int)AssetDefineNSharedDefine.ASSET.BULLET_TIME:
                value = 1;
                break;
            case (int)AssetDefineNSharedDefine.ASSET.CARD_TICKET:
                value = 1;
                break;
            case (int)AssetDefineNSharedDefine.ASSET.CARD_PREMIUM_TICKET:
                value = 1;
                break;
            case (int)AssetDefineNSharedDefine.ASSET.ALL_BULLET:
                // An ammo card gives 10, 25 or 50 with equal chance and is labelled as a
                // percentage.
                switch (Random.Range(0, 3))
                {
                    case 0:
                        value = 10;
                        break;
                    case 1:
                        value = 25;
                        break;
                    default:
                        value = 50;
                        break;
                }
                break;
        }

        AddPresentCard(assetDefineType, x, y, value, 1);
    }

    /// <summary>
    /// Applies the reward immediately, before the card animation plays, then spawns the card under
    /// the canvas. Ammo cards read "+N%" and all others "xN".
    /// </summary>
    public void AddPresentCard(int assetDefineType, float x, float y, int value, float scale)
    {
        AddReward(assetDefineType, value);

        GameObject card = Instantiate(Resources.Load("Prefabs/Card/PresentCard"), mCanvas.transform) as GameObject;
        card.SetActive(true);

        if (assetDefineType == (int)AssetDefineNSharedDefine.ASSET.ALL_BULLET)
        {
            card.GetComponent<PresentCardMgr>().UpdateContent(assetDefineType, "+" + value + "%");
        }
        else
        {
            card.GetComponent<PresentCardMgr>().UpdateContent(assetDefineType, "x" + value);
        }
        // The card is positioned in the canvas's local space, so x = 0 is the canvas centre.
        card.transform.localPosition = new Vector3(x, y, 0);
        card.transform.localScale = new Vector3(PRESENT_CARD_SCALE * scale, PRESENT_CARD_SCALE * scale, PRESENT_CARD_SCALE * scale);
        card.GetComponent<Animator>().SetTrigger("Show");

        SpriteMgr.RemovePresentCardSprietes();
    }

    /// <summary>
    /// Credits the reward to global data and the player. Grenade, bullet-time and shield rewards
    /// also raise the stored item values under keys 4, 5 and 7.
    /// </summary>
    public void AddReward(int assetDefineType, int value)
    {
        Player player = mPlayerScript;
        switch (assetDefineType)
        {
            case (int)AssetDefineNSharedDefine.ASSET.COIN:
                // The coin card bonus is a percentage truncated to int: 350 with 10% gives 385.
                // The card label still shows the pre-bonus value.
                if (GameStartData.mCard != null)
                    value += (int)((float)value * GameStartData.mCard.get(GameStartDataCard.CARD.COIN) / 100.0f);
                GlobalData.calCoinCount(value);
                break;
            case (int)AssetDefineNSharedDefine.ASSET.DIAMOND:
                GlobalData.calDiamondCount(value);
                break;
            case (int)AssetDefineNSharedDefine.ASSET.GRENADE:
                player.AddBomb(value);
                UpdateGrenadeCount();

                GlobalData.getItemData().calItemValue(4, value);
                break;
            case (int)AssetDefineNSharedDefine.ASSET.BULLET_TIME:
                player.AddBulletTime(value);
                UpdateBulletTimeCount();

                GlobalData.getItemData().calItemValue(5, value);
                break;
            case (int)AssetDefineNSharedDefine.ASSET.CARD_TICKET:
                GlobalData.addCardTicketCount(value);
                break;
            case (int)AssetDefineNSharedDefine.ASSET.CARD_PREMIUM_TICKET:
                GlobalData.addCardPremiumTicketCount(value);
                break;
            case (int)AssetDefineNSharedDefine.ASSET.SHIELD:
                player.AddShield(value);

                GlobalData.getItemData().calItemValue(7, value);
                break;
            case (int)AssetDefineNSharedDefine.ASSET.ALL_BULLET:
                player.AddBullet_AllWeapon(value);
                break;
        }
    }

    /// <summary>
    /// Releases the wave spawning held in FixedUpdate and plays the same scan sweep and wave banner
    /// as a normal wave start.
    /// </summary>
    public void OnTutorialEnd()
    {
        mTutorialEnd = true;

        SetScanLine(-5, new Color(1.0f, 0.7f, 0.7f));
        mWaveMessage.Show(mStageWaves.GetWaveIdx() + 1);
        SoundManager.GetInstance().Play(SoundManager.SOUND.WAVE_START, 1.5f);
    }

    /// <summary>
    /// Re-rolls floor barrels for a round or wave. Copies spawned earlier under this object are
    /// destroyed, then every barrel template in the stage is hidden and each has a 15% chance of
    /// being copied onto the floor.
    /// </summary>
    public void RandomBarrels()
    {
        //바닥에 있는 배럴을 끈다.
        Prop[] barrels = gameObject.GetComponentsInChildren<Prop>(true);
        if (barrels != null)
        {
            for (int i = 0; i < barrels.Length; i++)
            {
                // Instantiate appends "(Clone)" to names, which is how earlier copies are told
                // apart from the stage templates.
                if (barrels[i].name.Equals("Barrel(Clone)"))
                    Destroy(barrels[i].gameObject);
            }
        }

        //상자에 숨어있는 배럴을 확률적으로 바닥에
        barrels = mStage.GetComponentsInChildren<Prop>(true);
        if(barrels != null)
        {
            for (int i = 0; i < barrels.Length; i++)
            {
                // The stage search includes inactive objects, so templates hidden on earlier calls
                // are rolled again each time.
                if(barrels[i].name.Equals("Barrel"))
                {
                    barrels[i].gameObject.SetActive(false);
                    if (Tools.Rand.CheckPercent(15))
                    {
                        // Copies go under this object so the prop list and the clean-up above find
                        // them. They are shifted by the stage centre's x and given a random yaw.
                        GameObject barrel = Instantiate(barrels[i].gameObject, transform);
                        barrel.SetActive(true);
                        barrel.transform.position = barrel.transform.position + new Vector3(GetStageCenter().x, 0, 0);
                        barrel.transform.rotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
                        barrel.GetComponent<Prop>().Init(1.0f, 500.0f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Spawns a burst of sparks, capped so the total stays near 150. With 100 sparks alive and 70
    /// requested, the cap is 50 and the 56 to 84 rolled sparks are cut to 50.
    /// </summary>
    public void AddSpark(float x, float y, float z, float scale, float force, int count, Spark.TYPE sparkType)
    {
        int frameMax = 150;
        Spark[] sparkList = GetComponentsInChildren<Spark>();
        if (sparkList != null)
            frameMax -= sparkList.Length;

        PrefabManager pm = PrefabManager.GetInstance();
        // The requested count varies by ±20%.
        int realCount = (int)(Random.Range(0.8f, 1.2f) * count);
        if (realCount > frameMax)
            realCount = frameMax;

        Color color = new Color(1.0f, 0.5f, 0);

        // The spark type sets the colour: orange by default, red for critical, cyan for barrier
        // and olive for invalid.
        switch (sparkType)
        {
            case Spark.TYPE.CRITICAL: scale *= 1.5f; force *= 1.2f; count = (int)(count * 1.5f); color = new Color(1.0f, 0, 0); break;
            case Spark.TYPE.BARRIER: color = new Color(0, 1.0f, 1.0f); break;
            case Spark.TYPE.INVALID: color = new Color(0.7f, 0.7f, 0.3f); break;
        }

        for (int i = 0; i < realCount; i++)
        {
            float x1 = Random.Range(-1.0f, 1.0f) * force;
            float y1 = Random.Range(1.6f, 0.1f) * force;
            float z1 = Random.Range(-0.8f, 0.8f);

            Vector3 dir = new Vector3(x1, y1, z1);

            GameObject spark = AddGameObject(Instantiate(pm.GetEffectPrefab(PrefabManager.EFFECT.SPARK), new Vector3(x, y, z), default(Quaternion)));
            // Each spark gets a random upward, sideways push scaled by force and 0.023.
            spark.GetComponent<Rigidbody>().AddForce(dir * 0.023f);

            spark.GetComponent<Spark>().SetScale(scale * Random.Range(0.3f, 0.4f));

            spark.GetComponent<SpriteRenderer>().color = color;

        }
    }

    /// <summary>
    /// Called every FixedUpdate tick during bullet time. It spawns one streak 50 to 99 units ahead,
    /// within ±10 of the stage centre, pushes it toward the player and destroys it after one
    /// second.
    /// </summary>
    public void AddBulletTimeTailEffect()
    {
        if (mPause)
            return;
        {
            float x = UnityEngine.Random.Range(-10, 10) + GetStageCenter().x;
            float y = UnityEngine.Random.Range(0, 10);
            float z = UnityEngine.Random.Range(50, 100);
            GameObject tailObj = AddGameObject(Instantiate(PrefabManager.GetInstance().GetEffectPrefab(PrefabManager.EFFECT.TAIL), new Vector3(x, y, z), default(Quaternion)));
            tailObj.GetComponent<Rigidbody>().AddForce(0.0f, 0.0f, -300.0f, ForceMode.Impulse);
            Destroy(tailObj, 1.0f);
        }
    }

    /// <summary>
    /// Area damage in the x–z plane. Effects, sound and camera shake play only for a real weapon,
    /// but damage is applied even with WEAPON.NONE. Living, non-invincible enemies are hit and
    /// knocked back, barrels react only to RPG_7, boxes to anything, and the player only to BOOMER
    /// blasts.
    /// </summary>
    public void Explosion(float x, float y, float z, float damage, float distance, PrefabManager.WEAPON weaponIdx)
    {
        if (weaponIdx != PrefabManager.WEAPON.NONE)
        {
            AddGameObject(Instantiate(PrefabManager.GetInstance().GetEffectPrefab(PrefabManager.EFFECT.EXPLOSION_AREA), new Vector3(x, y, z), default(Quaternion))).GetComponent<ExplosionArea>().SetLightRange(distance * 2);
            if (weaponIdx == PrefabManager.WEAPON.GRENADE || weaponIdx == PrefabManager.WEAPON.BARREL)
            {
                Destroy(AddGameObject(Instantiate(PrefabManager.GetInstance().GetEffectPrefab(PrefabManager.EFFECT.EXPLOSION_GRENADE), new Vector3(x, y, z), default(Quaternion))), 2.0f);
            }
            else
            {
                Destroy(AddGameObject(Instantiate(PrefabManager.GetInstance().GetEffectPrefab(PrefabManager.EFFECT.EXPLOSION_ROCKET), new Vector3(x, y, z), default(Quaternion))), 2.0f);
            }

            SoundManager.GetInstance().Play(SoundManager.SOUND.BOMB);

            mPlayerScript.SetShake(distance);
        }

        if (mEnemyList != null)
        {
            for (int i = 0; i < mEnemyList.Length; i++)
            {
                Enemy enemy = mEnemyList[i];
                // Distance is measured on x and z only, so height does not matter.
                if (enemy.GetHp() > 0.0f && Tools.Angle.GetDistance(x, z, enemy.gameObject.transform.position.x, enemy.gameObject.transform.position.z) <= distance)
                {
                    if (!enemy.IsInvincible())
                    {
                        enemy.Damage(new AttackInfo(damage, mPlayerScript, enemy, weaponIdx, Enemy.COLLISION_PART.ETC, false));

                        // Negative damage and the MAX_DAMAGE value show no floating number.
                        if (damage >= 0 && damage != MAX_DAMAGE)
                        {
                            Vector3 pos = mMainCamera.GetComponent<Camera>().WorldToScreenPoint(enemy.GetHead().position);
                            // The number sits 35 reference pixels, scaled to the screen, above the
                            // enemy's head. AddUI scales it first, then it is moved under the main
                            // UI.
                            pos.y += 35 * GetScreenRatio();
                            GameObject hp = AddUI(Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.ENEMY_DAMAGE), pos, default(Quaternion)));
                            hp.transform.SetParent(mMainUI.transform);
                            hp.GetComponentInChildren<Text>().text = "" + (int)damage;
                            hp.transform.localScale = hp.transform.localScale * 0.8f;
                        }

                        float power = 10;
                        if (power > 0 && enemy.GetEnemyIdx() != PrefabManager.ENEMY.ZOMBIE_TANK)
                        {
                            // Knockback points away from the blast centre with a fixed magnitude
                            // of 10, scaled by the enemy's animation speed, plus an upward 3.
                            // Tanks are never pushed.
                            float angle = Tools.Angle.GetAngle360(x, z, enemy.gameObject.transform.position.x, enemy.gameObject.transform.position.z);
                            float forceX = Tools.Angle.GetArcX(angle, power) * enemy.GetAnimationSpeed();
                            float forceZ = Tools.Angle.GetArcY(angle, power) * enemy.GetAnimationSpeed();
                            enemy.GetRigidBody().AddForce(forceX, 3.0f, forceZ, ForceMode.VelocityChange);
                        }
                    }
                }
            }
        }

        if (mPropList != null)
        {
            for (int i = 0; i < mPropList.Length; i++)
            {
                Prop prop = mPropList[i];
                if (prop.GetHp() > 0.0f && Tools.Angle.GetDistance(x, z, prop.gameObject.transform.position.x, prop.gameObject.transform.position.z) <= distance)
                {
                    switch (prop.GetPropIdx())
                    {
                        case PrefabManager.PROP.BARREL:
                            {
                                // Barrels only take damage from RPG_7 blasts, so grenade and
                                // barrel explosions do not set off other barrels here.
                                if (weaponIdx == PrefabManager.WEAPON.RPG_7)
                                {
                                    prop.Damage(new AttackInfo(damage, mPlayerScript, null, weaponIdx, Enemy.COLLISION_PART.ETC, false));
                                }
                            }
                            break;
                        case PrefabManager.PROP.BOX:
                            {
                                prop.Damage(new AttackInfo(damage, mPlayerScript, null, weaponIdx, Enemy.COLLISION_PART.ETC, false));
                                if (damage >= 0)
                                {
                                    Vector3 pos = mMainCamera.GetComponent<Camera>().WorldToScreenPoint(prop.transform.position);
                                    pos.y += 35 * GetScreenRatio();
                                    GameObject hp = AddUI(Instantiate(PrefabManager.GetInstance().GetUIPrefab(PrefabManager.UI.ENEMY_DAMAGE), pos, default(Quaternion)));
                                    hp.transform.SetParent(mMainUI.transform);
                                    hp.GetComponentInChildren<Text>().text = "" + (int)damage;
                                    hp.transform.localScale = hp.transform.localScale * 0.8f;
                                }
                            }
                            break;
                    }
                }
            }
        }

        // Only BOOMER explosions can hurt the player, with the same radius test.
        if (weaponIdx == PrefabManager.WEAPON.BOOMER)
        {
            Player player = mPlayerScript;
            if (Tools.Angle.GetDistance(x, z, player.gameObject.transform.position.x, player.gameObject.transform.position.z) <= distance)
            {
                player.Damage(damage, true);
            }
        }
    }


    public Aim GetAim()
    {
        return mAim;
    }

    public WeaponInfo GetWeaponInfo()
    {
        return mWeaponInfo;
    }

    public PlayerInfo GetPlayerInfo()
    {
        return mPlayerInfo;
    }

    public WaveInfo GetWaveInfo()
    {
        return mWaveInfo;
    }

    public EnemyCountInfo GetEnemyCountInfo()
    {
        return mEnemyCountInfo;
    }

    public GrenadeButton GetGrenadeButton()
    {
        return mGrenadeButton;
    }

    public BulletTimeButton GetBulletTimeButton()
    {
        return mBulletTimeButton;
    }

    public ReloadButton GetReloadButton()
    {
        return mReloadButton;
    }

    public ChangeButton GetChangeButton()
    {
        return mChangeButton;
    }

    public MainUI GetMainUI()
    {
        return mMainUI;
    }

    public Image GetGroggyEffect()
    {
        return mGroggyEffect;
    }

    public GameObject GetShieldEffect()
    {
        return mShieldEffect;
    }

    public HeadshotMessage GetHeadshotMessage()
    {
        return mHeadshotMessage;
    }

    public GameObject GetCanvas()
    {
        return mCanvas;
    }

    /// <summary>
    /// Position of the stage root object; it is only valid after FixedUpdate has found the stage.
    /// </summary>
    public Vector3 GetStageCenter()
    {
        return mStage.transform.position;
    }

    public StageWaves GetStageWaves()
    {
        return mStageWaves;
    }

    /// <summary>
    /// Score is the enemy's score value scaled by the share of its max HP this hit dealt, then
    /// raised by the card and attacker bonus percentages. Returns the new running total.
    /// </summary>
    public float AddScore(AttackInfo attackInfo)
    {
        // Example: an enemy worth 100 with 500 HP hit for 250 gives 50.
        float killScore = attackInfo.mEnemy.mStat_Score * (attackInfo.mFinalPower / attackInfo.mEnemy.mStat_Hp);
        float upScore = 0;
        GameStartDataCard card = GameStartData.mCard;
        if (card != null)
        {
            upScore += card.get(GameStartDataCard.CARD.POINT);
            if (IsDebugMode() && card.get(GameStartDataCard.CARD.POINT) != 0)
                Debug.Log("점수 증가(좀비) : " + card.get(GameStartDataCard.CARD.POINT) + "%");
            if (attackInfo.mEnemy.IsGiant())
            {
                upScore += card.get(GameStartDataCard.CARD.TANK_POINT);
                if (IsDebugMode() && card.get(GameStartDataCard.CARD.TANK_POINT) != 0)
                    Debug.Log("점수 증가(거대좀비) : " + card.get(GameStartDataCard.CARD.TANK_POINT) + "%");
            }
            if (attackInfo.mCollisionPart == Enemy.COLLISION_PART.HEAD)
            {
                upScore += card.get(GameStartDataCard.CARD.HEADSHOT_POINT);
                if (IsDebugMode() && card.get(GameStartDataCard.CARD.HEADSHOT_POINT) != 0)
                    Debug.Log("점수 증가(헤드샷) : " + card.get(GameStartDataCard.CARD.HEADSHOT_POINT) + "%");
            }
            if (upScore != 0 && IsDebugMode())
                Debug.Log("점수 증가 총합 : " + upScore + "% : " + killScore + "." + (killScore * (1 + (upScore / 100.0f))));
        }
        upScore += attackInfo.mAttacker.mStat_ScoreUp;

        // With 10% from the point card, 5% from the headshot card and a ScoreUp of 10, the bonus
        // is 25%, so 50 becomes 62.5.
        killScore = killScore * (100 + upScore) / 100.0f;

        GameResultData.mScore += killScore;

        UpdateScore();

        return GameResultData.mScore;
    }

    /// <summary>
    /// Spawns an enemy under this object facing the player's side and initialises it at the given
    /// level.
    /// </summary>
    public Enemy AddEnemy(PrefabManager.ENEMY enemyIdx, float x, float y, float z, int level)
    {
        // In the first tutorial stage's second wave with one grenade held, every spawn becomes an
        // acid zombie with its HP scaled by 100. This crowds the field for the guided grenade,
        // which Grenade makes lethal.
        if (GameStartData.mTutorial && GameStartData.mStageIndex == 0 && (mStageWaves.GetWaveIdx() == 1) && mPlayerScript.mStat_Grenade == 1)
            enemyIdx = PrefabManager.ENEMY.ZOMBIE_ACIDER;

        GameObject enemyObj = PrefabManager.GetInstance().GetEnemyPrefab(enemyIdx);
        Enemy enemy = AddGameObject(Instantiate(enemyObj, new Vector3(x, y, z), new Quaternion(0, 180, 0, 0))).GetComponent<Enemy>();
        enemy.Init(level);

        if (GameStartData.mTutorial && GameStartData.mStageIndex == 0 && (mStageWaves.GetWaveIdx() == 1) && mPlayerScript.mStat_Grenade == 1)
            enemy.SetHPScale(100f);

        return enemy;
    }

    /// <summary>
    /// Called at the end of a wave and again from SUPPLY once its cards are gone. From PLAY it may
    /// drop cards and return in SUPPLY without advancing. From SUPPLY it switches to PLAY and falls
    /// through to the advance below. After the last wave it clears the game instead.
    /// </summary>
    public void NextWave()
    {
        if (mStageWaves.IsLastWave() == false)
        {
            if (mGameState == GAMESTATE.PLAY)
            {
                // The first tutorial stage always hands out a grenade after wave one when none is
                // held.
                if (GameStartData.mTutorial && GameStartData.mStageIndex == 0 && mStageWaves.GetWaveIdx() == 0 && mPlayerScript.mStat_Grenade == 0)
                {
                    AddPresentCard((int)AssetDefineNSharedDefine.ASSET.GRENADE, 0, 0);
                    SoundManager.GetInstance().Play(SoundManager.SOUND.ITEM_GET);
                    SetGameState(GAMESTATE.SUPPLY);
                    return;
                }
                else
                {
                    // One random card drops 30% of the time, or always in test mode. The
                    // bullet-drop card bonus can add an ammo card, which always takes the last
                    // slot.
                    int maxPresent = 0;
                    bool ammo = false;
                    if (Rand.CheckPercent(30))
                        maxPresent++;
                    if (mTestMode)
                        maxPresent = 1;

                    GameStartDataCard card = GameStartData.mCard;
                    if (card != null)
                    {
                        int bulletDrop = (int)card.get(GameStartDataCard.CARD.BULLET_DROP);
                        if (IsDebugMode() && card.get(GameStartDataCard.CARD.BULLET_DROP) != 0)
                            Debug.Log("탄약 보급 확률 : " + card.get(GameStartDataCard.CARD.BULLET_DROP) + "%");
                        if (Rand.CheckPercent(bulletDrop))
                        {
                            ammo = true;
                            maxPresent++;
                        }
                    }

                    if (maxPresent > 0)
                    {
                        // Cards are spaced 350 apart and centred with integer maths: two cards
                        // give x = -175 and 175, and one card gives 0.
                        float x = (maxPresent - 1) * -350 / 2;
                        for (int i = 0; i < maxPresent; i++)
                        {
                            int type;
                            if (ammo && i == maxPresent - 1)
                            {
                                type = (int)AssetDefineNSharedDefine.ASSET.ALL_BULLET;
                            }
                            else
                            {
                                // Card types: 3% diamond, 5% card ticket, 10% grenade, 10% bullet
                                // time and 72% coin.
                                int value = UnityEngine.Random.Range(0, 0 + 100);
                                if (value < 3)
                                    type = (int)AssetDefineNSharedDefine.ASSET.DIAMOND;
                                else if (value < 8)
                                    type = (int)AssetDefineNSharedDefine.ASSET.CARD_TICKET;
                                else if (value < 18)
                                    type = (int)AssetDefineNSharedDefine.ASSET.GRENADE;
                                else if (value < 28)
                                    type = (int)AssetDefineNSharedDefine.ASSET.BULLET_TIME;
                                else
                                    type = (int)AssetDefineNSharedDefine.ASSET.COIN;
                            }

                            AddPresentCard(type, x + i * 350, 0);
                        }
                        SoundManager.GetInstance().Play(SoundManager.SOUND.ITEM_GET);
                        SetGameState(GAMESTATE.SUPPLY);
                        return;
                    }
                }
            }
            else if (mGameState == GAMESTATE.SUPPLY)
            {
                SetGameState(GAMESTATE.PLAY);
            }

            // The advance itself: re-roll barrels, move StageWaves on, reset the counters, record
            // the 1-based wave, and run the scan sweep and banner.
            RandomBarrels();

            mStageWaves.NextWave();
            mEnemyCountInfo.InitEnemyCount(mStageWaves.GetKillEnemyCount(), mStageWaves.GetCurrentTotalEnemyCount());
            UpdateWaveInfo();

            GameResultData.mWave = mStageWaves.GetWaveIdx() + 1;

            SetScanLine(-5, new Color(1.0f, 0.7f, 0.7f));
            mWaveMessage.Show(mStageWaves.GetWaveIdx() + 1);
            SoundManager.GetInstance().Play(SoundManager.SOUND.WAVE_START, 1.5f);
        }
        else
        {
            GameClear();
        }
    }

    /// <summary>
    /// Must run after StageWaves exists, since the divisor comes from its total enemy count.
    /// </summary>
    public void InitRankScore()
    {
        mRankScore = 0.0f;
        mRankTotalEnemyCount = mStageWaves.GetTotalEnemyCount();

        UpdateRank();
    }

    /// <summary>
    /// Each call adds 4 / total. With 80 enemies that is 0.05 a kill, so 40 kills reach 2.0 and
    /// rank S. A total of 0 makes the step infinite, which the cap turns into 4.
    /// </summary>
    public float AddRankScore()
    {
        float addRankScore = RANK_CUTLINE_TOP / mRankTotalEnemyCount;
        mRankScore += addRankScore;
        if (mRankScore > RANK_CUTLINE_TOP)
        {
            mRankScore = RANK_CUTLINE_TOP;
        }

        UpdateRank();

        return mRankScore;
    }

    /// <summary>
    /// Drops 30% of the current score: 2.0 falls to 1.4 and stays A, while 1.0 falls to 0.7, which
    /// is B.
    /// </summary>
    public float MinusRankScore()
    {
        mRankScore -= mRankScore * 0.3f;
        if (mRankScore < 0)
            mRankScore = 0;

        UpdateRank();

        return mRankScore;
    }

    public float GetRankScore()
    {
        return mRankScore;
    }

    public GameResultData.RANK GetRank()
    {
        return GetRank(GetRankScore());
    }

    /// <summary>
    /// Lower bounds are inclusive: exactly 0.5 is B and exactly 2.0 is S.
    /// </summary>
    public GameResultData.RANK GetRank(float rankScore)
    {
        if (rankScore < RANK_CUTLINE_C)
            return GameResultData.RANK.RANK_D;
        else if (rankScore < RANK_CUTLINE_B)
            return GameResultData.RANK.RANK_C;
        else if (rankScore < RANK_CUTLINE_A)
            return GameResultData.RANK.RANK_B;
        else if (rankScore < RANK_CUTLINE_S)
            return GameResultData.RANK.RANK_A;
        else
            return GameResultData.RANK.RANK_S;
    }

    /// <summary>
    /// Returns line idx of the game text file for the current language, falling back to English for
    /// unlisted languages. An index past the end returns null, and "&lt;br&gt;" becomes a newline.
    /// </summary>
    public static string LoadText(int idx)
    {
        string strLan;
        switch (GlobalData.getOptionData().getLanguage())
        {
            case ApplicationData.LANGUAGE.KO:
                strLan = "KR";
                break;
            case ApplicationData.LANGUAGE.EN:
                strLan = "EN";
                break;
            case ApplicationData.LANGUAGE.JA:
                strLan = "JA";
                break;
            case ApplicationData.LANGUAGE.CN_HANT:
                strLan = "CN_HANT";
                break;
            case ApplicationData.LANGUAGE.ES:
                strLan = "ES";
                break;
            case ApplicationData.LANGUAGE.PT_BR:
                strLan = "PT_BR";
                break;
            case ApplicationData.LANGUAGE.ID:
                strLan = "ID";
                break;
            case ApplicationData.LANGUAGE.ZH_HANS:
                strLan = "ZH_HANS";
                break;
            case ApplicationData.LANGUAGE.IT:
                strLan = "IT";
                break;
            case ApplicationData.LANGUAGE.FR:
                strLan = "FR";
                break;
            case ApplicationData.LANGUAGE.DE:
                strLan = "DE";
                break;
            case ApplicationData.LANGUAGE.TH:
                strLan = "TH";
                break;
            case ApplicationData.LANGUAGE.TR:
                strLan = "TR";
                break;
            case ApplicationData.LANGUAGE.VI:
                strLan = "VI";
                break;
            case ApplicationData.LANGUAGE.HI:
                strLan = "HI";
                break;
            case ApplicationData.LANGUAGE.RU:
                strLan = "RU";
                break;
            default:
                strLan = "EN";
                break;
        }
        // The resource path is built from the language code used both as folder and as file
        // suffix.
        TextAsset ta = Resources.Load("Text/" + strLan + "/" + "Game_" + strLan) as TextAsset;

        string[] textGroup = Tools.String.GetStringLines(ta.text);
        if (textGroup == null)
            return null;

        if (idx >= textGroup.Length)
            return null;


        return textGroup[idx].Replace("<br>", "\n");
    }

    /// <summary>
    /// Resetting the frame counter here is what the frame-60, frame-200 and card-hide timings in
    /// FixedUpdate count from.
    /// </summary>
    public void SetGameState(GAMESTATE gameState)
    {
        mGameState = gameState;
        mGameStateFrame = 0;
    }

    public GAMESTATE GetGameState()
    {
        return mGameState;
    }

    public int GetGameStateFrame()
    {
        return mGameStateFrame;
    }

    /// <summary>
    /// The line has to be stored before RefreshShader, which picks shaders by comparing it with
    /// SCAN_LINE_Z_MAX.
    /// </summary>
    public void SetScanLine(float lineZ, Color darkness)
    {
        mScanLineZ = lineZ;
        mScanDarkness = darkness;

        RefreshShader();
    }

    /// <summary>
    /// 100 is past the sweep's end, so FixedUpdate stops moving it and RefreshShader restores the
    /// non-scan shaders.
    /// </summary>
    public void ResetScanLine()
    {
        SetScanLine(SCAN_LINE_Z_MAX * 2, Color.white);
    }

    /// <summary>
    /// Swaps the shader on every shared material: the scan shader during a sweep, the legacy
    /// diffuse during bullet time or blindness, and the mobile diffuse otherwise. Shader.Find only
    /// finds shaders included in the build.
    /// </summary>
    public void RefreshShader()
    {
        Material[] materialList = MaterialManager.GetInstance().mMaterialList;
        if(materialList != null)
        {
            foreach (Material m in materialList)
            {
                if (mScanLineZ < SCAN_LINE_Z_MAX)
                    m.shader = Shader.Find("Custom/Scan");
                else if (mPlayerScript.IsBulletTime() || mPlayerScript.GetBuffDebuff(BuffDebuff.BUFF_DEBUFF.DEBUFF_BLIND) != null)
                    m.shader = Shader.Find("Legacy Shaders/Diffuse");
                else
                    m.shader = Shader.Find("Mobile/Diffuse");
            }
        }
    }

    /// <summary>
    /// Asks each enemy in the last snapshot to refresh its own shader.
    /// </summary>
    public void RefreshEnemyShader()
    {
        if(mEnemyList != null)
        {
            for (int i = 0; i < mEnemyList.Length; i++)
            {
                mEnemyList[i].RefreshShader();
            }
        }
    }

    /// <summary>
    /// Stage games show wave n of the total; other modes pass 0 of 0.
    /// </summary>
    public void UpdateWaveInfo()
    {
        mWaveInfo.SetWave(mStageWaves.GetWaveIdx() + 1);
        if (GameStartData.mGameType == GameDefine.GAMETYPE.STAGE)
            mEnemyCountInfo.SetWaveProgress(mStageWaves.GetWaveIdx() + 1, mStageWaves.GetTotalWave());
        else
            mEnemyCountInfo.SetWaveProgress(0, 0);
    }

    public void UpdateScore()
    {
        mPlayerInfo.SetScore(GameResultData.mScore);
    }

    /// <summary>
    /// Maps the score to a rank and its progress inside that band, shown from 0.1 to 1.0. A score
    /// of 1.5 is rank A at (1.5 - 1) / (2 - 1) = 0.5, shown as 0.1 + 0.45 = 0.55. The rank is also
    /// written into GameResultData.
    /// </summary>
    public void UpdateRank()
    {
        float rankScore = GetRankScore();
        GameResultData.RANK rank = GetRank(rankScore);
        float value = 0.0f;
        switch (rank)
        {
            case GameResultData.RANK.RANK_A: value = (rankScore - RANK_CUTLINE_A) / (RANK_CUTLINE_S - RANK_CUTLINE_A); break;
            case GameResultData.RANK.RANK_B: value = (rankScore - RANK_CUTLINE_B) / (RANK_CUTLINE_A - RANK_CUTLINE_B); break;
            case GameResultData.RANK.RANK_C: value = (rankScore - RANK_CUTLINE_C) / (RANK_CUTLINE_B - RANK_CUTLINE_C); break;
            case GameResultData.RANK.RANK_D: value = (rankScore) / (RANK_CUTLINE_C); break;
            case GameResultData.RANK.RANK_S: value = (rankScore - RANK_CUTLINE_S) / (RANK_CUTLINE_TOP - RANK_CUTLINE_S); break;
        }
        if (value < 0)
            value = 0;
        else if (value > 1)
            value = 1;
        GameResultData.mRank = rank;

        mPlayerInfo.SetRank(rank, 0.1f + value * 0.9f);
    }

    public void UpdateGrenadeCount()
    {
        mGrenadeButton.SetGrenadeCount(mPlayerScript.mStat_Grenade);
    }

    public void UpdateBulletTimeCount()
    {
        mBulletTimeButton.SetBulletTimeCount(mPlayerScript.mStat_BulletTime);
    }

    public void UpdateShieldCount()
    {
        mShieldCount.SetShieldCount(mPlayerScript.mStat_Shield);
    }

    //MissionCheck
    public void MissionCheck_Kill(PrefabManager.ENEMY enemytype, PrefabManager.WEAPON weaponid)
    {
        MissionCheck(enemytype, true, weaponid, false, 0);
    }	
	
    public void MissionCheck_Headshot(int headshotcombo)
    {
        MissionCheck(PrefabManager.ENEMY.NONE, false, PrefabManager.WEAPON.NONE, true, headshotcombo);
    }

    /// <summary>
    /// GAME_STAGE_PLAY and RECORD_KILLCOUNT go up on every call, for kills and headshots alike.
    /// Headshots also raise HEAD_SHOT and SUCCESS_KILL_COUNT, and a combo is offered as a best
    /// record. Weapon-type kill missions count only kills with a gun: grenade, barrel and boomer
    /// kills are left out.
    /// </summary>
    public void MissionCheck(PrefabManager.ENEMY enemytype, bool enemydie, PrefabManager.WEAPON weaponid,
                bool headshot, int headshotcombo)
    {
        MissionSaveData mh = GlobalData.getMissionHandler();

        if (headshot)
        {
            MissionAddCount(mh, (int)(MissionHandler.ID.HEAD_SHOT));
            MissionAddCount(mh, (int)(MissionHandler.ID.SUCCESS_KILL_COUNT));
        }
        if (headshotcombo > 0)
            MissionAddCount(mh, (int)(MissionHandler.ID.TRY_HEADSHOT_COMBO), headshotcombo);

        MissionAddCount(mh, (int)(MissionHandler.ID.GAME_STAGE_PLAY));
        MissionAddCount(mh, (int)(MissionHandler.ID.RECORD_KILLCOUNT));

        // Headshot calls pass WEAPON.NONE with enemydie false, so none of the weapon-type counters
        // change for them.
        if ((weaponid != PrefabManager.WEAPON.GRENADE)
            && (weaponid != PrefabManager.WEAPON.BARREL)
                && (weaponid != PrefabManager.WEAPON.BOOMER))
        {
            if (enemydie && WeaponData.GetWeaponType(weaponid) == WeaponData.WEAPON_TYPE.PISTOL)
                MissionAddCount(mh, (int)(MissionHandler.ID.PISTOL_KILLCOUNT));
            if (enemydie && WeaponData.GetWeaponType(weaponid) == WeaponData.WEAPON_TYPE.ASSAULT_RIFLE)
                MissionAddCount(mh, (int)(MissionHandler.ID.RIFLE_KILLCOUNT));
            if (enemydie && WeaponData.GetWeaponType(weaponid) == WeaponData.WEAPON_TYPE.SUBMACHINE_GUN)
                MissionAddCount(mh, (int)(MissionHandler.ID.SMG_KILLCOUNT));
            if (enemydie && WeaponData.GetWeaponType(weaponid) == WeaponData.WEAPON_TYPE.SHOTGUN)
                MissionAddCount(mh, (int)(MissionHandler.ID.SHOTGUN_KILLCOUNT));
            if (enemydie && WeaponData.GetWeaponType(weaponid) == WeaponData.WEAPON_TYPE.BAZOOKA)
                MissionAddCount(mh, (int)(MissionHandler.ID.BAZOOKA_KILLCOUNT));
            if (enemydie && WeaponData.GetWeaponType(weaponid) == WeaponData.WEAPON_TYPE.MINIGUN)
                MissionAddCount(mh, (int)(MissionHandler.ID.MINIGUN_KILLCOUNT));
        }
    }


    /// <summary>
    /// Both overloads do nothing until TutorialHandler reports the tutorial ended.
    /// </summary>
    public void MissionAddCount(MissionSaveData mh, int missionid)
    {
        if (TutorialHandler.getInstance().isTutorialEnd() == false)
            return;
        MissionAddCount(mh, (int)missionid, 1);
    }

    /// <summary>
    /// The headshot-combo mission keeps the highest value seen, while every other mission adds the
    /// count to its record. Ids with no mission data are ignored.
    /// </summary>
    public void MissionAddCount(MissionSaveData mh, int missionid, int count)
    {
        if (TutorialHandler.getInstance().isTutorialEnd() == false)
            return;
        MissionDataUnit mdu = mh.getMissionDataByID((int)missionid);
        if (mdu != null)
        {
            if (missionid == (int)MissionHandler.ID.TRY_HEADSHOT_COMBO)
            {
                if (count > mdu.getRecordCount())
                {
                    mh.setRecordCount((int)missionid, count, false);
                }
            }
            else
                mh.addRecordCount((int)missionid, count, false);
        }
    }

    public void SendGamePacket_Progress()
    {
    }
}
