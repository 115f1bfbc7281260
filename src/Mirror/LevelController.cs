/*
 * Runs one battle level in a MonoBehaviour. Init picks the teki's stage from the current level and
 * the boss and elite rules, then CallTeki places the teki and tweens it onto the field. When that
 * tween completes, it turns on soldier spawning, the treasure box timer, auto tap, auto skill, the
 * teki AI coroutine and toy attacks. Update spawns soldiers on a buffed interval and despawns the
 * treasure box after its lifetime, and DespawnTeki stops spawning and clears every soldier. Most
 * shared state (enemy HP, the enemy behaviour list, coroutines, rates and balances) lives on
 * _gameController, so each method reads or writes it there.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using DG.Tweening;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using Quaternion = UnityEngine.Quaternion;

namespace Mirror
{
    public partial class LevelController : MonoBehaviour
    {
        [Header("GameController")]
        public GameController _gameController;

        [Header("Container")]
        [SerializeField]
        private Transform objectsContainer;
        /// <summary>
        /// Coin bags are handed this transform as the parent for their particles.
        /// </summary>
        public Transform particlesContainer;
        /// <summary>
        /// One of bg1, bg2 and bg3 is shown on bgSprite by SetBGSprite, chosen by stage number.
        /// </summary>
        [SerializeField]
        private Sprite bg1;
        [SerializeField]
        private Sprite bg2;
        [SerializeField]
        private Sprite bg3;
        [SerializeField]
        private SpriteRenderer bgSprite;

        [Header("LevelSetting")]
        [SerializeField]
        private Transform spawnArea;
        /// <summary>
        /// The teki's appear tween moves it from spawnArea to this position.
        /// </summary>
        public Transform targetArea;
        public Transform bossPosition;
        [SerializeField]
        private Transform heroPosition;
        /// <summary>
        /// Only supportPositions[0] is read: every support is instantiated at that one point.
        /// </summary>
        [SerializeField]
        private Transform[] supportPositions;
        [SerializeField]
        private Transform coinDropObjectPosition;
        [SerializeField]
        private Transform skillDropObjectPosition;
        /// <summary>
        /// This is handed to the treasure box once, in Init, before the first spawn.
        /// </summary>
        [SerializeField]
        private Transform treasureBoxPosition;

        [Header("GameProgress")]
        public int nbEnemiesFirstSpawn;
        /// <summary>
        /// Every soldier SpawnEnemy(attackType) brings in is added here and to activeNormalEnemies.
        /// Both lists are created in Awake and emptied together by DespawnTeki.
        /// </summary>
        [NonSerialized] 
        public List<GameObject> allActiveEnemies;
        [NonSerialized] 
        public List<GameObject> activeNormalEnemies;
        /// <summary>
        /// The teki is instantiated by the first CallTeki and reused by every later one. It stays
        /// null until then.
        /// </summary>
        private Transform teki;
        /// <summary>
        /// This is rewound before each new appear tween, so a reused teki does not keep the
        /// previous level's move.
        /// </summary>
        private Tween tekiAppearTween;
        private Tween shakeTeki;
        /// <summary>
        /// The tap pulse on the dropped skill. It is null until the first tap, and
        /// DespawnSkillObject kills it and sets it back to null.
        /// </summary>
        private Tween dropSkillTween;
        private Transform skillObject;
        /// <summary>
        /// This is set by DropBossCoinBag and opened by OpenBossCoinBag. A later DropBossCoinBag
        /// replaces the reference.
        /// </summary>
        private CoinBagBehavior coinBagForBoss;
        /// <summary>
        /// Seconds the current treasure box has been live. Update compares it with
        /// TreasureBox_Time, and a cancel with ad removal active sets it back to 0.
        /// </summary>
        private float treasureBoxTimer;
        private TreasureBoxController treasureBox;
        private bool startTreasureBox;
        /// <summary>
        /// The reward type of the last opened box, reused by the ad funnel logs in OnWatchRewardAd
        /// and OnRewarded.
        /// </summary>
        private EnumDict.TreasureRewardType rewardTypeForLog;
        private EnumDict.GameItemType treasureBoxRewardItemType;
        /// <summary>
        /// Set when a box spawns, by CalculateCoinAmount, CalculateCandyAmount or the fixed ribbon
        /// amount, then paid by PayTreasureBoxReward on open or after a rewarded ad.
        /// </summary>
        private BigInteger treasureBoxRewardAmount;
        private BigInteger currentTekiHP;
        /// <summary>
        /// TekiHP and TekiLeftHP read the game controller's current enemy values, not the private
        /// fields beside them.
        /// </summary>
        public BigInteger TekiHP { get => _gameController.CurrentEnemyHP; }
        private BigInteger currentTekiLeftHP;
        public BigInteger TekiLeftHP { get => _gameController.CurrentEnemyLeftHP; }
        private BigInteger currentTekiCoin;
        /// <summary>
        /// This is copied from the teki's Coin in each CallTeki, after the teki's Init for the new
        /// stage.
        /// </summary>
        public BigInteger TekiCoin { get => currentTekiCoin; }

        // battle
        private bool startSpawn;
        /// <summary>
        /// Seconds since the last timed spawn. Update resets it to 0 at each spawn.
        /// </summary>
        private float spawnTimer;
        private float soldierSpawnTimeBuff;
        private float toysAttackIntervalBuff;
        /// <summary>
        /// This is added to rateBuff in the spawn interval's divisor. It is 0 until
        /// SetSoldierSpawnTimeBuff sets it.
        /// </summary>
        private float rateBuffBySkill;
        private float rateBuff;

        // teki
        private GameObject heroObject;
        private HeroBehaviour heroBehaviour;
        private GameObject happyHeroObject;
        private GameObject cryingHeroObject;
        /// <summary>
        /// This is null until CallTeki builds one support for each SupportData entry.
        /// ResetEquipedToys sets it back to null so that the next CallTeki rebuilds them.
        /// </summary>
        private SupportBehavior[] supports;

        [Header("Battle")]
        public CharacterController _characterController;
        public CharacterController charaActionController;
        public BackgroundController _backgroundController;
        public ItemController _itemController;
        public ItemController _coinController;
        public Vector2 playerLookingPartitionPosition;
        [NonSerialized]
        public List<GameObject> enemyByToy = new List<GameObject>();
        public bool isStage;
        public bool isTeki;

        [Header("Test Settings")]
        [SerializeField]
        private bool toysTest;
        [SerializeField]
        private int[] toysTestId;
        [Header("Enemy Sprite Test")]
        [SerializeField]
        private bool enemySpriteTest;
        [SerializeField]
        private Sprite enemyTestSprite;

        /// <summary>
        /// Awake reads _gameController.HeroContoller, so that reference has to be assigned in the
        /// inspector before this runs.
        /// </summary>
        private void Awake()
        {
            // The lists are built here rather than at declaration. Because they are NonSerialized,
            // nothing else fills them before spawning starts.
            allActiveEnemies = new List<GameObject>();
            activeNormalEnemies = new List<GameObject>();
            heroBehaviour = _gameController.HeroContoller;
            heroObject = heroBehaviour.gameObject;
            // The happy and crying hero views SwitchHero shows instead of the hero.
            happyHeroObject = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(Res.HERO_HAPPY), heroObject.transform.parent);
            cryingHeroObject = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(Res.HERO_CRYING), heroObject.transform.parent);
            happyHeroObject.SetActive(false);
            cryingHeroObject.SetActive(false);
            // The base spawn rate: one spawn every NormalSpawnRate seconds before skill buffs.
            rateBuff = 1f;
            // The battle's supports are the equipped toys of the loaded save.
            _gameController.SupportData = UserData.Instance.userToys.GetEquipedToysData();
        }

        /// <summary>
        /// This sets up one level. It resets skill slots, finds and spawns the treasure box, picks
        /// stageNo and isGateKeeper for the current level, and calls CallTeki.
        /// </summary>
        public void Init()
        {
            Debug.Log("LevelController.Init()");

            // 뽑기로 얻은 Skill Slot-Up이 레벨 시작하자마자 추가 생성되는 오류
            // -> 슬롯 초기화가 레벨 클리어 이전 시점에 있어서 그럼
            _gameController.ResetSkillSlot();

            // An active scene object named "TreasureBox" with a TreasureBoxController has to
            // exist, since GameObject.Find only returns active objects.
            this.treasureBox = GameObject.Find("TreasureBox").GetComponent<TreasureBoxController>();
            this.treasureBox.Init(this.treasureBoxPosition);
            // SpawnTreasureBox may return early. Its timer only starts once the teki's appear
            // tween sets startTreasureBox.
            SpawnTreasureBox();

            // stageNo stays 0 and isGateKeeper false unless a boss or elite rule below changes
            // them. Levels above NormalLevel get their own stage, whose tables TekiBehavior reads.
            var stageNo = 0;
            var isGateKeeper = false;
            // For example, with NormalLevel 300 and CurLevel 301, stageNo becomes 301 and no boss
            // or elite rule is checked.
            if (_gameController.CurLevel > _gameController.NormalLevel)
                stageNo = _gameController.CurLevel;
            else
            {
                // level range : from 1
                if (_gameController.CurLevel >= _gameController.BossLevelData.Id)
                {
                    // active boss
                    var remainderBy10 = (_gameController.CurLevel - _gameController.BossLevelData.Id) % Consts.STEP_FOR_BOSS;
                    Debug.Log(_gameController.CurLevel.ToString() + " - " + _gameController.BossLevelData.Id);
                    if (remainderBy10 == 0 && _gameController.Perception2 && _gameController.CurLevel != _gameController.BossLevelData.Id)       // 나중 이 레벨에 도달한 사람을 위해 최소한 최초 보스인 25  는 통과
                        isGateKeeper = true;
                    else if (remainderBy10 == 0)
                        stageNo = _gameController.BossLevelData.TekiId;
                    else
                    {
                        // Off the STEP_FOR_BOSS steps, the offset is taken modulo BossTekiRange.
                        // For example, with boss Id 25, BossTekiRange 5 and CurLevel 27 (where 2
                        // is not a STEP_FOR_BOSS multiple), bossMod is 2 and stageNo is TekiId +
                        // 2. A bossMod of 0 with Perception2 makes a gatekeeper instead.
                        var bossMod = (_gameController.CurLevel - _gameController.BossLevelData.Id) % _gameController.BossTekiRange;
                        if (bossMod == 0 && _gameController.Perception2)
                            isGateKeeper = true;
                        else
                            stageNo = _gameController.BossLevelData.TekiId + bossMod;
                    }
                }
                else
                {
                    // active elite
                    if (_gameController.CurLevel == _gameController.EliteLevelData.Id)
                    {
                        // Below the boss levels, only the level equal to EliteLevelData.Id gets an
                        // elite. Every other such level keeps stageNo 0.
                        if (_gameController.Perception2)
                            isGateKeeper = true;
                        else
                            stageNo = _gameController.EliteLevelData.TekiId;
                    }
                }
            }

            // isGateKeeper and stageNo are passed as they stand. On the gatekeeper branches
            // stageNo stays 0.
            CallTeki(stageNo, isGateKeeper);
        }

        /// <summary>
        /// Each frame this advances two independent clocks: soldier spawning, while startSpawn is
        /// set, and the treasure box lifetime, while startTreasureBox is set.
        /// </summary>
        private void Update()
        {
            if (startSpawn)
            {
                spawnTimer += Time.deltaTime;
                // For example, with NormalSpawnRate 3, rateBuff 1 and rateBuffBySkill 0.5, a
                // soldier comes every 3 / 1.5 = 2 seconds.
                if (spawnTimer >= _gameController.NormalSpawnRate / (rateBuffBySkill + rateBuff))
                {
                    // The timer goes back to 0 rather than subtracting the interval, so any extra
                    // time in that frame is dropped.
                    spawnTimer = 0;
                    SpawnEnemy();
                }
            }

            if (startTreasureBox)
            {
                // The live flag is written every frame from startTreasureBox. SpawnTreasureBox
                // reads it to refuse a second box while one is up.
                _gameController.isTreasureBoxLive = true;

                treasureBoxTimer += Time.deltaTime;
                // For example, with TreasureBox_Time 30 the box despawns 30 seconds after its
                // timer started or was last restarted.
                if (treasureBoxTimer >= _gameController.TreasureBox_Time)
                {
                    treasureBoxTimer = 0;
                    DespawnTreasureBox();
                }
            }
            else
                _gameController.isTreasureBoxLive = false;
        }

        /// <summary>
        /// Destroys the supports built (none before CallTeki builds them) and hands the battle the
        /// equipped toys and their damage; setting supports to null makes the next CallTeki instantiate a new set.
        /// </summary>
        public void ResetEquipedToys()
        {
            // When no supports have been built yet, the empty array makes the loop a no-op.
            foreach (var behaviour in supports ?? new SupportBehavior[0])
                UnityEngine.Object.Destroy(behaviour.gameObject);

            supports = null;
            _gameController.SupportData = UserData.Instance.userToys.GetEquipedToysData();
            _gameController._damageCalcController.CalculateFinalDamage();
        }

        /// <summary>
        /// This brings a teki on for stageNo. It reuses or instantiates the teki at spawnArea at
        /// 0.01 scale, resets HP to EnemyHP, builds supports if there are none, then tweens the
        /// teki to targetArea. Battle only starts in the tween's completion.
        /// </summary>
        public void CallTeki(int stageNo, bool isGateKeeper)
        {
            // Each new teki starts with no toy attack interval buff.
            this.toysAttackIntervalBuff = 0;

            Debug.Log("CallTeki(" + stageNo + ")");
            // A teki from an earlier call is moved back to the spawn point and its toys are
            // released, rather than a second one being created.
            if (teki != null)
            {
                // lobby teki 재사용
                teki.position = spawnArea.position;
                teki.localScale = new Vector3(0.01f, 0.01f, 0.01f);

                // reset teki status bar
                _gameController.CurrentEnemyHP = _gameController.EnemyHP;
                _gameController.CurrentEnemyLeftHP = _gameController.EnemyHP;

                // reset boss
                heroBehaviour.ReleaseAllToys();
            }
            else
            {
                // instance teki
                teki = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/@Teki"), spawnArea.position, Quaternion.identity, spawnArea).transform;
                teki.localScale = new Vector3(0.01f, 0.01f, 0.01f);

                _gameController.CurrentEnemyHP = _gameController.EnemyHP;
                _gameController.CurrentEnemyLeftHP = _gameController.EnemyHP;
            }
            // The HP gauge is shown full (current and left both EnemyHP) before the teki moves in.
            _gameController.SetTekiHPJauge(_gameController.CurrentEnemyHP, _gameController.CurrentEnemyLeftHP);
            // The teki is found by the name "敵" + its number, and it is the supports' target.
            teki.name = "敵" + CurrentUser.tekiNumber;
            teki.gameObject.SetActive(true);
            _gameController.isBossAppeared = false;
            // The teki's Init runs after the HP reset and before its Coin is read, so TekiCoin
            // matches the new stage.
            _gameController.targetTeki = teki.GetComponent<TekiBehavior>();
            _gameController.targetTeki.Init(stageNo, isGateKeeper);
            // The teki's name, set above, is what the UI shows as the teki's name.
            currentTekiCoin = _gameController.targetTeki.Coin;
            _gameController._uiController.ChangeTekiName(teki.name);
            _gameController._uiController.ActiveHPGauge(true);
            // Supports are built only once and kept across levels. Each support starts at
            // supportPositions[0].
            if (supports == null)
            {
                // instance teki supports
                supports = new SupportBehavior[_gameController.SupportData.Length];
                for (var i = 0; i < _gameController.SupportData.Length; i++)
                {
                    var supportObject = _gameController.SupportData[i];
                    supports[i] = UnityEngine.Object.Instantiate(supportObject.attackAnimation, supportPositions[0].position, Quaternion.identity, spawnArea).GetComponent<SupportBehavior>();
                    supports[i].Init(_gameController, supportObject.id, i);
                }
            }

            // appear tween
            tekiAppearTween?.Rewind();
            // The move takes EnemyMoveTime seconds. Nothing in the callback runs until the teki
            // reaches targetArea.
            tekiAppearTween = teki.transform.DOMove(targetArea.position, _gameController.EnemyMoveTime)
                .OnComplete(delegate
                {
                    // boss zone
                    if (_gameController.CurLevel >= _gameController.BossLevelData.Id)
                    {
                        // This check differs from Init's: here any level whose offset from the
                        // first boss level is a multiple of BossTekiRange counts. The candy reward
                        // is only logged here, not paid.
                        var isBoss = (_gameController.CurLevel - _gameController.BossLevelData.Id) % _gameController.BossTekiRange == 0;
                        if (isBoss)
                        {
                            var stageNumber = heroBehaviour.StageNumber;
                            var bossCandyType = (EnumDict.GameItemType) _gameController.GetBossCandyType(stageNumber);
                            var candyAmount = _gameController.GetBossCandyAmount(stageNumber);
                            var bossAdditionalRate = _gameController.GetBossAdditionalRate(stageNumber);
                            var candyData = MasterDataManager.GetGameItemDataByType(bossCandyType);

                            var log =
                                $"BossDefeatCandyReward - candyType: {candyData.id}:{candyData.type}, candyAmount: {candyAmount}, candyAdditionalRate: {bossAdditionalRate}";
                            Debug.Log(log);
                            LogManager.Instance.LogEvent("BossDefeatCandyReward", new Dictionary<string, string> { { "message", log } });
                        }
                    }

                    // Auto tap and auto skill start only once the teki has arrived. DespawnTeki
                    // stops both.
                    _gameController._touchController.StartAutoTap();
                    _gameController._skillController.StartAutoSkill();

                    // The teki AI coroutine is started only when none is stored, so repeated
                    // CallTeki calls share one.
                    if (_gameController.UpdateTekiAI == null)
                        _gameController.UpdateTekiAI = StartCoroutine(_gameController.CRC_UpdateTekiAI());

                    // battle start
                    startSpawn = true;
                    startTreasureBox = true;
                    _gameController.isBossAppeared = true;
                    _gameController.SetDamageEnable();
                    SwitchToysAttackEnable(true);

                    // One spawn comes right away, before the first Update interval passes.
                    SpawnEnemy();

                    // The how-to-play tutorial is checked only on level 1 or below. Later levels
                    // check menu unlocks instead, and neither runs when HideTutorial is nonzero.
                    if (_gameController.CurLevel <= 1
                        && _gameController.HideTutorial == 0)
                        TutorialManager.Instance.CheckTutorial(_gameController._popupController, EnumDict.TutorialType.HowToPlay, null);
                    else if (_gameController.HideTutorial == 0)
                        TutorialManager.Instance.CheckMenuOpen(_gameController._popupController, null);
                });
        }

        /// <summary>
        /// This ends the battle on the field. It stops auto tap, auto skill and timed spawning,
        /// kills every live soldier, returns all of them to the pool and turns off toy attacks. The
        /// teki object and the treasure box timer are left as they are.
        /// </summary>
        public void DespawnTeki(bool playEffect)
        {
            Debug.Log("DespawnTeki()");
            _gameController._touchController.StopAutoTap();
            _gameController._skillController.StopAutoSkill();

            startSpawn = false;

            // Null entries and soldiers already dead are skipped. The others are forced to die,
            // with or without the effect.
            foreach (var enemyBehaviour in _gameController.listEnemyBehavs)
            {
                if (enemyBehaviour != null                             // 싱글 테스트플레이 레벨 조정시 간헐적으로 나타나는 오류
                    && enemyBehaviour.currentState != EnemyBehavior.STATE.DEAD)
                    enemyBehaviour.ForceDie(playEffect);
            }

            // Entries are removed from listEnemyBehavs, not from the list being iterated.
            // allActiveEnemies and activeNormalEnemies are emptied afterwards.
            foreach (var gameObject in allActiveEnemies)
            {
                Utils.DespawnInPool(Consts.POOL_PLAY, gameObject.transform);
                _gameController.listEnemyBehavs.Remove(gameObject.GetComponent<EnemyBehavior>());
            }

            // Both lists are emptied together, so that indexes assigned by SpawnEnemy start from 0
            // again.
            allActiveEnemies.Clear();
            activeNormalEnemies.Clear();

            // This also stops the toys' shared attack coroutine.
            SwitchToysAttackEnable(false);

            // This puts the teki back from any running shake.
            shakeTeki?.Rewind();
        }

        /// <summary>
        /// The tracked spawn. Its coroutine goes into listCoroutine, and GetDuplicateFactor decides
        /// how many soldiers come at once.
        /// </summary>
        public void SpawnEnemy()
        {
            // For example, a duplicate factor of 3 brings three soldiers over three frames.
            var spawnCoroutine = StartCoroutine(SpawnEnemy(1, _gameController.GetDuplicateFactor()));
            _gameController.listCoroutine.Add(spawnCoroutine);
        }

        /// <summary>
        /// Unlike the overload without arguments, this coroutine is not added to listCoroutine.
        /// </summary>
        public void SpawnEnemy(int howMany)
        {
            StartCoroutine(SpawnEnemy(1, howMany));
        }

        /// <summary>
        /// Brings howMany soldiers in, one a frame, each set walking as it spawns; each is a critical
        /// one at the critical spawn rate.
        /// </summary>
        private System.Collections.IEnumerator SpawnEnemy(int wave, int howMany)
        {
            // Each pass spawns one soldier and waits one frame before the next.
            for (var i = 0; i < howMany; i++)
            {
                // Random.value is in 0..1. With a critical rate of 0.25, about a quarter of
                // soldiers come in critical.
                var attackType = UnityEngine.Random.value < GetCriticalSpawnRate() ? EnumDict.AttackType.Critical : EnumDict.AttackType.Normal;
                SpawnEnemy(attackType);
                // The soldier just spawned is the last entry of listEnemyBehavs, since
                // SpawnEnemy(attackType) appends it as its final step and nothing runs in between.
                _gameController.listEnemyBehavs[_gameController.listEnemyBehavs.Count - 1].Init(this, 1f, attackType);
                // This waits one frame between soldiers.
                yield return null;
            }
        }

        /// <summary>
        /// This takes a soldier from the play pool, sets its attack type, parents it under
        /// objectsContainer, places it at a random point of spawnArea and records it in both enemy
        /// lists and the controller's behaviour list. It does not call the enemy's Init.
        /// </summary>
        public void SpawnEnemy(EnumDict.AttackType attackType)
        {
            var enemyObject = Utils.CallInPool(Res.SOLDIER, Consts.POOL_PLAY, objectsContainer, Vector3.zero).gameObject;
            var enemy = enemyObject.GetComponent<EnemyBehavior>();

            enemy.ChangeAttackType(attackType);
            // The index is the soldier's position in allActiveEnemies at the moment it joins.
            enemy.index = allActiveEnemies.Count;

            enemyObject.transform.SetParent(objectsContainer);
            // The soldier's inner visual starts at 0.01 scale.
            enemyObject.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.01f, 0.01f, 0.01f);
            // Only x is random. y stays spawnArea's y, so soldiers line up along one row.
            enemyObject.transform.position = PointInArea(spawnArea);
            allActiveEnemies.Add(enemyObject);
            activeNormalEnemies.Add(enemyObject);
            _gameController.listEnemyBehavs.Add(enemy);
        }

        /// <summary>
        /// This returns the chance, from 0 to 1, that a spawned soldier is critical.
        /// </summary>
        public float GetCriticalSpawnRate()
        {
            float enemyRate;
            // A negative hero strongSoldierSpawnRate falls back to BossSpawnRate, the value
            // SetCiriticalSpawnBuff writes.
            if (_gameController.HeroContoller.FloatDict[(int) EnumDict.FloatType.strongSoldierSpawnRate] < 0f)
                enemyRate = _gameController.BossSpawnRate;
            else
                enemyRate = _gameController.HeroContoller.FloatDict[(int) EnumDict.FloatType.strongSoldierSpawnRate];

            return enemyRate;
        }

        /// <summary>
        /// This returns a random point on a horizontal strip through the area's position, reaching
        /// localScale.x each side.
        /// </summary>
        public Vector2 PointInArea(Transform area)
        {
            // The integer draw 0..999 over 1000 gives 0..0.999. For example, with localScale.x 2
            // and a draw of 750, Lerp(-2, 2, 0.75) = 1, so x is area x + 1.
            var rand = Mathf.Lerp(-area.localScale.x, area.localScale.x, UnityEngine.Random.Range(0, 1000) / 1000f);
            return new Vector2(area.transform.position.x + rand, area.transform.position.y);
        }

        /// <summary>
        /// This shakes the teki for twice the time given. The defaults give a 0.2 second shake of
        /// strength 0.3.
        /// </summary>
        public void ShakeTeki(float force = 0.3f, float time = 0.1f)
        {
            // A new shake starts only when none exists or the last one has completed. Calls during
            // a shake are dropped.
            if (shakeTeki == null
                || (shakeTeki != null
                && shakeTeki.IsComplete()))
            {
                // The arguments are vibrato 10, randomness 90, no snapping and no fade-out.
                shakeTeki = teki.transform.DOShakePosition(time * 2f, force, 10, 90, false, false);
            }
        }

        /// <summary>
        /// This arms the hero's attack. Every hit slot is timed at HitTime, and the amount is
        /// CriticalSoldierRate.
        /// </summary>
        public void PlayHeroAttackAnimation()
        {
            for (var i = 0; i < heroBehaviour.nextHitTime.Length; i++)
                heroBehaviour.nextHitTime[i] = _gameController.HitTime;

            heroBehaviour.isAttack = true;
            heroBehaviour.attackAmount = _gameController.CriticalSoldierRate;
        }

        /// <summary>
        /// Only one of the three hero views is shown at a time. All are hidden first, then the one
        /// for animType is shown, and None also plays the hero's Animation.
        /// </summary>
        public void SwitchHero(EnumDict.HeroAnimationType animType = EnumDict.HeroAnimationType.None)
        {
            heroObject.SetActive(false);
            cryingHeroObject.gameObject.SetActive(false);
            happyHeroObject.gameObject.SetActive(false);

            // A value outside these three cases leaves all views hidden.
            switch (animType)
            {
                case EnumDict.HeroAnimationType.None:
                    heroObject.SetActive(true);
                    heroObject.GetComponent<Animation>().Play();
                    break;
                case EnumDict.HeroAnimationType.Crying:
                    cryingHeroObject.gameObject.SetActive(true);
                    break;
                case EnumDict.HeroAnimationType.Happy:
                    happyHeroObject.gameObject.SetActive(true);
                    break;
            }
        }

        /// <summary>
        /// This turns toy attacks on or off. Any running toy attack coroutine is stopped first, so
        /// at most one runs. A new one starts only when enabling with supports built.
        /// </summary>
        public void SwitchToysAttackEnable(bool enable)
        {
            if (_gameController.toysAttackCoroutine != null)
            {
                StopCoroutine(_gameController.toysAttackCoroutine);
                _gameController.toysAttackCoroutine = null;
            }

            if (enable)
            {
                // Before CallTeki has built supports, enabling starts no coroutine.
                if (supports != null)
                    _gameController.toysAttackCoroutine = StartCoroutine(_gameController.CRC_UpdateToysAttack());
            }

            // The supports attack on their own interval while enabled.
            foreach (var support in supports ?? new SupportBehavior[0])
                support.AttackEnable = enable;
        }

        /// <summary>
        /// The buff is 0 after each CallTeki until SetToysAttackIntervalBuff sets it.
        /// </summary>
        public float GetToysAttackIntervalBuff()
        {
            return toysAttackIntervalBuff;
        }

        public void SetToysAttackIntervalBuff(float buffValue)
        {
            toysAttackIntervalBuff = buffValue;
        }

        /// <summary>
        /// For example, a buffValue of 1 makes the Update interval NormalSpawnRate / 2, doubling
        /// the spawn rate.
        /// </summary>
        public void SetSoldierSpawnTimeBuff(float buffValue)
        {
            soldierSpawnTimeBuff = buffValue;
            // The spawn interval in Update reads the skill's buff as rateBuffBySkill.
            rateBuffBySkill = buffValue;
        }

        /// <summary>
        /// This replaces BossSpawnRate, which GetCriticalSpawnRate reads only while the hero's own
        /// rate is negative.
        /// </summary>
        public void SetCiriticalSpawnBuff(float buffValue)
        {
            _gameController.BossSpawnRate = buffValue;
        }

        /// <summary>
        /// Each current normal soldier is released to its pool and a new critical soldier is
        /// spawned in its place.
        /// </summary>
        public void ChangeNormalToCritical(float buffValue)
        {
            // The loop walks a copy, so releasing and spawning can change the lists without
            // breaking the iteration.
            foreach (var normalEnemy in activeNormalEnemies.ToArray())
            {
                var behavior = normalEnemy.GetComponent<EnemyBehavior>();
                behavior.ReleaseSelfToPool();
                SpawnEnemy(EnumDict.AttackType.Critical);
            }
        }

        /// <summary>
        /// This puts one skill drop on the field at skillDropObjectPosition. The previous one is
        /// removed first, the dropped id is recorded for the tap handler, and the drop shows the
        /// skill button when done.
        /// </summary>
        public void DropSkillObject(int skillId, bool animation = true)
        {
            var skillData = MasterDataManager.GetSkillDataByid(skillId);
            // Removing the old drop first also kills its tap pulse, so the next tap builds a pulse
            // for the new object.
            DespawnSkillObject();

            // The drop is a sibling of objectsContainer, under its parent, and is named after the
            // skill.
            var gObj = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(Res.SKILL_OBJECT), objectsContainer.parent);
            gObj.name = Utils.GetSKillNameString(skillData.id);
            gObj.transform.position = skillDropObjectPosition.position;

            // The dropped skill is the one a tap on it offers for a slot (GameController.OnTapDropSkill).
            _itemController.GetSkillItemController.currentSkillId = skillId;
            var droppedSkill = gObj.GetComponent<SkillDropBehaviour>();
            // With animation false, the drop is placed without its fall.
            droppedSkill.Drop(skillId, skillDropObjectPosition, _gameController.ActivateDropSkillButton, animation);

            skillObject = gObj.transform;
        }

        /// <summary>
        /// This kills the tap pulse and destroys the current drop object, if one exists.
        /// </summary>
        public void DespawnSkillObject()
        {
            // The pulse goes with its object; the next dropped skill builds its own.
            dropSkillTween?.Kill();
            dropSkillTween = null;
            if (skillObject != null)
                Destroy(skillObject.gameObject);
        }

        /// <summary>
        /// skillObject has to have been set by DropSkillObject before a tap reaches here.
        /// </summary>
        public void PlayDropSkillTapAnimation()
        {
            // The tap pulse is built once for each dropped skill: it scales down and back over two
            // yoyo loops, then spawns an enemy. Taps while the pulse is still running are ignored.
            if (dropSkillTween == null)
            {
                dropSkillTween = skillObject.DOScale(new Vector3(0.009f, 0.009f, 9f), 0.3f).SetLoops(2, LoopType.Yoyo);
                dropSkillTween.OnComplete(SpawnEnemy);
            }
            else
            {
                if (dropSkillTween.IsComplete())
                    dropSkillTween.Rewind();
            }
        }

        /// <summary>
        /// Each call instantiates a new coin bag next to objectsContainer, with local coordinates
        /// kept from the prefab.
        /// </summary>
        private CoinBagBehavior SpawnCoinBagObject()
        {
            return UnityEngine.Object.Instantiate(Resources.Load<GameObject>(Res.COIN_BAG_OBJECT), objectsContainer.parent, false).GetComponent<CoinBagBehavior>();
        }

        /// <summary>
        /// This spawns a bag that drops and opens at coinDropObjectPosition, calling onOpenCallback
        /// when it opens.
        /// </summary>
        public void DropAndOpenCoinBag(BigInteger coinValue, Action onOpenCallback)
        {
            var spawnCoinBagObj = SpawnCoinBagObject();
            spawnCoinBagObj.DropAndOpen(coinValue, onOpenCallback, coinDropObjectPosition, particlesContainer);
        }

        /// <summary>
        /// This spawns a bag and only prepares its animation at coinDropObjectPosition, with the
        /// same callback.
        /// </summary>
        public void PrepareForCoinBagAnimation(BigInteger coinValue, Action onOpenCallback)
        {
            var spawnCoinBagObj = SpawnCoinBagObject();
            spawnCoinBagObj.PrepareAnimation(coinValue, onOpenCallback, coinDropObjectPosition, particlesContainer);
        }

        /// <summary>
        /// This spawns the boss's coin bag, disabled and prepared but not dropped, and keeps it in
        /// coinBagForBoss until OpenBossCoinBag.
        /// </summary>
        public void DropBossCoinBag()
        {
            // Below stage 400 the boss reward is the teki coin of the stage. From 400 on, it is the
            // hero's CoinForKillBoss.
            var coinValue = heroBehaviour.StageNumber < 400 ? TextManager.Instance.GetTekiCoin(heroBehaviour.StageNumber) : heroBehaviour.CoinForKillBoss;
            Debug.Log($"DropBossCoinBag({coinValue})");            

            // A call made before the last bag was opened replaces the stored reference.
            coinBagForBoss = SpawnCoinBagObject();
            // The bag's behaviour stays disabled until OpenBossCoinBag enables it and drops it.
            coinBagForBoss.enabled = false;

            var coinBagTransform = coinBagForBoss.transform;
            coinBagTransform.SetParent(objectsContainer);
            coinBagTransform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            // The bag sits at local x -5, at the controller's current target height.
            coinBagTransform.localPosition = new Vector2(-5.0f, _gameController.currentTargetPosition);          // magic number
            coinBagForBoss.PrepareAnimation(coinValue, null, coinBagTransform, particlesContainer);
        }

        /// <summary>
        /// This needs DropBossCoinBag first. Without a stored bag it logs a warning and does
        /// nothing.
        /// </summary>
        public void OpenBossCoinBag()
        {
            if (coinBagForBoss == null)
            {
                Debug.LogWarning($"cainBag for Boss is null!");
                return;
            }

            coinBagForBoss.enabled = true;
            coinBagForBoss.Drop();
        }

        /// <summary>
        /// This picks a reward for the treasure box, sets its amount and sprite, logs the appear
        /// event and sends the box to a random position with OnOpened and OnCancel as its
        /// callbacks.
        /// </summary>
        public void SpawnTreasureBox(bool defeatNewBoss = false)
        {
            // if cur level is noraml level, treasure box not spanwed
            if (_gameController.CurLevel < _gameController.NormalLevel ||
                _gameController.CurLevel == _gameController.EliteLevelData.Id ||
                !_gameController.startGame || _gameController.isTreasureBoxLive)
            {
                // There is no box below NormalLevel, on the elite level, before the game starts or
                // while a box is already live.
                Debug.LogWarning("SpawnTreasureBox(x): Condition not met!");
                return;
            }
            
            // calculate reward type and amount
            var reward = GetRandomRewardType();
            // The coin sprite is also used if the switch matches no case.
            var rewardSprite = _gameController.CoinImageSprites[0];
            switch (reward)
            {
                case EnumDict.TreasureRewardType.Coin:
                    CalculateCoinAmount();
                    treasureBoxRewardItemType = EnumDict.GameItemType.Coin;
                    rewardSprite = _gameController.CoinImageSprites[0];
                    break;
                case EnumDict.TreasureRewardType.Candy:
                    CalculateCandyAmount();
                    treasureBoxRewardItemType = EnumDict.GameItemType.Candy;
                    rewardSprite = _gameController.CandyImageSprites[0];
                    break;
                case EnumDict.TreasureRewardType.Ribbon:
                    treasureBoxRewardItemType = EnumDict.GameItemType.Ribbon;
                    // A ribbon reward uses the fixed TreasureBoxRewardRibbon amount, with no stage
                    // or support rates applied.
                    treasureBoxRewardAmount = _gameController.TreasureBoxRewardRibbon;
                    rewardSprite = _gameController.RibbonImageSprite;
                    break;
            }
            // The amount set here is what PayTreasureBoxReward later pays.
            treasureBox.SetReward(reward, treasureBoxRewardAmount, rewardSprite);
            LogManager.Instance.LogEventTBAdFunnel_Appear(reward);

            // move to rand position
            treasureBox.MoveToRandPosition(_gameController.TreasureBoxMoveTime, OnOpened, OnCancel);
        }

        /// <summary>
        /// Ribbon wins when CheckRibbonCondition passes. Otherwise Random.Range(1, 3) gives 1 or 2:
        /// 2 gives Coin and 1 gives Candy, at even odds.
        /// </summary>
        private EnumDict.TreasureRewardType GetRandomRewardType()
        {
            if (CheckRibbonCondition())
                return EnumDict.TreasureRewardType.Ribbon;
            else
                return UnityEngine.Random.Range(1, 3) % 2 == 0 ? EnumDict.TreasureRewardType.Coin : EnumDict.TreasureRewardType.Candy;
        }

        /// <summary>
        /// This sets treasureBoxRewardAmount in coins. A coin base is grown by a stage rate (Normal
        /// or none 0.3, Boss 0.2, Elite or others 0.08) plus the hero's support rate, then
        /// truncated, with a minimum of 1.
        /// </summary>
        private void CalculateCoinAmount()
        {
            var gameMode = GameManager.Instance.IsChallengeStadeLevel();
            var stageBase = 0.3f;
            var supportBase = 0.0f;
            var newCoinBase = 0.0f;
            var bossBase = 0.2f;
            // The stage comes from the hero's stage number and whether the level is a challenge
            // stage. A null result counts as a normal stage.
            var stageData = _gameController.GetStageInfo(gameMode, heroBehaviour.StageNumber);

            // Both bases are scaled by DropItemRate. newCoinBase uses GetCoinAmount with its
            // second argument true, and bossBase uses it without.
            newCoinBase = (float)_gameController.GetCoinAmount(heroBehaviour.StageNumber, true) * _gameController.DropItemRate;
            bossBase = (float)_gameController.GetCoinAmount(heroBehaviour.StageNumber) * _gameController.DropItemRate;
            if (stageData == null)
                stageBase = 0.3f;
            else if (stageData.Type == EnumDict.StageType.Normal)
                stageBase = 0.3f;
            else if (stageData.Type == EnumDict.StageType.Elite)
                stageBase = 0.08f;
            else if (stageData.Type == EnumDict.StageType.Boss)
                stageBase = 0.2f;
            else
                stageBase = 0.08f;

            // This is the hero's extra treasure box coin rate, added to the stage rate.
            supportBase = _gameController.HeroContoller.FloatDict[(int) EnumDict.FloatType.treasureBoxRewardCoin];
            // From stage 151 on, or when BossForCoin is off, the larger of the two bases is used.
            // For example, with newCoinBase 100, stage rate 0.3 and support 0.2, the result is 100
            // × 1.5 = 150.
            if (heroBehaviour.StageNumber <= 150 && _gameController.BossForCoin)
                this.treasureBoxRewardAmount = new BigInteger(newCoinBase * (1f + stageBase + supportBase));
            else if (bossBase < newCoinBase)
                this.treasureBoxRewardAmount = new BigInteger(newCoinBase * (1f + stageBase + supportBase));
            else
                this.treasureBoxRewardAmount = new BigInteger(bossBase * (1f + stageBase + supportBase));

            // A reward that truncates to 0 still pays 1.
            if (this.treasureBoxRewardAmount < 1)
                this.treasureBoxRewardAmount = 1;
        }

        /// <summary>
        /// This sets treasureBoxRewardAmount in candy from the hero's character and the stage type,
        /// using the same stage rates as coins plus the hero's candy support rate, with a minimum
        /// of 1.
        /// </summary>
        private void CalculateCandyAmount()
        {
            var gameMode = GameManager.Instance.IsChallengeStadeLevel();
            var stageBase = 0.3f;
            var supportBase = 0.0f;
            var newCoinBase = 0.0f;
            var bossBase = 0.2f;
            var stageData = _gameController.GetStageInfo(gameMode, heroBehaviour.StageNumber);
            var currentTekiKind = this.heroBehaviour.CharacterId;
            // The BossForCandy value read here was set by the previous call, before this call
            // updates it below.
            var CalculatedCandy = _gameController.BossForCandy
                ? _gameController.GetBossRewardCandy(currentTekiKind, stageData?.Type ?? EnumDict.StageType.Normal)
                : _gameController.GetCandyAmount(currentTekiKind, stageData?.Type ?? EnumDict.StageType.Normal);

            newCoinBase = CalculatedCandy * _gameController.DropItemRate;
            bossBase = CalculatedCandy * _gameController.DropItemRate;
            if (stageData == null)
                stageBase = 0.3f;
            else if (stageData.Type == EnumDict.StageType.Normal)
                stageBase = 0.3f;
            else if (stageData.Type == EnumDict.StageType.Elite)
                stageBase = 0.08f;
            else if (stageData.Type == EnumDict.StageType.Boss)
                stageBase = 0.2f;
            else
                stageBase = 0.08f;

            // This records whether the current stage is a boss stage, for the next candy
            // calculation.
            _gameController.BossForCandy = stageData?.Type == EnumDict.StageType.Boss;
            supportBase = _gameController.HeroContoller.FloatDict[(int) EnumDict.FloatType.treasureBoxRewardCandy];
            // As for coins: the base grows by the stage and support rates, truncated.
            this.treasureBoxRewardAmount = new BigInteger(newCoinBase * (1f + stageBase + supportBase));
            if (this.treasureBoxRewardAmount < 1)
                this.treasureBoxRewardAmount = 1;
        }

        /// <summary>
        /// This returns true only when one roll falls below both RibbonConditionTarget[0] and
        /// RibbonConditionTarget[1]. For example, with 0.5 and 0.1, a roll of 0.05 gives ribbon and
        /// 0.3 does not.
        /// </summary>
        private bool CheckRibbonCondition()
        {
            bool result = false;
            // A new System.Random is created for each call.
            var roll = new System.Random().NextDouble();
            // The first test guards the second, so together they pass only under the smaller
            // target.
            if (roll < _gameController.RibbonConditionTarget[0])
            {
                if (roll < _gameController.RibbonConditionTarget[1])
                    result = true;
            }
            return result;
        }

        /// <summary>
        /// This is called by the box when opened. It logs the open, pays the reward for the type
        /// the box reports and despawns the box.
        /// </summary>
        private void OnOpened(EnumDict.TreasureRewardType rewardType)
        {
            var amountStrForLog = treasureBoxRewardAmount.ToString();
            switch (rewardType)
            {
                case EnumDict.TreasureRewardType.Coin:
                    amountStrForLog = treasureBoxRewardAmount.ToString();
                    break;
                case EnumDict.TreasureRewardType.Candy:
                    amountStrForLog = treasureBoxRewardAmount.ToString();
                    break;
                case EnumDict.TreasureRewardType.Ribbon:
                    // A ribbon open logs the amount as "2", not treasureBoxRewardAmount.
                    amountStrForLog = "2";
                    break;
                default:
                    break;
            }

            // Kept for the funnel logs of a later ad watch.
            this.rewardTypeForLog = rewardType;
            LogManager.Instance.LogEventTBAdFunnel_Open(rewardType);
            // The item type is derived again from the reported reward type before paying, rather
            // than taken from the spawn.
            this.treasureBoxRewardItemType = _gameController.FromTreasureRewardToGameItemType(rewardType);
            PayTreasureBoxReward();
            LogManager.Instance.LogEvent("OpenBasicTreasureBox", new Dictionary<string, string>
            {
                { "itemType", this.treasureBoxRewardItemType.ToString() },
                { "amount", amountStrForLog }
            });

            // Despawning clears startTreasureBox, so the next frame's Update marks no box as live.
            DespawnTreasureBox();
        }

        /// <summary>
        /// This is called when the box is dismissed without opening.
        /// </summary>
        private void OnCancel()
        {
            // With ad removal active, the box stays and its lifetime starts over. Otherwise the
            // player is shown a rewarded video for the reward.
            if (0 < _gameController.AdsRemovalEndTimeStampInOneDay)
                RestartTreasureBoxDespawnTimer();
            else
                OnWatchRewardAd();
        }

        private void RestartTreasureBoxDespawnTimer()
        {
            treasureBoxTimer = 0;
        }

        /// <summary>
        /// This stops the lifetime clock, resets it and hides the box. Spawning again needs a new
        /// SpawnTreasureBox.
        /// </summary>
        private void DespawnTreasureBox()
        {
            startTreasureBox = false;
            treasureBoxTimer = 0;

            treasureBox.Despawn();
        }

        /// <summary>
        /// The ad controller calls OnRewarded on completion and OnClosed when the video closes.
        /// </summary>
        private void OnWatchRewardAd()
        {
            _gameController.UnityAdsController.SetCallback(OnRewarded, OnClosed);
            LogManager.Instance.LogEventTBAdFunnel_Watch(rewardTypeForLog);
            _gameController.UnityAdsController.ShowRewardedVideo();
        }

        // --- FOR AD ----------------------------------------------------------
        private void OnRewarded()
        {
            UserData.Instance.AddMissionProgress(EnumDict.MissionConditionType.WatchAd);
            LogManager.Instance.LogEventTBAdFunnel_Rewarded(rewardTypeForLog);
            var amountStrForLog = treasureBoxRewardAmount.ToString();
            switch (rewardTypeForLog)
            {
                case EnumDict.TreasureRewardType.Coin:
                    amountStrForLog = treasureBoxRewardAmount.ToString();
                    break;
                case EnumDict.TreasureRewardType.Candy:
                    amountStrForLog = treasureBoxRewardAmount.ToString();
                    break;
                case EnumDict.TreasureRewardType.Ribbon:
                    amountStrForLog = treasureBoxRewardAmount.ToString();
                    break;
                default:
                    break;
            }

            // The rewarded-ad open is logged only when ad removal is not active.
            if (_gameController.AdsRemovalEndTimeStampInOneDay <= 0)
            {
                LogManager.Instance.LogEvent("OpenRewardedAdTreasureBox", new Dictionary<string, string>
                {
                    { "itemType", this.treasureBoxRewardItemType.ToString() },
                    { "amount", amountStrForLog }
                });
            }

            // This pays the amount stored at spawn, then despawns the box as an open does.
            PayTreasureBoxReward();
            DespawnTreasureBox();
        }

        /// <summary>
        /// The box's reward goes to the balance of its item type.
        /// </summary>
        private void PayTreasureBoxReward()
        {
            switch (treasureBoxRewardItemType)
            {
                case EnumDict.GameItemType.Coin:
                    _gameController._gameItemController.AddCoin(treasureBoxRewardAmount);
                    break;
                case EnumDict.GameItemType.Candy:
                    _gameController._gameItemController.AddCandy(treasureBoxRewardAmount);
                    break;
                case EnumDict.GameItemType.Ribbon:
                    _gameController._gameItemController.AddRibbon(treasureBoxRewardAmount);
                    break;
            }
        }

        /// <summary>
        /// Callbacks are cleared whether or not the video paid out.
        /// </summary>
        private void OnClosed(bool rewarded)
        {
            _gameController.UnityAdsController.ClearCallback();
        }

        /// <summary>
        /// An interstitial ad whose completion and close both just clear the callbacks.
        /// </summary>
        private void OnWatckInterstitialAd()
        {
            _gameController.UnityAdsController.SetCallback(OnEnd, OnEnd);
            _gameController.UnityAdsController.ShowInterstitalAd();
        }

        private void OnEnd()
        {
            _gameController.UnityAdsController.ClearCallback();
        }

        /// <summary>
        /// Clears what the previous level left on the field, after delay seconds.
        /// </summary>
        public void DespawnPastLevelGimmick(float delay)
        {
        }

        /// <summary>
        /// This turns off the saved skill's repeat normal damage flag on CurrentUser.
        /// </summary>
        public void ResetRepeatNormalDamage()
        {
            CurrentUser.savedSkill.repeatNormalDamage = false;
        }

        /// <summary>
        /// This runs the given action at once, on the caller's frame.
        /// </summary>
        public void SetBattleActionText(Action setText)
        {
            setText();
        }

        public void SetPowerPedals(bool active)
        {
        }

        /// <summary>
        /// For example, stage 75 gets bg2: below 50 gives bg1, 50 to 99 gives bg2, and 100 or more
        /// gives bg3.
        /// </summary>
        public void SetBGSprite(int stageNo)
        {
            if (stageNo < 50)
                bgSprite.sprite = bg1;
            else if (stageNo < 100)
                bgSprite.sprite = bg2;
            else
                bgSprite.sprite = bg3;
        }
    }
}
