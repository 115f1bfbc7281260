using AutoResources;
using EnhancedUI.EnhancedScroller;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
	public class UpgradeScrollCell : EnhancedScrollerCellView
	{
		private readonly string LEVEL_FORMAT = "Lv. {0}/{1}";

		private readonly string BASE_DMG_FORMAT = "{0} \n{1}";

		public Image cellIcon;

		public Sprite iconPlayer;

		public Sprite iconReincarnation;

		public Image cellIconBg;

		public Sprite iconBgPlayer;

		public Sprite iconBgSkill;

		public Sprite iconBgReincarnation;

		public Text cellTitleTxt;

		public Text currentLevelTxt;

		public Text explainTxt;

		public Sprite buttonEnable;

		public Sprite buttonDisable;

		public Sprite buttonBreakLimit;

		public Button button;

		public Image buttonImage;

		public Text buttonTxt;

		public Text upgradeValueTxt;

		public Text costValueTxt;

		public GameObject costCoinIcon;

		public Button reincarnationButton;

		public Image reincarnationButtonImage;

		public Text reincarnationButtonTxt;

		public Color reincarnationButtonTxtColor;

		public float CellSize;

		private PlayerMenuPopup menuPopup;

		private EnumDict.PlayerMenuButtonType buttonType;

		private int skillIndex;

		private Vector2 buttonTxtAnchoredPos;

		private Transform levelUpEffect;

		private Sprite buttonEnableSprite;

		private void Awake()
		{

		}

		/// <summary>
		/// skillIndex defaults to -1 for rows that are not tied to a skill.
		/// </summary>
		public void SetData(PlayerMenuPopup popup, EnumDict.PlayerMenuButtonType type, int skillIndex = -1)
		{
			this.menuPopup = popup;
			this.buttonType = type;
			this.skillIndex = skillIndex;
			this.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

			InitLevelUpEffect();
		}

		private void Update()
		{

		}

		private void SetButtonStatus(System.Numerics.BigInteger cost)
		{
			if (this.button != null)
			{
				// Enabled when the coins UseCoin spends are at least the cost, so an exact match is enough.
				this.button.enabled = cost <= (GameManager.Instance.IsChallengeStadeLevel() ? User.BattleCoin : User.Coin);
			}
		}

		private void SetReincarnationButtonStatus()
		{
		}

		public void SetPlayerLevelUpUI()
		{
		}

		public void SetSkillLevelUpUI(int skillIndex)
		{
		}

		private void SetReincarnationUI()
		{

		}

		/// <summary>
		/// Scans all children, inactive ones included. It keeps the effect whose name matches the
		/// button type and stops at the first match. The effect ends inactive until
		/// PlayLevelUpEffect runs. If nothing matches, levelUpEffect stays null and playback does
		/// nothing.
		/// </summary>
		private void InitLevelUpEffect()
		{
			Transform[] componentsInChildren = base.GetComponentsInChildren<Transform>(true);
			Transform[] array = componentsInChildren;

			foreach (Transform transform in array)
			{
				if (transform.name.Equals("Player_LevelUp"))
				{
					if (this.buttonType == EnumDict.PlayerMenuButtonType.PlayerLevelUp)
					{
						this.levelUpEffect = transform;
						this.levelUpEffect.gameObject.SetActive(true);
					}
				}
				else if (transform.name.Equals("Reincarnation_LevelUp"))
				{
					if (this.buttonType == EnumDict.PlayerMenuButtonType.Reincarnaion)
					{
						this.levelUpEffect = transform;
						this.levelUpEffect.gameObject.SetActive(true);
					}
				}
				else if (transform.name.Equals("Skill_LevelUp"))
				{
					if (this.buttonType == EnumDict.PlayerMenuButtonType.SkillLevelUp)
					{
						this.levelUpEffect = transform;
						this.levelUpEffect.gameObject.SetActive(true);
					}
				}

				if (this.levelUpEffect != null)
				{
					this.levelUpEffect.gameObject.SetActive(false);
					return;
				}
			}
		}

		public void PlayLevelUpEffect(bool isBreakLimit)
		{
			if (levelUpEffect == null) { return; }

			if (isBreakLimit)
			{
				// Children 2 and 3 are alternatives: break-limit shows child 2, otherwise child 3.
				// The effect needs at least four children and a ParticleSystem on its root.
				this.levelUpEffect.GetChild(2).gameObject.SetActive(true);
				this.levelUpEffect.GetChild(3).gameObject.SetActive(false);
			}
			else
			{
				this.levelUpEffect.GetChild(2).gameObject.SetActive(false);
				this.levelUpEffect.GetChild(3).gameObject.SetActive(true);
			}
			ParticleSystem component = this.levelUpEffect.GetComponent<ParticleSystem>();
			// Play(true) also starts the particle systems on the children.
			component.Play(true);

			if (this.buttonType == EnumDict.PlayerMenuButtonType.PlayerLevelUp)
			{
				// Only the PlayerLevelUp effect needs a LevelUpEffect component.
				this.levelUpEffect.GetComponent<LevelUpEffect>().UpgradeVisual();
			}
		}

		public void OnClickUpgrade()
		{

		}
	}
}
