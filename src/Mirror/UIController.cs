using System;
using System.Numerics;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Mirror
{
	/// <summary>
	/// Drives the play screen UI. All references below are serialized fields assigned in the Unity
	/// inspector.
	/// </summary>
	public class UIController : MonoBehaviour
	{
		private void Awake()
		{
		}

		public void ChangeState(EnumDict.GameState gs)
		{
		}

		public void UpdateAllGameItemTexts()
		{
		}

		public void UpdateGameItemText(EnumDict.GameItemType gameItemType, string value)
		{
		}

		public void ChangeTekiName(string name)
		{
		}

		public void HideTekiName()
		{
		}

		public void ChangeNextBoss(int next)
		{
		}

		private void Update()
		{
		}

		/// <summary>
		/// Remaining health is a BigInteger, so it is not limited to the 64-bit integer range.
		/// </summary>
		public void UpdateLeftHPText(BigInteger leftValue)
		{
		}

		/// <summary>
		/// animation defaults to true, so a caller must pass false to set the gauge without a
		/// tween.
		/// </summary>
		public void GaugeHP(float value, bool animation = true)
		{
		}

		private void StartGaugeTweenDelay(float value)
		{
		}

		public void ActiveHPGauge(bool active)
		{
		}

		public void ActiveTimerJauge(bool active)
		{
		}

		public void JaugeTimer(float value)
		{
		}

		private void SetEvaluationBarPosition()
		{
		}

		private void FadeInCallback()
		{
		}

		private void FadeOutCallback()
		{
		}

		public void FadeOutToScenario()
		{
		}

		public void SetDropSkillButtonStatus(bool enable)
		{
		}

		public void OnTapDropSKill()
		{
		}

		public void OnClickMenu(int menuType)
		{
		}

		/// <summary>
		/// The bonus is a BigInteger, like the health and cost values, so it has no fixed upper
		/// bound.
		/// </summary>
		public void ShowEvaluation(EnumDict.ResultEvaluationType resultEvaluationType, BigInteger bonus)
		{
		}

		private void SetMenuButtonStatus()
		{
		}

		private void HideAllMenuButtonBadge()
		{
		}

		public void SetMenuButtonBadgeVisibility(int index, bool visible)
		{
		}

		public void ActiveTimeUpUI(bool active)
		{
		}

		public void AddKillCount()
		{
		}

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

		/// <summary>
		/// Serialized value, so it is set per scene object in the inspector.
		/// </summary>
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

		private Tween gaugeTweenHP;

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
