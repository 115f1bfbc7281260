/*
 * Runs the battle scene through two state machines that Update ticks each frame once gameState
 * exists. gameState (Pause, Play, RevengeOrVictory, Revenge, GameOver) is built just after Awake,
 * and playFSM (Init, Battle, Teki, Boss, GateKeeper, Victory, RevengeOrVictory, Revenge) is built
 * in Start. Battle picks a boss, gatekeeper or teki fight from bossKillCount. Soldier, toy and
 * skill hits go through UpdateHPValueAndGauge, which lowers tekiActualLife and, at zero, sends
 * gameState the event that moves playFSM to Victory or RevengeOrVictory; a boss timer running out
 * ends in GameOver. The class also settles boss results, reincarnation rewards, skill drops and
 * ads, and saves every ten seconds and on each hit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using TMPro;
using DG.Tweening;
using CleverCrow.Fluid.FSMs;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;
using UnityEngine.Events;
using Google.MiniJSON;
using UnityEngine.Networking;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using Quaternion = UnityEngine.Quaternion;
using Random = UnityEngine.Random;

namespace Mirror
{
    public partial class GameController : MonoBehaviour
    {
        /// <summary>
        /// These are inspector references that the class calls into for level setup, UI, items,
        /// skills, damage, battle banners, ads, bonuses, popups and the loading screen.
        /// </summary>
        [Header("Controller")]
        public LevelController _levelController;
        public UIController _uiController;
        public GameItemController _gameItemController;
        public TouchController _touchController;
        public SkillController _skillController;
        public DamageCalcController _damageCalcController;
        public UpgradeCostCalcController _upgradeCalcController;
        public BattleInformationController _battleInfoController;
        public RewardAdController rewardAdController;
        public InterstitialAdController interstitialAdController;
        public LoginBonusController _loginBonusController;
        public IdleBonusController _idleBonusController;
        public PopupController _popupController;
        public LoadingController _loadingController;
        [Header("Camera")]
        public CameraShakeController playCameraShake;
        [Header("Effect")]
        public GameObject reincarnationEffect;

        //転生ボーナス用変数
        private BigInteger candyAmountByReincarnation;//転生ボーナスにより加算されるキャンディ、一度のバトルで加算されるのは1回のみ。バトル終了時リセット。
        /// <summary>
        /// Both are filled from CurrentUser when the Battle state picks a boss fight, through
        /// SetReincarnationData. The candy figure is later multiplied by killCountGate_SkipCalc in
        /// EndBattleResultVictory.
        /// </summary>
        private int mpAmountByReincarnation;//転生ボーナスにより加算されるメモリ、同上

        //状態監視用FSM
        private IFsm playFSM;//面の状態を管理。BossGate→Play→Boss→Play→Gate…の順に移行。倒した数によって分岐。
        /// <summary>
        /// Stays null until the delayed call in Awake builds it, so Update skips both machines
        /// until then. IsGameStatePlay reads null as Play, while IsGameStatePause and
        /// IsGameStateGameOver would throw on it.
        /// </summary>
        public IFsm gameState;//game全体の状態を管理。

        //敵燃用変数
        private BigInteger tekiActualLife;
        public BigInteger TekiActualLife => tekiActualLife;
        private BigInteger tekiMaxLife;
        /// <summary>
        /// CurrentEnemyHP and CurrentEnemyLeftHP read and write the same fields as tekiMaxLife and
        /// tekiActualLife. The Battle gauge uses the maximum, and every hit lowers the remaining
        /// one.
        /// </summary>
        public BigInteger CurrentEnemyHP { get => tekiMaxLife; set => tekiMaxLife = value; }
        public BigInteger CurrentEnemyLeftHP { get => tekiActualLife; set => tekiActualLife = value; }
        /// <summary>
        /// Looked up from TextManager on every read and keyed by the current level, so it follows
        /// Progress as it changes.
        /// </summary>
        public BigInteger EnemyHP => TextManager.Instance.GetTekiHp(CurLevel);
        /// <summary>
        /// Progress is a BigInteger, and the explicit int cast throws an OverflowException if it
        /// ever leaves the int range. Every stage lookup in the class goes through this value.
        /// </summary>
        public int CurLevel => (int)CurrentUser.Progress;

        [HideInInspector] public int tekiNumber;
       

        //boss用変数
        private float timerBoss;
        private float timerBossMax;
        /// <summary>
        /// Zero until the first boss win pays out. EndBattleResultVictory reads IsZero as its
        /// first-boss flag before it overwrites this field with the new bonus.
        /// </summary>
        private BigInteger bossKillBonus;

        /// <summary>
        /// Raised only through SetDamageEnable. IsDamageEnable also requires that the UI is not in
        /// continuous-damage mode.
        /// </summary>
        private bool damageEnable;//ダメージ発生が有効かどうか

        private bool isSkillDropBattle;//スキルドロップ中かどうか
        private bool isGateKeeperBattle;//門番バトル中かどうか

        /// <summary>
        /// While true, UpdateBossTimer returns at once, so the boss timer stands still. The
        /// property below can only set the flag, not read it.
        /// </summary>
        private bool isUsingTimeStop;//時を止まるスキルを使用したかどうか
        public bool IsUisingTimeStop
        {
            set => isUsingTimeStop = value;
        }

        /// <summary>
        /// dropSkillPosition is stored by ActivateDropSkillButton, and OnChangeSkill uses it as the
        /// place the skill button flies back to.
        /// </summary>
        private Transform dropSkillIdleEffect;
        private Vector2 dropSkillPosition;

        //リロード系の挙動設定
        private bool onReincarnation;

        //オートディスク保存用の変数
        private float autoSaveTimer;

        //連続攻撃による差分のみにアニメを適用させるための変数
        private bool continuousNormalStart;
        /// <summary>
        /// The Dmg fields hold the damage of one tick of each repeating skill. The Points fields
        /// hold the name of the last number prefab, which each tick advances in a fixed cycle.
        /// </summary>
        private BigInteger continuousNormalDmg;
        private string continuousNormalPoints;
        private bool continuousCriticalStart;
        private BigInteger continuousCriticalDmg;
        private string continuousCriticalPoints;

        //レベル設定
        [Header("Level")]
        public int NormalLevel;
        public LevelData BossLevelData;
        public LevelData EliteLevelData;
        public int BossTekiRange;
        public bool Perception2;
        public int HideTutorial;
        public float EnemyMoveTime;
        public float currentTargetPosition;
        public float NormalSpawnRate;
        public float BossSpawnRate;
        public float HitTime;
        public float CriticalSoldierRate;
        public HeroBehaviour HeroContoller;
        public SupportData[] SupportData;
        public List<SupportAttack> mySupportList;
        public Transform supportParent;
        public Transform coinParticle;
        public GameOverUIController gameOverUIController;
        public UnityAdsController UnityAdsController;
        /// <summary>
        /// Set by StartGameAfterFadeIn; until then the boss timer does not run.
        /// </summary>
        [NonSerialized] public bool startGame;
        [NonSerialized] public bool isBossAppeared;
        [NonSerialized] public TekiBehavior targetTeki;
        /// <summary>
        /// The soldiers that CRC_UpdateTekiAI makes swing every HitTime seconds.
        /// </summary>
        [NonSerialized] public List<EnemyBehavior> listEnemyBehavs = new List<EnemyBehavior>();
        [NonSerialized] public List<Coroutine> listCoroutine = new List<Coroutine>();
        [NonSerialized] public Coroutine UpdateTekiAI;
        [NonSerialized] public Coroutine toysAttackCoroutine;

        //宝箱
        [Header("TreasureBox")]
        public float TreasureBox_Time;
        public float TreasureBoxMoveTime;
        public BigInteger TreasureBoxRewardRibbon;
        public Sprite[] CoinImageSprites;
        public Sprite[] CandyImageSprites;
        public Sprite RibbonImageSprite;
        public float[] RibbonConditionTarget;
        public float DropItemRate;
        public bool BossForCoin;
        public bool BossForCandy;
        public long AdsRemovalEndTimeStampInOneDay;
        [NonSerialized] public int adsReward = 1;//広告を見たボーナスの倍率
        [NonSerialized] public bool isTreasureBoxLive;

        /// <summary>
        /// The save is loaded and missions and skills are prepared before anything else runs.
        /// gameState is built in a DOTween delayed call 0.01 s later and starts in Pause, whose
        /// entry stops scaled time until the menu button sends BackToPlay.
        /// </summary>
        private void Awake()
        {
            SaveController.Instance.LoadGame();
            UserData.Instance.InitMissions();
            UserData.Instance.InitSkills();
            Action<CleverCrow.Fluid.FSMs.StateBuilder> initState = init => init
            .Enter(action =>
            {

            });

            Action<CleverCrow.Fluid.FSMs.StateBuilder> revengeState = revenge => revenge
            .Enter(action =>
            {
                Debug.Log("start revenge");
         
            });

            Action<CleverCrow.Fluid.FSMs.StateBuilder> pauseState = pause => pause
            .Enter(action =>
            {
                Debug.Log("Status → Pause");
                // With timeScale at 0, Time.deltaTime is 0, so the auto-save counter and the boss
                // timer stop. WaitForSeconds waits also hold, such as the two seconds before the
                // next battle. All of them resume when Exit restores 1.
                Time.timeScale = 0.0f;
                _uiController.ChangeState(EnumDict.GameState.Pause);
                _uiController.menuCommand = EnumDict.MenuCommand.OPEN_MENU;
                

            }).Update(action =>
            {
                // Only the Pause state polls the menu button. A press sends BackToPlay, and
                // leaving Pause restores normal time.
                CheckMenuOpen();

            }).Exit(action =>
            {
                Time.timeScale = 1.0f;

                
            });

            DOVirtual.DelayedCall(0.01f, () =>
            {
                // Events map to transitions. BackToPlay, sent by CheckMenuOpen, goes to Play.
                // TekiBattle/EnemyDefeated, sent by UpdateHPValueAndGauge when life reaches zero,
                // goes to RevengeOrVictory. RevengeOrVictory/DefeatedEnemy, sent by
                // EndBattleResultDefeated, goes to Revenge. All other moves use Transition with a
                // state name.
                gameState = FSM.Create()
                .SetContext(this)
                .AddState("Pause", pauseState)
                .AddState("Init", initState)
                .AddState("Play", play => play.Enter(action =>
                {
                    Debug.Log("Status → Play");
                    _uiController.ChangeState(EnumDict.GameState.Play);
                }))
                .AddState("RevengeOrVictory", kill => kill.Enter(action =>
                {
                    // The teki is down: it leaves while playFSM is still in its battle state, then
                    // the stage moves on to the next enemy. A boss or gatekeeper ends its battle
                    // with the victory result instead.
                    Debug.Log("Status → RevengeOrVictory");
                    // IsBossBattle is false in the Boss state when the battle info's
                    // isDeadByGatekeeper is set, and that case takes the teki path below.
                    if (IsBossBattle() || playFSM.IsInState("GateKeeper"))
                    {
                        playFSM.Transition("Victory");
                        return;
                    }
                    // DespawnEnemyWhenVictory runs while playFSM is still in Teki, because it
                    // drops items only in that state.
                    DespawnEnemyWhenVictory();
                    playFSM.Transition("RevengeOrVictory");
                }))
                .AddState("Revenge", revengeState)
                .AddState("GameOver", gameOver => { })
                .AddTransition("BackToPlay", "Play")
                .AddTransition("TekiBattle/EnemyDefeated", "RevengeOrVictory")
                .AddTransition("RevengeOrVictory/DefeatedEnemy", "Revenge")
                .SetInitialState("Pause")
                .Start();
            }).SetAutoKill(true);
        }

        /// <summary>
        /// _gameItemController.Init runs before playFSM is built. The Init state polls every tick,
        /// and only its Initialized transition leads on to Battle.
        /// </summary>
        private void Start()
        {
            _gameItemController.Init();
            playFSM = FSM.Create()
             .SetContext(this)
             .AddState("Init", init => init

                .Enter(action =>
                {
                    Debug.Log("Status → Init");

                }).Update(action =>
                {
                    //情報が同期されるのを待って
                    Debug.Log("same777");
                    // Checked on every tick. Until both are true the machine stays in Init and no
                    // battle starts.
                    if (UserData.Instance.IsExistData() && GameInfoController.Instance.IsReady())
                    {
                        //scene移行
                        playFSM.Transition("Initialized");
                    }

                }).Exit(action =>
                {
                    //初期化終了 *********

                    if(UserData.Instance.IsExistData())  //セーブデータがある場合 (Init leaves only then): the day's login bonus
                    {
                        _loginBonusController.CheckLoginBonus();
                    }
                    
                 

                }))



             .AddState("Garage", garage => garage
                .Enter(action =>
                {

                }))

             .AddState("Battle", play => play
                .Enter(action =>
                {
                    Debug.LogWarning("Status → Initialized => " + (int)CurrentUser.Progress);
                    Debug.LogWarning("is teki batte=>" + (((int)CurrentUser.Progress) % 15 > 0));
                    Debug.LogWarning("is boss=>" + (((int)CurrentUser.Progress) % 15 == 0));
                    Debug.LogWarning("is k=>" + (CurrentUser.isKpatternNow));
                    // Every new fight passes through here: after the fade-in, after each kill,
                    // after a victory and on a retry. The stage is recorded for missions, final
                    // damage is recomputed and the hero refreshed before the fight is chosen.
                    UserData.Instance.UpdateMissionProgress(EnumDict.MissionConditionType.StageNumber, CurrentUser.Progress);

                    _damageCalcController.CalculateFinalDamage();
                    _levelController.charaActionController.NewStatusCall(CurrentUser.isFirstTimePlay);

                    if ((int)CurrentUser.Progress == 0)
                    {

                    }
                    else
                    {
                        // At stage 0 there is no earlier level gimmick to clear. From stage 1 on,
                        // the previous one is despawned after 0.1 s.
                        _levelController.DespawnPastLevelGimmick(0.1f);
                    }

                    // The next story comes once the stage reaches the stageToNext of the last one
                    // played (a new game's opening at once), through the fade; none follows the last.
                    if (CurrentUser.lastPlayPrologue < MasterDataManager.GetScenarioLength()
                        && CurrentUser.Progress >= (MasterDataManager.GetProgressDataByStoryId(CurrentUser.lastPlayPrologue)?.stageToNext ?? 0))
                    {
                        StartCoroutine(FadeOutToScenario(1.0f));
                        return;
                    }

                    // The fight is chosen from bossKillCount. A count of 0, 1 or 2 gives a boss,
                    // and exactly 3 with gateKeepFlag gives the gatekeeper. A count of 3 without
                    // the flag, or anything above 3, gives a teki.
                    if (CurrentUser.bossKillCount < 3)
                    {
                        //ボスバトル発生

                        playFSM.Transition("Boss");
                        SoundManager.Instance.PlayMainBGM(EnumDict.ACIndex.BGM_BOSS_BATTLE);
                        // The reincarnation amounts are captured only on the boss branch, so a
                        // gatekeeper fight uses the amounts from the last boss.
                        SetReincarnationData();
                        // Shows how many bosses remain before the boundary; for example, a
                        // boundary of 5 and 2 kills shows 3.
                        _uiController.bossKillRestCountText.text = "残り : " + (CurrentUser.nextBossboundary - CurrentUser.bossKillCount);

                    }
                    else if (CurrentUser.bossKillCount == 3 && CurrentUser.gateKeepFlag)
                    {
                        //門番バトル発生
                        playFSM.Transition("GateKeeper");
                        SoundManager.Instance.PlayMainBGM(EnumDict.ACIndex.BGM_GATEKEEPER_BATTLE);
                        _uiController.bossKillRestCountText.text = "門番バトル!";
                    }
                    else
                    {
                        //敵バトル発生
                        playFSM.Transition("Teki");
                        SoundManager.Instance.PlayMainBGM(EnumDict.ACIndex.BGM_NORMAL_BATTLE);
                        _uiController.bossKillRestCountText.text = "";
                    }

                }).Update(action =>
                {
                    // The flag is cleared before UpdateEnemyTargeting, so the marker updates
                    // once per change rather than every tick.
                    if (InteractionController.IsEnemyPositionLookingDifferent == true)
                    {
                        InteractionController.IsEnemyPositionLookingDifferent = false;
                        UpdateEnemyTargeting();
                    }

                    // The gauge is redrawn on each tick unless the UI reports a perfect state. A
                    // zero maximum is skipped, because SetTekiHPJauge divides by it.
                    if (_uiController.isPerfect == false)
                    {
                        if (tekiMaxLife > 0)
                        {
                            SetTekiHPJauge(tekiMaxLife, tekiActualLife);
                        }
                    }

                }).Exit(action =>
                {

                }))

             // Each enemy state brings the teki of the level in.
             .AddState("Teki", teki => teki.Enter(action => _levelController.Init()))
             .AddState("Boss", boss => boss.Enter(SetBossOrGatekeeperBattleUI).Enter(action => _levelController.Init()).Update(UpdateBossTimer))
             .AddState("GateKeeper", gateKeeper => gateKeeper.Enter(SetBossOrGatekeeperBattleUI).Enter(action => _levelController.Init()).Update(UpdateBossTimer))
             .AddState("NewMonster", newMonster => { })
             .AddState("Victory", victory => victory
                .Enter(action =>
                {
                    // The boss or gatekeeper is down: the soldiers leave, its coin bag drops, the
                    // camera shakes and the victory banner leads to the result
                    // (EndBattleResultVictory), which sends the next teki.
                    UserData.Instance.AddMissionProgress(EnumDict.MissionConditionType.BeatEnemy);
                    _levelController.DespawnTeki(true);
                    _levelController.DropBossCoinBag();
                    playCameraShake.DoShakeCameraWithVictory();
                    _battleInfoController.ShowBattleResult(BattleInformationController.BattleResultType.Victory, isGateKeeperBattle);

                }).Exit(action =>
                {
                    // Leaving Victory also returns gameState from RevengeOrVictory to Play.
                    gameState.Transition("Play");
                }))
             .AddState("Revenge", revenge => revenge
                .Enter(action =>
                {
                    // The retry after the game over: the battle starts again, as after the fade-in.
                    _uiController.ActiveTimeUpUI(false);
                    gameState.Transition("Play");
                    // The timer gauge restarts before Battle, so the next boss or gatekeeper
                    // copies a fresh battleTimerMax as its limit.
                    SetTimerJauge();
                    playFSM.Transition("Battle");
                }))
             .AddState("Play", play => { })
             .AddState("RevengeOrVictory", kill => kill
                .Enter(action =>
                {
                    // Kill reward, kill count and the stage (saved with the hit that killed; it stays
                    // at the last stage the tables hold), then the next battle after the coin effect.
                    _levelController.DespawnTeki(true);
                    _gameItemController.AddCoinByEnemyKill(_levelController.TekiCoin);
                    // IncrementTekiNumber runs before killCountNormal++, so PrepareForNextEnemy
                    // shows the count one ahead. For example, with 4 kills before this one it
                    // shows 5.
                    IncrementTekiNumber();
                    CurrentUser.killCountNormal++;
                    if (TextManager.Instance.HasTekiHp(CurLevel + 1))
                        CurrentUser.Progress++;
                    // After two seconds of scaled time, Battle is entered again and picks the next
                    // fight. This state's Exit sends gameState back to Play.
                    StartCoroutine(CallTekiAfterCoinOpenEffect());

                }).Exit(action =>
                {
                    gameState.Transition("Play");
                }))

             .AddTransition("Initialized", "Battle")

             .Start();
        }

        /// <summary>
        /// Unity calls this both when the app is paused and when it resumes. The flag is not read,
        /// so the game is saved in both cases.
        /// </summary>
        private void OnApplicationPause(bool pause)
        {
            Debug.LogWarning("Status → OnApplicationPause");
            SaveController.Instance.SaveGame();
        }

        private void Update()
        {
            if (gameState == null)
            {
                //FSMの初期化がまだ出会っていない場合は処理を行わない
                Debug.Log("same3");
                return;
            }
            

            // gameState ticks before playFSM on every frame.
            gameState.Tick();
            playFSM.Tick();

            // Counts scaled seconds. Past 10 the counter resets to 0 and the game is saved, so any
            // overshoot is dropped; for example, 10.02 becomes 0, not 0.02.
            autoSaveTimer += Time.deltaTime;

            if (autoSaveTimer > 10.0f)
            {
                autoSaveTimer = 0f;
                AutoSave();
            }

        }

        private void SceneUnloaded(Scene thisScene)
        {
            Debug.Log("same11");
        }

        public void StartGameAfterFadeIn()
        {
            float time = 1.0f;
            float reincarnationWait = 0f;

            // When reincarnating, the reincarnation effect object is hidden at 2 s and the
            // character's own effect is spawned in its place.
            if (onReincarnation)
            {
                reincarnationWait = 2.0f;

                DOVirtual.DelayedCall(reincarnationWait, () =>
                {
                    reincarnationEffect.SetActive(false);

                    // The prefab path ends in the character number; for example, character 2 loads
                    // Prefabs/Effect/ReincarnateEffect2. The spawned copy is destroyed after 2 s.
                    var effect = Instantiate(Resources.Load<GameObject>("Prefabs/Effect/ReincarnateEffect" + CurrentUser.characterNumber), Vector3.zero, Quaternion.identity);
                    Destroy(effect.gameObject, 2f);
                });
            }

            // Without reincarnation the battle starts 1 s after fade-in. With it, the effect plays
            // at 2 s and the battle starts at 3 s. A scene left before then starts none.
            DOVirtual.DelayedCall(time + reincarnationWait, () =>
            {
                LogManager.Instance.LogEventCurrentScene(_levelController._backgroundController.currentScreenName);
                LogManager.Instance.LogEvent("install", new Dictionary<string, string>
                {
                    {"lastPlayPrologue", CurrentUser.lastPlayPrologue.ToString() },
                    {"progress", CurrentUser.Progress.ToString() },
                    {"daysPassedSinceInstall", GameData.DaysPassed().ToString() },
                    {"numberOfOwnedSkill", UserData.Instance.userSkills.userSkills.Count.ToString() }
                });

                // Each start of the game grants one manual interstitial chance, which
                // WatchInterstitialAd spends when it shows an ad.
                interstitialAdController.hasManualOpportunity = true;
                
                startGame = true;
                // The timer gauge is set before Battle is entered, so a boss chosen there takes
                // this battleTimerMax as its limit.
                SetTimerJauge();
                playFSM.Transition("Battle");
            })
            .SetTarget(this);
       }


        //menu
        private void CheckMenuOpen()
        {
            // Called only from the Pause state's Update. A press leaves Pause for Play and marks
            // the menu popup as the active popup.
            if (Pad.IsPressed(Pad.Button.Menu))
            {
                Debug.Log("menuBottun.isPressed");
                gameState.SendEvent("BackToPlay");
                _popupController.NowActive = true;
                _popupController.popupType = EnumDict.PopupType.MENU;
                

            }
        }

        public void SetDamageEnable()
        {
            damageEnable = true;
        }

        /// <summary>
        /// After the delay, playFSM moves to NewMonster, a state with no handlers, so its ticks do
        /// nothing until another transition.
        /// </summary>
        private IEnumerator CallNewMonster(float time)
        {
            yield return new WaitForSeconds(time);
            playFSM.Transition("NewMonster");
        }

        public void OnAddEnemy()
        {
            StartCoroutine(CallNewMonster(1.0f));
        }

        /// <summary>
        /// Counts the kill as a revenge kill, clears the toy-targeted enemies and the repeating
        /// normal damage, adds to the kill count, and then goes to Victory like a boss win.
        /// </summary>
        public void OnRevenge()
        {
            CurrentUser.killCountRevenge++;
            _levelController.enemyByToy.Clear();
            _levelController.ResetRepeatNormalDamage();

            _uiController.AddKillCount();
            playFSM.Transition("Victory");
        }

        /// <summary>
        /// Marks the background's current item as SetProgress, opens the shop popup and checks the
        /// idle bonus.
        /// </summary>
        public void OnGoToShop()
        {
            _levelController._backgroundController.currentItemName = "SetProgress";
            _popupController.OpenMenuPopup(EnumDict.MenuPopupType.Shop);
            _idleBonusController.CheckIdleBonus();
        }

        /// <summary>
        /// Mission progress is counted on every call, even when damage is off. With damage on, each
        /// swing applies soldierDamage twice: once now through Damage and again 0.22 s later
        /// through DamageBySoldier, which also records the attack type. In Victory or Revenge only
        /// DamageBySoldier runs, and its Damage does nothing outside the enemy states, so only the
        /// count and the text change.
        /// </summary>
        public void SendAttack(GameObject soldier, EnumDict.AttackType attackType)
        {
            UserData.Instance.AddMissionProgress(attackType == EnumDict.AttackType.Critical ? EnumDict.MissionConditionType.CriticalAttack : EnumDict.MissionConditionType.NormalAttack);
            if (IsDamageEnable())
            {
                Damage(CurrentUser.soldierDamage, "NumberYellowOutline", soldier.transform.position);
                // The delayed hit is tagged with this object as its DOTween id, so killing tweens
                // by that id drops the pending hit.
                DOVirtual.DelayedCall(0.22f, () =>
                {
                    DamageBySoldier("NumberYellowOutline", soldier.transform.position, attackType);
                })
                .SetId(this);

            }
            else if (playFSM.IsInState("Victory") || playFSM.IsInState("Revenge"))
            {
                DamageBySoldier("NumberYellowOutline", soldier.transform.position, attackType);
            }
        }

        /// <summary>
        /// Toys hit only while damage is enabled and the user has toy effects on. Index 1, 2 or 3
        /// picks its own homing effect, and any other index keeps the red marble. The effect starts
        /// at from and glides to local x −10.8 over 0.5 s. At 0.5 s the damage lands and the effect
        /// goes back to the pool.
        /// </summary>
        public void SendToysAttack(int index, Vector2 from)
        {
            Debug.LogWarning("TOYATTACK300 => "+ (IsDamageEnable() && CurrentUser.isToyEffectEnable) + "//" + IsDamageEnable() +"//"+ CurrentUser.isToyEffectEnable);
            
            if (IsDamageEnable() && CurrentUser.isToyEffectEnable)
            {
                var hommingFXPath = "Prefabs/Hommings/MarbleAuraRed";
                switch (index)
                {
                    case 1:
                        hommingFXPath = "Prefabs/Hommings/PistonFisherAura";
                        break;
                    case 2:
                        hommingFXPath = "Prefabs/Hommings/LovelyClaw2";
                        break;
                    case 3:
                        hommingFXPath = "Prefabs/Hommings/Doll-Aura";
                        break;
                }

                var hommingFX = Utils.CallInPool(hommingFXPath, Consts.POOL_PARTICLES, null, from).transform;
                hommingFX.DOLocalMove(new Vector3(-10.8f, 0, 0), 0.5f)
                         .SetEase(Ease.Linear);
               
                DOVirtual.DelayedCall(0.5f, () =>
                {
                     //ダメージは遅延して出す
                    DamageByToys(index, from); 
                    Debug.LogWarning("index=>" + index);

                    Utils.DespawnInPool(Consts.POOL_PARTICLES, hommingFX);
                })
                .SetId(this);
            }
            
        }

        /// <summary>
        /// Damage counts only after SetDamageEnable and while the UI is not dealing continuous
        /// damage.
        /// </summary>
        private bool IsDamageEnable()
        {
            Debug.Log((damageEnable && !(_uiController.IsContinuousDmg || _uiController.IsContinuousDmg)));

            return damageEnable && !(_uiController.IsContinuousDmg || _uiController.IsContinuousDmg);
        }

        /// <summary>
        /// The effect glides to local x −10.8 over 0.5 s and goes back to the pool 1 s after it
        /// arrives, 1.5 s in all.
        /// </summary>
        private void DespawnHommingFX(Transform fx)
        {
            Sequence hom = DOTween.Sequence();
            hom.Join(fx.DOLocalMove(new Vector3(-10.8f, 0, 0), 0.5f)
                .SetEase(Ease.Linear));
            hom.SetId(this);
            hom.Play().OnComplete(() =>
            {
                DOVirtual.DelayedCall(1f, () =>
                {
                    Utils.DespawnInPool(Consts.POOL_PARTICLES, fx);
                })
                .SetId(this);
            });
        }

        /// <summary>
        /// The gauge fills as life drops. For example, a maximum of 200 with 50 left gives 1 − 0.25
        /// = 0.75.
        /// </summary>
        public void SetTekiHPJauge(BigInteger maxValue, BigInteger currentValue)
        {
            var fillValue = 1f - ((float)currentValue / (float)maxValue);

            _uiController.UpdateLeftHPText(currentValue);
            _uiController.GaugeHP(fillValue);
        }

        /// <summary>
        /// battleTimerMax starts at 7 s, plus 2 with perfect control and 1 with repeating normal
        /// damage, so it ranges from 7 to 10 s. The gauge then runs linearly from 0 to 1 over that
        /// time. Boss and gatekeeper timers copy this value when they begin.
        /// </summary>
        private void SetTimerJauge()
        {
            _uiController.battleTimerMax = 7.0f;
            _uiController.imgTimerGauge.fillAmount = 0f;

            if (CurrentUser.isPerfectControlActivated)
            {
                _uiController.battleTimerMax += 2f;
            }
            if (CurrentUser.savedSkill.repeatNormalDamage)
            {
                _uiController.battleTimerMax += 1f;
            }

            DOVirtual.Float(_uiController.imgTimerGauge.fillAmount, 1f, _uiController.battleTimerMax, value =>
            {
                _uiController.JaugeTimer(value);
            }).SetEase(Ease.Linear)
                .SetId(this);
        }

        /// <summary>
        /// The marker follows the enemy named 敵 plus tekiNumber + 1; for example, 敵4 when
        /// tekiNumber is 3. It is shown and moved to that enemy's enemyTargeting child only when
        /// the enemy's grid cell equals the partition the player looks at. If the enemy exists but
        /// stands elsewhere, the marker is left as it was. It is hidden only when no active object
        /// of that name is found.
        /// </summary>
        private void UpdateEnemyTargeting()
        {
            Vector2 lookingEnemyPostion = _levelController.playerLookingPartitionPosition;
            Vector2 enemyPos;

            var enemyStr = "敵";
            var lookingEnemyName = enemyStr + (CurrentUser.tekiNumber + 1);

            if (GameObject.Find(lookingEnemyName))
            {
                var enemyObj = GameObject.Find(lookingEnemyName);
                enemyPos = _levelController._backgroundController.GetGridPosition(enemyObj.transform.position);

                if (enemyPos == lookingEnemyPostion)
                {
                    _uiController.enemyTargeting.enabled = true;
                    _uiController.enemyTargeting.transform.position = enemyObj.transform.Find("enemyTargeting").position;
                }
            }
            else
            {
                _uiController.enemyTargeting.enabled = false;
            }
        }

        /// <summary>
        /// Bands on remaining time: 0 or less is Bronze, up to 1 s is Silver, up to 2 s is Gold, above 2 s
        /// is Platinum.
        /// </summary>
        private EnumDict.ResultEvaluationType CheckEvaluation(float leftTime)
        {
            // A new enum value is its zero value, and every branch below overwrites it.
            EnumDict.ResultEvaluationType resultVictory = new EnumDict.ResultEvaluationType();

            if (leftTime <= 0)
            {
                resultVictory = EnumDict.ResultEvaluationType.Bronze;
            }
            else if (0 < leftTime && leftTime <= 1.0f)
            {
                resultVictory = EnumDict.ResultEvaluationType.Silver;
            }
            else if (1.0f < leftTime && leftTime <= 2.0f)
            {
                resultVictory = EnumDict.ResultEvaluationType.Gold;
            }
            else
            {
                resultVictory = EnumDict.ResultEvaluationType.Platinum;
            }

            return resultVictory;
        }

        /// <summary>
        /// Sets the multiplier for the boss coin. Zero seconds or less gives 0, up to 1 s gives
        /// 1.1, up to 2 s gives 1.2, and more than 2 s gives 1.3; for example, 1.5 s left gives
        /// 1.2.
        /// </summary>
        private float GetLeftTimeBonusValue(float leftTime)
        {
            float bonusValue = 0.0f;

            if (0 < leftTime && leftTime <= 1.0f)
            {
                bonusValue = 1.1f;
            }
            else if (1.0f < leftTime && leftTime <= 2.0f)
            {
                bonusValue = 1.2f;
            }
            else if (2.0f < leftTime)
            {
                bonusValue = 1.3f;
            }

            return bonusValue;
        }

        public void ShowLoading()
        {
            _loadingController.gameObject.SetActive(true);
        }

        public void HideLoding()
        {
            _loadingController.gameObject.SetActive(false);
        }

        /// <summary>
        /// activeSelf reads the loading object's own flag, whether or not its parents are active.
        /// </summary>
        public bool IsLoadingVisible()
        {
            return _loadingController.gameObject.activeSelf;
        }

        /// <summary>
        /// Outside Teki, Boss and GateKeeper, nothing happens. While the battle info marks a skill
        /// attack, only the life and the gauge change, with no popup number.
        /// </summary>
        private void Damage(BigInteger dmgPoints, string fxPoints, Vector2 endPosition)
        {
            if (playFSM.IsInState("Teki") || playFSM.IsInState("Boss") || playFSM.IsInState("GateKeeper"))
            {
                //ダメージ表現
                if (_battleInfoController.isSkillAttack == false)
                {
                    Debug.LogWarning("skillAttack false");
                    PlayDamagePointEffect(fxPoints, endPosition, dmgPoints);

                }

                UpdateHPValueAndGauge(dmgPoints);
            }
        }

        private void DamageBySoldier(string fxPoints, Vector2 endPosition, EnumDict.AttackType attackType)
        {
            var dmgPoints = CurrentUser.soldierDamage;
            
            Damage(dmgPoints, fxPoints, endPosition);

            // The kill check runs after Damage has already been applied.
            var dmgType = (dmgPoints >= tekiActualLife) ? EnumDict.DamageType.KILL : EnumDict.DamageType.NORMAL;
            // Life has already been lowered by Damage, so the label compares the damage with what
            // is left. For example, 60 damage on 150 leaves 90 and counts as NORMAL, while 60 on
            // 100 leaves 40 and counts as KILL.
            _battleInfoController.AddAttackArrayTypeCount(attackType, dmgType);
            _levelController.SetBattleActionText(_battleInfoController.SetOriginalDamagedEffectText);
        }

        private void DamageByToys(int index, Vector2 endPosition)
        {
            // The toy's number prefab is looked up by its index as a string. A missing key leaves
            // fxPoints null.
            UserToyController.ToyDic.TryGetValue(""+index, out string fxPoints);

            var dmgPoints = CurrentUser.toyDamage;
            Damage(dmgPoints, fxPoints, endPosition);
            SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_TOYS_ATTACK);
           
            // After the hit, a hit stop plays and the flash image goes to 0.8 alpha and back in
            // two 0.01 s halves.
            TimeManager.Instance.HitStop();
            _uiController.flashImage.DOFade(0.8f, 0.01f)
                .SetLoops(2, LoopType.Yoyo)
                .SetEase(Ease.Linear);
        }

        /// <summary>
        /// The yellow flame number always pops, but life changes only in the enemy states, through
        /// UpdateHPValueAndGauge.
        /// </summary>
        public void DamageBySkill(BigInteger damage)
        {
            PlayDamagePointEffect("NumberYellowFlame", new Vector2(0, 2), damage);
            UpdateHPValueAndGauge(damage);
        }

        /// <summary>
        /// Each call starts a repeat by method name, with the first tick at once and then one every
        /// 0.13 s for normal or 0.1 s for critical. A second call adds a second repeat.
        /// EndContinuousDamageSkill's CancelInvoke stops all repeats of that name. Other skill
        /// types do nothing here.
        /// </summary>
        public void DamageBySkillContinuously(BigInteger damage, EnumDict.SkillType skillType)
        {
            if (skillType == EnumDict.SkillType.ContinuousNormalAttack)
            {
                continuousNormalStart = true;
                continuousNormalDmg = damage;
                InvokeRepeating("DamageContinuously_Normal", 0f, 0.13f);
            }
            else if (skillType == EnumDict.SkillType.ContinuousCriticalAttack)
            {
                continuousCriticalStart = true;
                continuousCriticalDmg = damage;
                InvokeRepeating("DamageContinuously_Critical", 0f, 0.1f);
            }
        }


        /// <summary>
        /// Each tick shows the flower, pops a red number and applies the stored damage. The number
        /// rises 2 to 3 units in 0.1 s while it shrinks and bounces back. It then returns to the
        /// pool, and a yellow number, 1 to 3 because the int upper bound of Random.Range is
        /// excluded, pops in its place.
        /// </summary>
        private void DamageContinuously_Normal()
        {
            if (!_levelController._characterController.skillNormalFlowerSprite.transform.parent.gameObject.activeSelf)
            {
                _levelController._characterController.skillNormalFlowerSprite.transform.parent.gameObject.SetActive(true);
            }

            // Starting from unset, the names run Outline1, Outline3, Outline0 and then Outline1
            // again.
            if (continuousNormalPoints == "NumberRedOutline0" || continuousNormalPoints == null)
            {
                continuousNormalPoints = "NumberRedOutline1";
            }
            else if (continuousNormalPoints == "NumberRedOutline1")
            {
                continuousNormalPoints = "NumberRedOutline3";
            }
            else if (continuousNormalPoints == "NumberRedOutline3")
            {
                continuousNormalPoints = "NumberRedOutline0";
            }

            //火蔓：Normalダメージを与える
            var effect = Utils.CallInPool("Prefabs/Effect/" + continuousNormalPoints, Consts.POOL_PARTICLES, null, new Vector2(0, 1)).GetComponent<Animator>();
            var dmgTextMesh = effect.GetComponent<TextMeshPro>();
            dmgTextMesh.text = BigNumberUtil.ToBigNumber(continuousNormalDmg.ToString());
            float temp = Random.Range(2.0f, 3.0f);
            Vector3 randomVec = new Vector2(0, temp);
            Vector3 finalPos = randomVec;
            effect.transform.DOLocalMove(finalPos, 0.1f).SetRelative(true)
                .OnComplete(() =>
                {
                    Utils.DespawnInPool(Consts.POOL_PARTICLES, effect.transform);
                    PlayDamagePointEffect("NumberYellowOutline" + Random.Range(1, 4), randomVec, continuousNormalDmg);
                });

            effect.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.1f).OnComplete(() =>
            {
                effect.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.OutBack, 3.0f).SetLoops(1);
            }).SetLoops(1);

            UpdateHPValueAndGauge(continuousNormalDmg);

            // Once life is gone the flower is hidden, but the repeat keeps ticking until
            // EndContinuousDamageSkill cancels it.
            if (tekiActualLife <= 0)
            {
                if (_levelController._characterController.skillNormalFlowerSprite.transform.parent.gameObject.activeSelf)
                {
                    _levelController._characterController.skillNormalFlowerSprite.transform.parent.gameObject.SetActive(false);
                }
            }

        }

        /// <summary>
        /// Works like the normal repeat, with three differences. The prefab cycles Flame2, Flame3,
        /// Flame1, starting at Flame2 when unset. It moves to a world position at y 4 to 5 instead
        /// of rising by an offset. Flame4 pops after it.
        /// </summary>
        private void DamageContinuously_Critical()
        {
            if (!_levelController._characterController.skillCriticalFlowerSprite.transform.parent.gameObject.activeSelf)
            {
                _levelController._characterController.skillCriticalFlowerSprite.transform.parent.gameObject.SetActive(true);
            }

            if (continuousCriticalPoints == "NumberYellowFlame1" || string.IsNullOrEmpty(continuousCriticalPoints))
            {
                continuousCriticalPoints = "NumberYellowFlame2";
            }
            else if (continuousCriticalPoints == "NumberYellowFlame2")
            {
                continuousCriticalPoints = "NumberYellowFlame3";
            }
            else if (continuousCriticalPoints == "NumberYellowFlame3")
            {
                continuousCriticalPoints = "NumberYellowFlame1";
            }

            //神算：Criticalダメージを与える
            var effect = Utils.CallInPool("Prefabs/Effect/" + continuousCriticalPoints, Consts.POOL_PARTICLES, null, new Vector2(0, 2)).GetComponent<Animator>();
            var dmgTextMesh = effect.GetComponent<TextMeshPro>();
            dmgTextMesh.text = BigNumberUtil.ToBigNumber(continuousCriticalDmg.ToString());
            float temp = Random.Range(2.0f, 3.0f);
            Vector3 randomVec = new Vector2(0, temp);
            Vector3 finalPos = new Vector3(0, 2) + randomVec;
            effect.transform.DOMove(finalPos, 0.1f)
                .OnComplete(() =>
                {
                    Utils.DespawnInPool(Consts.POOL_PARTICLES, effect.transform);
                    PlayDamagePointEffect("NumberYellowFlame4", randomVec, continuousCriticalDmg);
                });

            effect.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.1f).OnComplete(() =>
            {
                effect.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.OutBack, 3.0f).SetLoops(1);
            }).SetLoops(1);

            UpdateHPValueAndGauge(continuousCriticalDmg);

            if (tekiActualLife <= 0)
            {
                if (_levelController._characterController.skillCriticalFlowerSprite.transform.parent.gameObject.activeSelf)
                {
                    _levelController._characterController.skillCriticalFlowerSprite.transform.parent.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Cancels every pending repeat of the matching method; any other skill type is ignored.
        /// </summary>
        public void EndContinuousDamageSkill(EnumDict.SkillType skillType)
        {
            if (skillType == EnumDict.SkillType.ContinuousNormalAttack)
            {
                CancelInvoke("DamageContinuously_Normal");
            }
            else if (skillType == EnumDict.SkillType.ContinuousCriticalAttack)
            {
                CancelInvoke("DamageContinuously_Critical");
            }
        }

        /// <summary>
        /// Every call adds the damage to mission progress and saves the game, even outside the
        /// enemy states. In those states, life drops by the damage and is held at 0. Each hit that
        /// leaves life at or below zero sends EnemyDefeated again, and the gauge is redrawn either
        /// way.
        /// </summary>
        private void UpdateHPValueAndGauge(BigInteger damage)
        {
            UserData.Instance.UpdateMissionProgress(EnumDict.MissionConditionType.DamageValue, damage);
            //敵のHPを減らしてゲージの表示を変更
            if (playFSM.IsInState("Teki") || playFSM.IsInState("Boss") || playFSM.IsInState("GateKeeper"))
            {
                tekiActualLife -= damage;
                if (tekiActualLife <= 0)
                {
                    //敵を倒したら
                    tekiActualLife = 0;
                    gameState.SendEvent("TekiBattle/EnemyDefeated");
                }
                SetTekiHPJauge(tekiMaxLife, tekiActualLife);
            }

            SaveController.Instance.SaveGame();
        }

        /// <summary>
        /// The number spawns at (0, 1) and moves to (0, 1) plus position in 0.4 s, then goes back
        /// to the pool; for example, position (0, 2) ends at (0, 3). DamagePointsFX receives the
        /// same text.
        /// </summary>
        private void PlayDamagePointEffect(string fxPoints, Vector2 position, BigInteger damage)
        {
            var txt = BigNumberUtil.ToBigNumber(damage.ToString()); //ダメージの点数を小数点以下を省いて表記 

            var num = Utils.CallInPool("Prefabs/Effect/" + fxPoints, Consts.POOL_PARTICLES, null, new Vector2(0, 1)).GetComponent<Animator>();
            var dmgTextMesh = num.GetComponent<TextMeshPro>();
            dmgTextMesh.text = txt;
            num.GetComponent<DamagePointsFX>().Init(txt);

            Vector3 finalPos = new Vector2(0, 1) + position;
            num.transform.DOMove(finalPos, 0.4f).SetEase(Ease.OutCubic)
                .OnComplete(() =>
                {
                    Utils.DespawnInPool(Consts.POOL_PARTICLES, num.transform);
                });
        }

        /// <summary>
        /// Stores the candy and memory points that the reincarnation will pay. While the event
        /// runs, the double amounts equal the base ones, for ShowReincarnationAd to pay. After the
        /// event they are zero, the double text and plus button are hidden, and the candy icon
        /// moves to (−100, −60).
        /// </summary>
        public void StartReincarnate(BigInteger candyAmount, int memoryPoint)
        {
            _uiController.reincarnationCandyAmountText.text = BigNumberUtil.ToBigNumber(candyAmount.ToString());
            CurrentUser.ReincarnationGetCandy = candyAmount;
            
            _uiController.reincarnationMemoryAmountText.text = memoryPoint.ToString();
            CurrentUser.reincarnationGetMemoryPoint = memoryPoint;

            if (!EventData.Instance.IsEventEnd())
            {
                Debug.Log("Double");
                _uiController.reincarnationValueDoubleText.text = "xГивэнникС2" +
                    "" + BigNumberUtil.ToBigNumber(candyAmount.ToString()) + "+" + memoryPoint;
             
                CurrentUser.reincarnationCandyDouble = candyAmount;
                CurrentUser.reincarnationMemoryPointDouble = memoryPoint;
            }
            else
            {
                CurrentUser.reincarnationCandyDouble = 0;
                CurrentUser.reincarnationMemoryPointDouble = 0;
                _uiController.reincarnationValueDoubleText.gameObject.SetActive(false);
                _uiController.plus_button.gameObject.SetActive(false);
                _uiController.imgCandy.transform.GetComponent<RectTransform>().localPosition =new Vector2(-100,-60);
            } 

        }

        /// <summary>
        /// On reward, the doubles are added at once, and the pending amounts are set to the
        /// doubles, which EndReincarnate then adds. For example, during the event with 500 base
        /// candy, 500 arrives now and 500 more on ending, 1000 in all, against 500 without the ad.
        /// On failure the ad is fetched again, but only while this component is active, since
        /// StartCoroutine fails on an inactive object.
        /// </summary>
        public void ShowReincarnationAd()
        {
            //WatchRewardAd
            WatchRewardAd(() =>
            {
                User.Candy = User.Candy + CurrentUser.reincarnationCandyDouble;
                User.MemoryPoint = User.MemoryPoint + CurrentUser.reincarnationMemoryPointDouble;
                CurrentUser.ReincarnationGetCandy = CurrentUser.reincarnationCandyDouble;
                CurrentUser.reincarnationGetMemoryPoint = CurrentUser.reincarnationMemoryPointDouble;
                _uiController.reincarnationValueDoubleText.text = "";
                _uiController.reincarnationCandyAmountText.text = BigNumberUtil.ToBigNumber(CurrentUser.ReincarnationGetCandy.ToString());
                _uiController.reincarnationMemoryAmountText.text = "" + CurrentUser.reincarnationGetMemoryPoint;
                rewardAdController.hasRewardAd = false;
            }, rewarded => { }, () =>
            {
                if (isActiveAndEnabled)
                {
                    StartCoroutine(rewardAdController.RetrieveWhileDisconnected());
                }
            });
        }


        /// <summary>
        /// Candy comes from the player's level, and memory points from the reincarnation count.
        /// </summary>
        private void SetReincarnationData()
        {
            //転生ボーナスを設定
            candyAmountByReincarnation = CurrentUser.Level;
            mpAmountByReincarnation = CurrentUser.ReincarnationCount;
        }

        /// <summary>
        /// Pays the pending reincarnation candy and memory points, refreshes their counters, and
        /// then restarts the login bonus check with a fresh LoginBonusManager. The login text is
        /// chosen from the previous bonus data before it is replaced. When not all items were taken
        /// and the consecutive-day bonus is 0, the text invites logging in again.
        /// </summary>
        public void EndReincarnate()
        {
            UserData.Instance.AddMissionProgress(EnumDict.MissionConditionType.Reincarnation);
            User.Candy = User.Candy + CurrentUser.ReincarnationGetCandy;
            User.MemoryPoint = User.MemoryPoint + CurrentUser.reincarnationGetMemoryPoint;

            //画面更新
            _gameItemController.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Candy, User.Candy);
            _gameItemController.UpdateBigIntegerGameItemText(EnumDict.GameItemType.MemoryPoint, User.MemoryPoint);

            if (_loginBonusController.bonusData != null)
            {
                if (!_loginBonusController.isGetLoginItemsAll
                    && _loginBonusController.bonusData.consecutiveDayBonus == 0)
                {
                    _loginBonusController._loginText[0].text = "転生後、続けてログインボーナスをもらおう!";
                }
                else
                {
                    _loginBonusController._loginText[0].text = "ログインボーナス！（課金ID：b1）"; //念のための仮テキスト
                }
            }
            
            _loginBonusController.bonusData = new LoginBonusManager();
            _loginBonusController.CheckLoginBonus();
        }

        private void SetBossOrGatekeeperBattleUI(IAction action)
        {
            // The boss or gatekeeper is announced, and its timer starts at the battle timer's
            // length (the HUD timer gauge shows it).
            isGateKeeperBattle = playFSM.IsInState("GateKeeper");
            timerBoss = 0f;
            timerBossMax = _uiController.battleTimerMax;
            _battleInfoController.ShowBattleAlert(BattleInformationController.BattleAlertType.Boss, action, isGateKeeperBattle);

            // 0.2 s after the announcement, the boss timer image and text are hidden again.
            DOVirtual.DelayedCall(0.2f, () =>
            {
                _uiController.bossOrGatekeeperTimer.enabled = false;
                _uiController.bossOrGatekeeperTimerTMPText.enabled = false;
            });
        }

        /// <summary>
        /// The boss timer runs while the boss or gatekeeper fights, once the game has started
        /// (StartGameAfterFadeIn), in scaled time, and stands still during the time stop skill.
        /// When it runs out the battle is lost: the defeat banner leads to the game over.
        /// </summary>
        private void UpdateBossTimer(IAction action)
        {
            if (!startGame || isUsingTimeStop)
            {
                return;
            }

            // For example, with a 7 s limit, time is up on the first frame where the running sum
            // reaches 7.
            timerBoss += Time.deltaTime;
            if (timerBoss < timerBossMax)
            {
                return;
            }

            Debug.Log("Status → TimeUp");
            // Leaving Boss or GateKeeper stops these updates, so time-up is handled once.
            // gameState then goes to GameOver and the defeat result is shown.
            playFSM.Transition("Play");
            gameState.Transition("GameOver");
            _levelController.DespawnTeki(false);
            _uiController.ActiveTimeUpUI(true);
            _battleInfoController.ShowBattleResult(BattleInformationController.BattleResultType.Defeated, isGateKeeperBattle);
        }

        /// <summary>
        /// Called on each teki kill. The number is raised before PrepareForNextEnemy, so that
        /// method hides and reports the enemy by its new number.
        /// </summary>
        private void IncrementTekiNumber()
        {
            CurrentUser.tekiNumber++;
            UserData.Instance.AddMissionProgress(EnumDict.MissionConditionType.BeatEnemy);
            PrepareForNextEnemy();
        }

        /// <summary>
        /// Outside RevengeOrVictory, the timer gauge and the boss timer display are left alone. The
        /// rest text shows kills out of ten, for example 3/10.
        /// </summary>
        private void PrepareForNextEnemy()
        {
            if (playFSM.IsInState("RevengeOrVictory"))
            {
                SetTimerJauge();
                _uiController.bossOrGatekeeperTimer.enabled = false;
                _uiController.bossOrGatekeeperTimerTMPText.enabled = false;
            }

            DespawnEnemy(false);
            // The text runs one ahead of killCountNormal, because the RevengeOrVictory state
            // raises that count only after this call.
            _uiController.killCountValueText.text = (1 + CurrentUser.killCountNormal).ToString();
            _uiController.flashImage.DOFade(0.8f, 0.05f)
                .SetLoops(4, LoopType.Yoyo)
                .SetEase(Ease.Linear)
                .SetId(this);

            _uiController.restTekiSpawnTMPText.text = CurrentUser.tekiNumber + "/10";
        }

        /// <summary>
        /// True only at exactly 3 boss kills with a tekiNumber from 1 to 9.
        /// </summary>
        private bool CheckBossBattleAlertCondition()
        {
            bool result = false;

            if ((CurrentUser.bossKillCount == 3) && (0 < CurrentUser.tekiNumber) && (CurrentUser.tekiNumber < 10))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// GameObject.Find returns null for missing or inactive objects, so the first access
        /// throws. The catch then hides every active object named 敵0 to 敵49 instead. It also
        /// catches a missing TekiBehavior or a failing DeactivateWithEffect.
        /// </summary>
        private void DespawnEnemy(bool playDespawnEffect)
        {
            try
            {
                Debug.Log("Enter Function");
                var despawnEnemy = GameObject.Find("敵" + CurrentUser.tekiNumber);
                Debug.Log("Find Function");
                if (playDespawnEffect)
                {
                    despawnEnemy.GetComponent<TekiBehavior>().DeactivateWithEffect();
                }
                else
                {
                    despawnEnemy.SetActive(false);
                }
                Debug.Log("Finish Function");
            }
            catch
            {
                Debug.Log("Error!!!" + CurrentUser.tekiNumber);
                for (int i = 0; i < 50; i++)
                {
                    var enemy = GameObject.Find("敵" + i);
                    if (enemy != null)
                    {
                        enemy.SetActive(false);
                    }
                }
            }
        }

        public void DespawnEnemyWhenVictory()
        {
            // The enemy must be found here, since a null result throws on the next access. Drops
            // are given only in the Teki state. Without a TekiBehavior the flow moves straight
            // to Revenge.
            var enemyObj = GameObject.Find("敵" + CurrentUser.tekiNumber);

            if (playFSM.IsInState("Teki"))
            {
                // The item drop and the coin drop both fall at the enemy's position.
                _levelController._itemController.Drop(enemyObj.transform.position);
                _levelController._itemController.coinItemController.Drop(enemyObj.transform.position);
            }

            var enemyController = enemyObj.GetComponent<TekiBehavior>();

            if (enemyController != null)
            {
                enemyController.DeactivateWithEffect();
            }
            else
            {
                playFSM.Transition("Revenge");
            }
        }

        public void SwitchHeroToHappy()
        {
            _levelController.SwitchHero(EnumDict.HeroAnimationType.Happy);
        }

        /// <summary>
        /// The hero goes neutral, the core fades out and the screen flashes before playFSM enters
        /// Revenge, which restarts the timer and the battle.
        /// </summary>
        public void PrepareForRevengae()
        {
            _levelController.SwitchHero(EnumDict.HeroAnimationType.None);

            _uiController.core.GetComponent<SpriteRenderer>().DOFade(0f, 0.2f).SetId(this);
            _uiController.flashImage.DOFade(0.5f, 0.1f).SetLoops(4, LoopType.Yoyo).SetId(this);
            playFSM.Transition("Revenge");
        }

        /// <summary>
        /// 14 yoyo loops of 0.1 s run for 1.4 s. With an even count, the flash ends at the alpha it
        /// started from.
        /// </summary>
        public void EndBattleAlert(IAction action)
        {
            _uiController.flashImage.DOFade(0.5f, 0.1f)
                .SetLoops(14, LoopType.Yoyo)
                .SetId(this);
        }

        /// <summary>
        /// Resets the hero sprites and the battle, rates the time left as timerBossMax − timerBoss,
        /// and pays the result and the kill bonus. It then counts the boss kill and the stage, and
        /// opens the coin bag before the next Battle.
        /// </summary>
        public void EndBattleResultVictory()
        {
            var characterFace = CurrentUser.isKpatternNow
                ? _levelController._characterController.kPatternCharacterSprite[CurrentUser.characterNumber] //今はkパターンだよ！って戦闘システム側から来たら、変身
                : _levelController._characterController.characterSprite; //それ以外だったら、初期状態

            _levelController._characterController.behindSprite.sprite = null;
            _levelController._characterController.attackSprite.sprite = null;
            _uiController.core.GetComponent<SpriteRenderer>().DOFade(1f, 0.01f);
            _levelController.SwitchHero(EnumDict.HeroAnimationType.None);
            characterFace.DOFade(1f, 0.2f).SetId(this);

            tekiActualLife = 0;
            _levelController._characterController.ResetBattle();

            //ダメージや効果が残留しないように、書き込みを削除
            _uiController.flashImage.DOFade(0f, 0f).SetId(this);
         
            // Remaining time is max minus elapsed: max 10 and timer 8.5 give 1.5, rated Gold.
            EnumDict.ResultEvaluationType resultVictory = CheckEvaluation(timerBossMax - timerBoss);
            // True before the first boss win pays, and true again after any win that left the
            // bonus at zero.
            var isFirstBossBattle = bossKillBonus.IsZero;
            var characterBonusListCorrespondingTo_resultVictory = new List<BigInteger>() {
                GameInfoController.Instance.GetRankingBonusFor(resultVictory),
                GameInfoController.Instance.GetJudgementBonusFor(resultVictory),
            };
            // The ranking and judgement bonuses for the rating are summed and scaled by
            // characterBonusRate. For example, 100 and 50 at rate 2 give 300.
            var characterBonus = characterBonusListCorrespondingTo_resultVictory
                .Aggregate((a, b) => a + b) * _battleInfoController.characterBonusRate;
            // For example, 4 gate kills with candyAmountByReincarnation taken from level 30 give
            // 120.
            var candyAmount = CurrentUser.killCountGate_SkipCalc * candyAmountByReincarnation;
            
            // Only a gatekeeper result uses this total as the candy shown; a boss result shows
            // candyAmount.
            var totalAmountByBossAndGatekeep = BattleResultDataManager.Instance.TransferFinalBattleResultData(
                isFirstBossBattle,
                characterBonus,
                CheckEvaluation(timerBossMax - timerBoss),
                resultVictory
            );

            _uiController.resultTitleText.text = "戦闘結果";
            _uiController.resultText.text = $"ゲームクリア！\n\n";
            LogManager.Instance.LogEventClearStage(CurLevel);

            //ボスは預ける形に変更したが、門番は従来の結果に加算するスタイルを残したほうがレポートが作りやすいため、残置
            _uiController.totalGetCandy =
                _battleInfoController.isGatekeeper
                    ? totalAmountByBossAndGatekeep
                    : candyAmount;

            _uiController.victoryResultWindow.SetActive(true);
            _battleInfoController.UpdateSupport(GameData.SupportLevel);

            // The time left scales the boss's coin into the kill bonus, shown with the rating as
            // its percentage (1.3 is +30%). The kill is counted and the stage rises, up to the
            // tables' last (the bosses counted down to the boundary bring the gatekeeper), then the
            // coin bag opens and the next battle comes.
            var leftTimeBonus = GetLeftTimeBonusValue(timerBossMax - timerBoss);
            // The shown percentage is the multiplier minus one: 1.2 shows +20, 1.3 shows +30, and
            // no time left (multiplier 0) shows −100.
            bossKillBonus = BigNumberUtil.MultiplyBigNumberByFloat(_levelController.TekiCoin, leftTimeBonus);
            _gameItemController.AddCoin(bossKillBonus);
            _uiController.ShowEvaluation(resultVictory, new BigInteger(Mathf.RoundToInt(leftTimeBonus * 100f) - 100));
            Debug.Log("Status → Victory " + resultVictory + ", bonus " + bossKillBonus + ", coin " + User.Coin);
            CurrentUser.bossKillCount++;
            if (TextManager.Instance.HasTekiHp(CurLevel + 1))
                CurrentUser.Progress++;
            // Reaching the boundary exactly sets gateKeepFlag. With a boundary of 3, the third
            // boss win sets it, and the next Battle brings the gatekeeper.
            if (CurrentUser.bossKillCount == CurrentUser.nextBossboundary)
            {
                CurrentUser.gateKeepFlag = true;
            }
            _levelController.OpenBossCoinBag();
            // The coin bag opens, and after two seconds Battle chooses the next fight.
            StartCoroutine(CallTekiAfterCoinOpenEffect());
            SaveController.Instance.SaveGame();
        }

        /// <summary>
        /// Sends gameState to Revenge, gives the power pedals back, and moves Progress back one
        /// stage, or two when no normal kill was counted. For example, stage 20 becomes 19, or 18
        /// when killCountNormal is 0.
        /// </summary>
        public void EndBattleResultDefeated()
        {
            Debug.LogWarning("Enter => " + _levelController.playerLookingPartitionPosition.ToString());

            _levelController._characterController.ResetBattle();
            _levelController.SwitchHero(EnumDict.HeroAnimationType.None);

            gameState.SendEvent("RevengeOrVictory/DefeatedEnemy");
            Debug.LogWarning("player状態=>" + _levelController.transform.position);
            _levelController.SetPowerPedals(true);

            CurrentUser.newProgress = (int)CurrentUser.Progress - 1;
            CurrentUser.Progress = new BigInteger(CurrentUser.newProgress);

            if (CurrentUser.killCountNormal == 0)
            {
                CurrentUser.newProgress = (int)CurrentUser.Progress - 1;
                CurrentUser.Progress = new BigInteger(CurrentUser.newProgress);
            }

            _uiController.resultText.text = "ゲームオーバー!!";

            _levelController.ResetRepeatNormalDamage();

            _uiController.attemptSkillButtonSecond.enabled = false;
            SaveController.Instance.SaveGame();
        }

        /// <summary>
        /// Returns false while playFSM is null, and also treats a boss fight marked
        /// isDeadByGatekeeper as not a boss battle.
        /// </summary>
        private bool IsBossBattle()
        {
            return playFSM != null && playFSM.IsInState("Boss") && !_battleInfoController.isDeadByGatekeeper;
        }

        /// <summary>
        /// Draws ids 1 to 12 until one maps through SkillDic to a skill the user does not own. If
        /// all twelve are owned, the loop never ends, and an id missing from SkillDic throws.
        /// </summary>
        private int GetRandomSkillId()
        {
            int tempId;

            while (true)
            {
                tempId = Random.Range(1, 13);
                int tempSkillNumber = UserSkillController.SkillDic[("" + tempId)];
                bool isAlreadyUnlockedSkill = UserData.Instance.userSkills.userSkills.Any(x => x.id == tempSkillNumber);

                if (!isAlreadyUnlockedSkill)
                {
                    break;
                }
            }

            return tempId;
        }

        /// <summary>
        /// Stores where the skill dropped, flags a skill-drop battle, and hides the second skill
        /// button until the drop is tapped.
        /// </summary>
        public void ActivateDropSkillButton(Vector2 dropSkillPos)
        {
            dropSkillPosition = dropSkillPos;
            isSkillDropBattle = true;
            _uiController.attemptSkillButtonSecond.gameObject.SetActive(false);
        }

        /// <summary>
        /// Tapping the drop clears the open, close and switch flags for every attempt button, opens
        /// slot 5, and brings button 6 to local (0, 1.6) at full size with the dropped skill's
        /// icon. The group window glows: its alpha rises to 200/255 over 0.16 s and falls over 0.2
        /// s. At the end the window, which is the glow's grandparent, is hidden.
        /// </summary>
        public void OnTapDropSkill()
        {
            Debug.LogWarning("タップドロップ");
            isSkillDropBattle = false;
            _levelController.PlayDropSkillTapAnimation();

            for (int index = 0; index < _uiController.attemptSkillButtons.Length; index++)
            {
                _levelController._characterController.openSkillIndex[index] = false;
                _levelController._characterController.closeSkillIndex[index] = false;
                _levelController._characterController.switchSkillIndex[index] = false;
            }

            _levelController._characterController.openSkillIndex[5] = true;
            _uiController.SetDropSkillButtonStatus(true);

            _uiController.attemptSkillButtons[6].transform.DOLocalMove(new Vector2(0f, 1.6f), 0.3f)
                .SetRelative(false)
                .SetEase(Ease.OutCubic);

            _uiController.attemptSkillButtons[6].transform.DOScale(Vector2.one, 0.2f)
                .SetEase(Ease.OutBack);
            int spriteIndex = UserSkillController.SkillDic["" + _levelController._itemController.GetSkillItemController.currentSkillId];
            _uiController.attemptSkillButtonSecond.GetComponent<Button>().image.sprite = _levelController._itemController.GetSkillItemController.skillIconSprite[spriteIndex];

            var tekiSkillButtonGroupWindow = _uiController.uiSkillButtonGroupController.gameObject;
            var skillButtonGroup = tekiSkillButtonGroupWindow.transform.GetChild(0).gameObject;
            var glow = skillButtonGroup.transform.GetChild(0).gameObject;
            var skillButton = GameObject.Find("SkillButton7");
            var skillIndicationBaloon = skillButton.transform.GetChild(0).gameObject;
            var skillName = skillButton.transform.GetChild(2).gameObject;

            Sequence tekiSkillGlow = DOTween.Sequence();
            tekiSkillGlow.Append(DOTween.To(() => 0f, x => skillButtonGroup.GetComponent<CanvasGroup>().alpha = x, 200 / 255f, 0.16f));
            tekiSkillGlow.Insert(0f, glow.GetComponent<Image>().DOFade(1f, 0.16f).SetEase(Ease.OutSine));
            tekiSkillGlow.Insert(0f, glow.transform.DOScale(Vector2.one * 2f, 0.16f).SetEase(Ease.OutQuart));
            tekiSkillGlow.Insert(0f, skillName.GetComponent<Image>().DOFade(1f, 0.14f).SetEase(Ease.OutSine));

            tekiSkillGlow.Append(DOTween.To(() => 200 / 255f, x => skillButtonGroup.GetComponent<CanvasGroup>().alpha = x, 0f, 0.2f));
            tekiSkillGlow.Insert(0.2f, glow.GetComponent<Image>().DOFade(0, 0.2f).SetEase(Ease.InSine));
            tekiSkillGlow.Insert(0.2f, glow.transform.DOScale(Vector2.one * 1.2f, 0.2f));
            tekiSkillGlow.Insert(0.2f, skillName.GetComponent<Image>().DOFade(0, 0.18f).SetEase(Ease.InSine));

            tekiSkillGlow.OnComplete(() =>
            {
                glow.transform.parent.parent.gameObject.SetActive(false);
            });
        }

        public void OnChangeSkill(int index)
        {
            _levelController._characterController.switchSkillIndex[index] = true;
            _uiController.SetDropSkillButtonStatus(false);

            // The dropped skill's id is the one the drop was made with; the slot's skill is the
            // equipped skill of its index.
            var getSkillId = _levelController._itemController.GetSkillItemController.currentSkillId;
            // The level goes through PlayerPrefs and is read back for the new UserSkill, so both
            // carry the same value.
            // A dropped skill comes at level 1.
            PlayerPrefs.SetInt(EnumDict.ConstantValue.DROP_TEKI_SKILL_LEVEL, 1);

            // ElementAtOrDefault gives null when the index is past the end of the list, so a slot
            // beyond the owned skills is only logged here.
            var changedUserSkill = UserData.Instance.userSkills.userSkills.ElementAtOrDefault(index);

            // A missing old skill is only logged, and UserSkills.Change then refuses the slot.
            if (changedUserSkill == null)
            {
                Debug.LogWarning("☆なんかおかしいよ！");
            }
            else
            {
                // The replaced skill is marked locked before Change puts the dropped one in its
                // slot.
                changedUserSkill.unlocked = false;
            }

            UserData.Instance.userSkills.Change(index, getSkillId, PlayerPrefs.GetInt(EnumDict.ConstantValue.DROP_TEKI_SKILL_LEVEL));
            // The slot's button runs the new skill.
            ResetSkillSlot();

            ResetSkill(index);

            // Filling slot 0 turns normal attacks back on.
            if (index == 0)
            {
                CurrentUser.isNormalAttackEnable = true;
            }

            var skillName = Utils.GetSKillNameString(getSkillId);
            // Slot buttons are found by name counting from 1, so index 0 uses Skill1. The role
            // label comes from SkillRoleNameList keyed by the index.
            var sbText = GameObject.Find("Skill" + (1 + index)).transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>();
            sbText.text = skillName;
            sbText.GetComponent<SkillNameAjuster>().topText.text = UserSkillController.SkillRoleNameList["" + index];

            var spriteIndex = UserSkillController.SkillDic["" + getSkillId];
            var sbImage = GameObject.Find("Skill" + (1 + index)).transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>();
            sbImage.sprite = _levelController._itemController.GetSkillItemController.skillIconSprite[spriteIndex];
            sbImage.SetNativeSize();
            _uiController.uiSkillButtons[index].skillId = getSkillId;

            DespawnDropSkillIdleEffect();
            // The dropped skill is picked up.
            _levelController.DespawnSkillObject();

            // The button flies back to 1.6 above the drop point and shrinks to a tenth of its
            // size.
            _uiController.attemptSkillButtons[6].transform.DOLocalMove(dropSkillPosition + new Vector2(0f, 1.6f), 0.3f)
                .SetEase(Ease.OutCubic);

            _uiController.attemptSkillButtons[6].transform.DOScale(Vector2.one * 0.1f, 0.2f)
                .SetEase(Ease.InBack);

            SaveController.Instance.SaveGame();
        }

        /// <summary>
        /// Disables every part of the slot's button, zeroes the icon and glow scales, makes the
        /// white glow and flash transparent, fills both overlays, and points the icon image at the
        /// icon mask, so the new skill starts from a blank button.
        /// </summary>
        private void ResetSkill(int targetIndex)
        {
            //使えた書き込みをきちんと削除しなきゃあかぬ
            _uiController.uiSkillButtons[targetIndex].uiCoolTimeButton.interactable
                = _uiController.uiSkillButtons[targetIndex].image.maskable
                = _uiController.uiSkillButtons[targetIndex].image.isMaskingGraphic
                = _uiController.uiSkillButtons[targetIndex].image.enabled
                = _uiController.uiSkillButtons[targetIndex].glowImage.enabled
                = _uiController.uiSkillButtons[targetIndex].coolTimeOverlayImage.enabled
                = _uiController.uiSkillButtons[targetIndex].loadingOverlayImage.enabled
                = _uiController.uiSkillButtons[targetIndex].iconMask.enabled
                = false;

            _uiController.uiSkillButtons[targetIndex].uiCoolTimeButton.skillButtonIconImage.transform.localScale
                = _uiController.uiSkillButtons[targetIndex].glowWhiteImage.transform.localScale
                = Vector2.zero;

            _uiController.uiSkillButtons[targetIndex].glowWhiteImage.color
                = _uiController.uiSkillButtons[targetIndex].flashImage.color
                = new Color(255f, 255f, 255f, 0f);

            _uiController.uiSkillButtons[targetIndex].remainText.text = "";

            _uiController.uiSkillButtons[targetIndex].loadingOverlayImage.fillAmount = 1f;
            _uiController.uiSkillButtons[targetIndex].coolTimeOverlayImage.fillAmount = 1f;
            _uiController.uiSkillButtons[targetIndex].preFillAmount = 0f;

            _uiController.uiSkillButtons[targetIndex].uiCoolTimeButton.skillButtonIconImage = _uiController.uiSkillButtons[targetIndex].iconMask;
        }

        private void DespawnDropSkillIdleEffect()
        {
            if (dropSkillIdleEffect != null)
            {
                Utils.DespawnInPool(Consts.POOL_PARTICLES, dropSkillIdleEffect);
            }
        }

        /// <summary>
        /// The reward for the coin controller's current id is added to Candy, shown as a floating
        /// change and saved.
        /// </summary>
        private void UpdateCoinText()
        {
            //該当IDのNbr値を加算
            //現在値に +=
            var coinRewardNbr = new BigInteger(_levelController._coinController.CorrespondingRewardById);
            User.Candy = User.Candy + coinRewardNbr;

            //アニメーションを上書きする処理
            _uiController.candyCountChangeText.text = $"捕 x {BigNumberUtil.ToBigNumber(coinRewardNbr.ToString())}";

            _gameItemController.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Candy, User.Candy);

            SaveController.Instance.SaveGame();
        }

        /// <summary>
        /// Waits two seconds of scaled time, so a pause holds it; Battle then runs its choice
        /// again.
        /// </summary>
        private IEnumerator CallTekiAfterCoinOpenEffect()
        {
            yield return new WaitForSeconds(2.0f);
            playFSM.Transition("Battle");
        }

        //menu-badge
        private void UpdateMenuButtonBadge()
        {
            // The menu badge shows while either the idle bonus or the login bonus can be received.
            if (_idleBonusController.canReceiveIdleBonus || _loginBonusController.canReceiveLoginBonus)
            {
                _uiController.menuBadgeImage.enabled = true;
            }
            else
            {
                _uiController.menuBadgeImage.enabled = false;
            }
        }

        public void CheckBonusCondition()
        {
            // The idle bonus is offered only in Play. canReceiveIdleBonus is cleared and
            // isRewardReceived set once the ad has rewarded.
            if (IsPlayFlowPlay())
            {
                //プレイ中であれば、ログインボーナスの受け取りの提示をしない、例外としては転生時のみ出す
                if (_idleBonusController.canReceiveIdleBonus)
                {
                    //ボーナス付きで広告を見る発動！と想定
                    WatchRewardAd(() =>
                    {
                        _popupController.popupType = EnumDict.PopupType.LOGIN_ITEM;
                        _idleBonusController.isWatchIdleBonusAd = true;
                        // ShowIdleBonus runs only when CheckIdleBonus reports a bonus.
                        if (_idleBonusController.CheckIdleBonus()) _idleBonusController.ShowIdleBonus();

                        //ボーナスの生息を減らしたので、消す
                        _idleBonusController.canReceiveIdleBonus = false;
                        _popupController.isRewardReceived = true;
                    }, rewarded => { }, () => { });
                }
            }
        }

        /// <summary>
        /// Clears the login-processing flag. In Play, it closes the popup and stays in play;
        /// otherwise the scene goes to the title after 1 s.
        /// </summary>
        public void RestartAfterLoginBonus()
        {
            _loginBonusController.isLoginProcessing = false;

            if (IsPlayFlowPlay())
            {
                _popupController.CloseCurrentMenuPopup();

                playFSM.Transition("Play");
            }
            else
            {
                StartCoroutine(FadeOutToScenario(1.0f));
            }
        }

        public void RestartAfterIdleBonus()
        {
            if (IsPlayFlowPlay())
            {
                _popupController.CloseCurrentMenuPopup();

                playFSM.Transition("Play");

            }
            else
            {
                StartCoroutine(FadeOutToScenario(1.0f));
            }
        }

        /// <summary>
        /// The coroutine only schedules a DOTween delayed call and ends after one frame, so
        /// stopping it does not stop the scene load waitSec later.
        /// </summary>
        private IEnumerator FadeOutToScenario(float waitSec = 1.0f)
        {
            DOVirtual.DelayedCall(waitSec, () =>
            {
                GoToScenario();
            });
            yield return null; //空
        }

        public void GoToScenario()
        {
            // LoadSceneAsync defaults to single mode, so TitleScene replaces the current scene and
            // this controller with it.
            SceneManager.LoadSceneAsync("TitleScene");
        }

        /// <summary>
        /// Starts the ad and then registers the callbacks. A reward logs watch_ad, counts the
        /// mission and runs onRewarded. A close without reward hides the loading screen before
        /// onClosed. A failure runs onFailed and then logs a failed watch_ad.
        /// </summary>
        public void WatchRewardAd(Action onRewarded, Action<bool> onClosed, Action onFailed)
        {
            rewardAdController.StartMovie();
            rewardAdController.OnRewarded(() =>
            {
                Debug.LogWarning("IsCalled");
                LogManager.Instance.LogEvent("watch_ad", new Dictionary<string, string>
                {
                    {"reward_ad", null }
                });
                UserData.Instance.AddMissionProgress(EnumDict.MissionConditionType.WatchAd);
                onRewarded();
            });
            rewardAdController.OnClosed((rewarded) =>
            {
                if (!rewarded)
                {
                      HideLoding();
                }
                onClosed(rewarded);
            });
            rewardAdController.OnFail(() =>
            {
                onFailed();
                LogManager.Instance.LogEvent("watch_ad", new Dictionary<string, string>
                {
                    {"reward_ad", "failed" }
                });

            });

        }


        /// <summary>
        /// Callbacks are registered on every call, but an ad is shown only while the manual chance
        /// from StartGameAfterFadeIn is unused. A loaded ad spends the chance. An unloaded one
        /// starts a load and keeps the chance, so a later call can show it.
        /// </summary>
        public void WatchInterstitialAd(Action onEnd, Action onFailed)
        {
            LogManager.Instance.LogEvent("pushAdView", new Dictionary<string, string>
            {
                {"AdType", "INTERSTITIAL" }
            });
            interstitialAdController.OnWatchFinished(() =>
            {
                onEnd();
            }).OnWatchFailed(() =>
            {
                onFailed();
            }).OnLoadFailed(() =>
            {
                onFailed();
            }
            );

            if (interstitialAdController.hasManualOpportunity)
            {
                if (interstitialAdController.IsAdLoaded)
                {
                    interstitialAdController.hasManualOpportunity = false;
                    LogManager.Instance.LogEvent("showAdPoint", new Dictionary<string, string>
                    {
                        {"AdType", "INTERSTITIAL" },
                        {"AdPoint", "MANUAL" }
                    });
                    interstitialAdController.ShowAd();
                }
                else
                {
                    interstitialAdController.LoadAd();
                }
            }
        }

        //レベル
        public void ResetSkillSlot()
        {
            // Each slot's button takes the equipped skill of its index; a slot without one is off.
            var userSkills = UserData.Instance.userSkills.userSkills;
            // For example, 3 owned skills and 5 buttons set up buttons 0 to 2 and hide buttons 3
            // and 4.
            for (int index = 0; index < _skillController.skillButtons.Length; index++)
            {
                if (index < userSkills.Count)
                {
                    _skillController.skillButtons[index].Init(this, _skillController, MasterDataManager.GetSkillDataByid(userSkills[index].id), userSkills[index]);
                }
                _skillController.skillButtons[index].gameObject.SetActive(index < userSkills.Count);
            }
        }

        /// <summary>
        /// Every HitTime seconds each living soldier swings (animator State 3), and the swing lands
        /// on the teki through SendAttack.
        /// </summary>
        public IEnumerator CRC_UpdateTekiAI()
        {
            while (true)
            {
                yield return new WaitForSeconds(HitTime);
                // The list is copied to an array on each pass, so soldiers added or removed
                // meanwhile do not break the loop; soldiers that are not alive are skipped.
                foreach (var soldier in listEnemyBehavs.ToArray())
                {
                    if (soldier.currentState == EnemyBehavior.STATE.ALIVE)
                        soldier.GetComponentInChildren<Animator>().SetInteger("State", 3);
                }
            }
        }

        public IEnumerator CRC_UpdateToysAttack()
        {
            yield break;
        }

        /// <summary>
        /// How many soldiers one spawn brings.
        /// </summary>
        public int GetDuplicateFactor()
        {
            return 1;
        }

        public RuntimeAnimatorController GetBossTypeAnimController(int stageNo)
        {
            return null;
        }

        /// <summary>
        /// Drops a skill the user does not own yet, picked by GetRandomSkillId.
        /// </summary>
        public void MakeSkillObject()
        {
            _levelController.DropSkillObject(GetRandomSkillId());
        }

        public int GetBossCandyType(int stageNo)
        {
            return (int)EnumDict.GameItemType.Candy;
        }

        public BigInteger GetBossCandyAmount(int stageNo)
        {
            return BigInteger.Zero;
        }

        public float GetBossAdditionalRate(int stageNo)
        {
            return 0f;
        }

        //宝箱
        public StageInfo GetStageInfo(bool isChallengeStage, int stageNo)
        {
            return new StageInfo();
        }

        /// <summary>
        /// The coin amount comes from TextManager for the given stage.
        /// </summary>
        public BigInteger GetCoinAmount(int stageNo, bool isNewCoin = false)
        {
            return TextManager.Instance.GetTekiCoin(stageNo);
        }

        public float GetBossRewardCandy(int tekiKind, EnumDict.StageType stageType)
        {
            // The value comes from the enemy data of CurLevel.
            return MasterDataManager.GetEnemyDataByStageNo(CurLevel).Candy;
        }

        public float GetCandyAmount(int tekiKind, EnumDict.StageType stageType)
        {
            return MasterDataManager.GetEnemyDataByStageNo(CurLevel).Candy;
        }

        public EnumDict.GameItemType FromTreasureRewardToGameItemType(EnumDict.TreasureRewardType rewardType)
        {
            // Maps by name: a reward type named Candy becomes GameItemType.Candy. Enum.Parse
            // throws an ArgumentException when GameItemType has no member of that name.
            return (EnumDict.GameItemType)Enum.Parse(typeof(EnumDict.GameItemType), rewardType.ToString());
        }

        //戦闘結果
        public bool IsMainMissionClear()
        {
            return false;
        }

        public void SwitchBossPortalSetActive(bool active)
        {
        }

        /// <summary>
        /// The reward of the next game-over ad and the seconds until the watch count resets.
        /// </summary>
        public (BigInteger reward, int remaintime) GetAdReward()
        {
            return (BigInteger.Zero, 0);
        }

        #region

        private void AutoSave()
        {
            Debug.LogWarning("Status → AutoSave");
            SaveController.Instance.SaveGame();
        }

        //以下は状態確認用の処理
        public bool IsPlayFlowPlay()
        {
            return playFSM.IsInState("Play");
        }

       
   
        public bool IsPlayFlowTeki()
        {
            return playFSM.IsInState("Teki");
        }

       
        public bool IsPlayFlowBoss()
        {
            return playFSM.IsInState("Boss");
        }

        /// <summary>
        /// Unlike the other IsPlayFlow checks, this one reads gameState.
        /// </summary>
        public bool IsPlayFlowKill()
        {
            return gameState.IsInState("RevengeOrVictory");
        }

        public bool IsPlayFlowRevenge()
        {
            return playFSM.IsInState("Revenge");
        }

        public bool IsGameStatePlay()
        {
            // A gameState that is not yet built counts as Play.
            return gameState == null || gameState.IsInState("Play");
        }

        public bool IsGameStatePause()
        {
            // This check and IsGameStateGameOver read gameState directly and throw while it is
            // still null.
            return gameState.IsInState("Pause");
        }

        public bool IsGameStateGameOver()
        {
            return gameState.IsInState("GameOver");
        }

        #endregion

    }
}
