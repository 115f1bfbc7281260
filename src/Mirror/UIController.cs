/*
 * Binds the battle screen's UI to game state: item counters, enemy name, HP and timer gauges, menu
 * buttons and badges, evaluation and popups. On Awake it locks or unlocks each menu button by
 * story progress, hides all badges, and fades the cover image out. When the fade ends the image is
 * deactivated and GameController starts the game. BigInteger values are turned into decimal
 * strings and formatted by BigNumberUtil before display. Menu and drop-skill taps are forwarded to
 * PopupController.
 */
using System;
using System.Numerics;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Mirror
{
	public class UIController : MonoBehaviour
	{
		private void Awake()
		{
			SetMenuButtonStatus();
			HideAllMenuButtonBadge();
			// The scene fades in from the fade image; the battle starts after it.
			imgFade.DOFade(0f, fadeSpeed).OnComplete(FadeInCallback);
		}

		public void ChangeState(EnumDict.GameState gs)
		{
			// Only the Play state shows the play UI; every other state hides it.
			playUI.SetActive(gs == EnumDict.GameState.Play);
		}

		public void UpdateAllGameItemTexts()
		{
			// The texts are refreshed through the game item controller's Init rather than being
			// written here.
			_gameController._gameItemController.Init();
		}

		public void UpdateGameItemText(EnumDict.GameItemType gameItemType, string value)
		{
			// A type with no case leaves every text unchanged.
			switch (gameItemType)
			{
				case EnumDict.GameItemType.Coin: coinText.text = value; break;
				case EnumDict.GameItemType.Candy: candyText.text = value; break;
				case EnumDict.GameItemType.Ticket: ticketText.text = value; break;
				case EnumDict.GameItemType.MemoryPoint: memoryPointText.text = value; break;
				case EnumDict.GameItemType.Ribbon: ribbonText.text = value; break;
			}
		}

		/// <summary>
		/// Shows the given amount (the coin bag shows the balance its coins make).
		/// </summary>
		public void UpdateBigIntegerGameItemText(EnumDict.GameItemType gameItemType, BigInteger value)
		{
			UpdateGameItemText(gameItemType, BigNumberUtil.ToBigNumber(value.ToString()));
		}

		public void ChangeTekiName(string name)
		{
			// The name object is reactivated on each call, so a call after HideTekiName shows it
			// again.
			tekiNameObject.SetActive(true);
			txtTekiName.text = name;
		}

		public void HideTekiName()
		{
			tekiNameObject.SetActive(false);
		}

		public void ChangeNextBoss(int next)
		{
			txtNextBoss.text = next.ToString();
		}

		private void Update()
		{
		}

		public void UpdateLeftHPText(BigInteger leftValue)
		{
			leftHpValue.text = BigNumberUtil.ToBigNumber(leftValue.ToString());
		}

		public void GaugeHP(float value, bool animation = true)
		{
			// The top gauge moves at once; the middle one follows it after the delay.
			imgHpGaugeTop.fillAmount = value;
			// With animation off, both bars show the value in the same frame.
			if (animation)
			{
				StartGaugeTweenDelay(value);
			}
			else
			{
				imgHpGaugeMiddle.fillAmount = value;
			}
		}

		private void StartGaugeTweenDelay(float value)
		{
			// Killing the previous tween first keeps repeated hits from stacking tweens on the
			// middle gauge. The newest target wins, and the tween starts from wherever the middle
			// gauge stands.
			gaugeTweenDelay?.Kill();
			// Animates the middle fillAmount from its current value to the target over 0.3
			// seconds, starting after gaugeTweenDelayValue seconds.
			gaugeTweenDelay = DOTween.To(() => imgHpGaugeMiddle.fillAmount, x => imgHpGaugeMiddle.fillAmount = x, value, 0.3f).SetDelay(gaugeTweenDelayValue);
		}

		public void ActiveHPGauge(bool active)
		{
			hpGauge.SetActive(active);
		}

		public void ActiveTimerJauge(bool active)
		{
			timerGauge.SetActive(active);
		}

		public void JaugeTimer(float value)
		{
			imgTimerGauge.fillAmount = value;
		}

		private void SetEvaluationBarPosition()
		{
		}

		private void FadeInCallback()
		{
			imgFade.gameObject.SetActive(false);
			// This runs as the OnComplete of the Awake fade, so the game starts only after the
			// fade finishes.
			_gameController.StartGameAfterFadeIn();
		}

		private void FadeOutCallback()
		{
			_gameController.GoToScenario();
		}

		public void FadeOutToScenario()
		{
		}

		public void SetDropSkillButtonStatus(bool enable)
		{
			// The button is shown or hidden rather than made non-interactable.
			dropSkillButton.gameObject.SetActive(enable);
		}

		/// <summary>
		/// The drop-skill button: the skill change menu, whose rows swap the dropped skill into
		/// their slot.
		/// </summary>
		public void OnTapDropSKill()
		{
			popupController.OpenMenuPopup(EnumDict.MenuPopupType.SkillChange);
		}

		/// <summary>
		/// An int outside the defined MenuButtonIndex values becomes its number as a string, which
		/// Enum.Parse reads as that numeric popup value. A name that MenuPopupType lacks throws
		/// ArgumentException.
		/// </summary>
		public void OnClickMenu(int menuType)
		{
			// menuType is a MenuButtonIndex; the popup type of the same name is opened.
			popupController.OpenMenuPopup((EnumDict.MenuPopupType)Enum.Parse(typeof(EnumDict.MenuPopupType), ((EnumDict.MenuButtonIndex)menuType).ToString()));
		}

		public void ShowEvaluation(EnumDict.ResultEvaluationType resultEvaluationType, BigInteger bonus)
		{
			// The evaluation object is activated before Show so that it is live when it receives
			// the result.
			evaluation.gameObject.SetActive(true);
			evaluation.Show(resultEvaluationType, bonus);
		}

		private void SetMenuButtonStatus()
		{
			// The story step each button (in MenuButtonIndex order) unlocks at; the options are always open.
			int[] enableSteps =
			{
				Consts.SCENARIO_STEP_PLAYER_MENU_ENABLE, Consts.SCENARIO_STEP_TOYS_ENABLE, Consts.SCENARIO_STEP_MEMORY_ENABLE,
				Consts.SCENARIO_STEP_CHALLENGE_ENABLE, Consts.SCENARIO_STEP_SHOP_ENABLE, 0
			};
			// menuButtons must not be longer than enableSteps (six entries), or the lookup below
			// throws IndexOutOfRangeException.
			for (int i = 0; i < menuButtons.Length; i++)
			{
				// This uses >=, so reaching the exact step unlocks the button. For example, a
				// prologue step of 3 unlocks a button whose step is 3. The final 0 entry unlocks
				// for any step that is not negative.
				if (CurrentUser.lastPlayPrologue >= enableSteps[i])
				{
					menuButtons[i].Unlock();
				}
				else
				{
					menuButtons[i].Lock();
				}
			}
		}

		private void HideAllMenuButtonBadge()
		{
			// Every badge starts hidden; within this class, only SetMenuButtonBadgeVisibility
			// turns one on.
			for (int i = 0; i < menuButtonBadges.Length; i++)
			{
				menuButtonBadges[i].SetActive(false);
			}
		}

		public void SetMenuButtonBadgeVisibility(int index, bool visible)
		{
			// index must lie within menuButtonBadges, or the array access throws.
			menuButtonBadges[index].SetActive(visible);
		}

		public void ActiveTimeUpUI(bool active)
		{
			timeUpUI.SetActive(active);
		}

		public void AddKillCount()
		{
		}

		/// <summary>
		/// This controller receives the fade callbacks (game start, scenario) and supplies the item
		/// controller for refreshing texts.
		/// </summary>
		[SerializeField]
		[Header("ゲーム数値関係")]
		private GameController _gameController;

		[SerializeField]
		[Header("プレイUI")]
		private GameObject playUI;

		[SerializeField]
		[Header("画面遷移用フェード画像")]
		private Image imgFade;

		[SerializeField]
		private SilhouetteTransitionEffect silhouetteEffect;

		[SerializeField]
		private float fadeSpeed;

		[SerializeField]
		[Header("キャンディーの画像")]
		public Image imgCandy;

		[SerializeField]
		public Text candyText;

		[SerializeField]
		private Image imgTicket;

		[SerializeField]
		public Text ticketText;

		[SerializeField]
		private Image imgCoin;

		[SerializeField]
		public Text coinText;

		public Text memoryPointText;

		public Text ribbonText;

		public Image GoldRankingImage;

		[SerializeField]
		private GameObject tekiNameObject;

		[SerializeField]
		private Text txtTekiName;

		[SerializeField]
		private Text txtNextBoss;

		[SerializeField]
		private GameObject hpGauge;

		[SerializeField]
		public Image imgHpGaugeTop;

		[SerializeField]
		private Image imgHpGaugeMiddle;

		[SerializeField]
		private GameObject timerGauge;

		[SerializeField]
		public Image imgTimerGauge;

		[SerializeField]
		private Transform instantKillBar;

		[SerializeField]
		private Transform easyKillBar;

		[SerializeField]
		public TextMeshProUGUI leftHpValue;

		[SerializeField]
		private Button dropSkillButton;

		[SerializeField]
		[Header("ポップアップ制御クラス")]
		private PopupController popupController;

		[SerializeField]
		private GameOverUIController gameOverUIController;

		[SerializeField]
		[Header("メニューボタン")]
		private MenuButtonStatusController[] menuButtons;

		[SerializeField]
		private GameObject[] menuButtonBadges;

		[SerializeField]
		[Header("戦績")]
		private EvaluationBehaviour evaluation;

		[SerializeField]
		private GameObject timeUpUI;

		private Tween gaugeTweenHP;

		/// <summary>
		/// Holds the running middle-gauge tween so that the next call can kill it before starting
		/// another.
		/// </summary>
		private Tween gaugeTweenDelay;

		private readonly float gaugeTweenDelayValue;

		private float gaugeTweenDelayTimer;

		[Header("バトル")]
		public EnumDict.MenuCommand menuCommand;
		public Text bossKillRestCountText;
		public bool isPerfect;
		public float battleTimerMax;
		public SpriteRenderer enemyTargeting;
		public bool IsContinuousDmg;
		public Image flashImage;
		public GameObject core;
		public Image bossOrGatekeeperTimer;
		public TextMeshProUGUI bossOrGatekeeperTimerTMPText;
		public Text killCountValueText;
		public TextMeshProUGUI restTekiSpawnTMPText;
		public Text candyCountChangeText;
		public Image menuBadgeImage;

		[Header("戦闘結果")]
		public GameObject victoryResultWindow;
		public Text resultTitleText;
		public Text resultText;
		public BigInteger totalGetCandy;

		[Header("転生")]
		public Text reincarnationCandyAmountText;
		public Text reincarnationMemoryAmountText;
		public Text reincarnationValueDoubleText;
		public Button plus_button;

		[Header("スキル")]
		public Image attemptSkillButtonSecond;
		public GameObject[] attemptSkillButtons;
		public Transform uiSkillButtonGroupController;
		public UISkillButton[] uiSkillButtons;
	}
}
