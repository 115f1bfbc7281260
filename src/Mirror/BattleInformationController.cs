/*
 * Shows the battle banners: a boss or gatekeeper alert before a fight, and a victory or defeat
 * banner after it. Each BattleInformation banner is switched on, given listeners for its appear
 * and disappear events, and told to Appear. Those events carry control onward: to the stored
 * action, to GameController for the despawn, the victory text or the game over screen, and to the
 * hide methods. The action passed to ShowBattleAlert, isGatekeeper and resultType are kept between
 * calls and read later by ShowVictoryText and HideBattleResult.
 */
using UnityEngine;
using DG.Tweening;
using CleverCrow.Fluid.FSMs;

namespace Mirror
{
    public class BattleInformationController : MonoBehaviour
    {
        public enum BattleAlertType
        {
            None,
            Boss,
            Gatekeeper
        }

        public enum BattleResultType
        {
            None,
            Victory,
            Defeated
        }

        public GameController gameController;

        public GameObject battleInfoUI;
        public GameObject battleInfoUIForGateKeeper;
        public BattleInformation bossAlert;
        public BattleInformation gatekeeperAlert;
        public BattleInformation victory;
        public BattleInformation defeated;
        public VictoryTextAnimation victoryTextAnim;
        public GateKeeperEffect gatekeeperEffect;

        BattleResultType resultType = BattleResultType.None;
        /// <summary>
        /// The callback from the latest ShowBattleAlert. It is replaced on each call.
        /// </summary>
        IAction action;
        public bool isGatekeeper = false;
        public bool isSkillAttack;
        public bool isDeadByGatekeeper;
        public int characterBonusRate;

        void SetBattleInfoVisibility(bool visible)
        {
            battleInfoUI.SetActive(visible);
        }

        void SetBattleInfoForGateKeeperVisibility(bool visible)
        {
            battleInfoUIForGateKeeper.SetActive(visible);
        }

        /// <summary>
        /// With isGateKeeper true the type is ignored, and the gatekeeper banner and effect are
        /// used. Otherwise only Boss shows a banner. None or Gatekeeper switch the shared panel on
        /// but attach no listener, so the action does not run from here.
        /// </summary>
        public void ShowBattleAlert(BattleAlertType type, IAction act, bool isGateKeeper = false)
        {
            action = act;
            SetBattleInfoVisibility(true);

            if(isGateKeeper)
            {
                SetBattleInfoForGateKeeperVisibility(true);
                gatekeeperAlert.gameObject.SetActive(true);
                // The banner's AppearEvent runs the action, not this method.
                gatekeeperAlert.AppearEvent.AddListener(action.Execute);
                // Hiding the gatekeeper panel also stops the effect started below.
                gatekeeperAlert.DisappearEvent.AddListener(HideGateKeeperBattleAlert);
                gatekeeperAlert.Appear();
                gatekeeperEffect.PlayEffect();
            }
            else
            {
                switch(type)
                {
                    case BattleAlertType.Boss:
                        bossAlert.gameObject.SetActive(true);
                        bossAlert.AppearEvent.AddListener(action.Execute);
                        bossAlert.DisappearEvent.AddListener(HideBattleAlert);
                        bossAlert.Appear();
                        break;
                    default:
                        break;
                }
            }            
        }

        void HideBattleAlert()
        {
            SetBattleInfoVisibility(false);
        }

        void HideGateKeeperBattleAlert()
        {
            SetBattleInfoForGateKeeperVisibility(false);
            gatekeeperEffect.StopEffect();
        }

        /// <summary>
        /// The flag is stored for ShowVictoryText and HideBattleResult. On victory, the banner's
        /// appearing despawns the enemy and its disappearing starts the victory text. On defeat,
        /// appearing opens the game over screen and disappearing hides the panel and ends the
        /// battle. Only the defeat case sets resultType.
        /// </summary>
        public void ShowBattleResult(BattleResultType type, bool isGatekeeper)
        {
            SetBattleInfoVisibility(true);
            this.isGatekeeper = isGatekeeper;

            switch(type)
            {
                case BattleResultType.Victory:
                    victory.gameObject.SetActive(true);
                    victory.AppearEvent.AddListener(DespawnEnemy);
                    victory.DisappearEvent.AddListener(ShowVictoryText);
                    victory.Appear();
                    break;
                case BattleResultType.Defeated:
                    defeated.gameObject.SetActive(true);
                    defeated.AppearEvent.AddListener(PrepareForRevenge);
                    defeated.DisappearEvent.AddListener(HideBattleResult);
                    defeated.Appear();
                    resultType = BattleResultType.Defeated;
                    break;
                default:
                    break;
            }
        }

        void DespawnEnemy()
        {
            if(gameController != null)
                gameController.DespawnEnemyWhenVictory();      
        }

        /// <summary>
        /// The trophy depends on IsMainMissionClear. Gold also switches the boss portal on, while
        /// silver sends TransferMap to the game state machine. Play is handed
        /// BonusCalcEvent.Invoke, so when Play calls back, EndBattleResultVictory runs.
        /// </summary>
        void ShowVictoryText()
        {
            victoryTextAnim.gameObject.SetActive(true);
            // The bonus step continues into the victory result.
            victoryTextAnim.BonusCalcEvent.AddListener(gameController.EndBattleResultVictory);
            if (gameController.IsMainMissionClear())
            {
                victoryTextAnim.GoldTrophy();
                gameController.SwitchBossPortalSetActive(true);
            }
            else
            {
                victoryTextAnim.SilverTrophy();
                gameController.gameState.SendEvent("TransferMap");
            }
            victoryTextAnim.Play(isGatekeeper, victoryTextAnim.BonusCalcEvent.Invoke);
        }

        public void AddAttackArrayTypeCount(EnumDict.AttackType attackType, EnumDict.DamageType damageType)
        {
        }

        public void SetOriginalDamagedEffectText()
        {
        }

        public void UpdateSupport(int supportLevel)
        {
        }

        /// <summary>
        /// Runs when the defeat banner appears. It opens the game over screen and fills its texts.
        /// </summary>
        void PrepareForRevenge()
        {
            gameController.gameOverUIController.Activate(true);
            gameController.gameOverUIController.InitGameOverUI();
        }


        /// <summary>
        /// Hooked only to the defeat banner's disappear event, so it runs after a defeat.
        /// </summary>
        void HideBattleResult()
        {
            SetBattleInfoVisibility(false);
            // Gatekeeper results run the action stored by the last ShowBattleAlert, so that alert
            // must come first; a lost battle, the gatekeeper's too, steps the stage back.
            if(isGatekeeper)
                action.Execute();
            if(resultType == BattleResultType.Defeated)
                gameController.EndBattleResultDefeated();
                
        }
    }
}
