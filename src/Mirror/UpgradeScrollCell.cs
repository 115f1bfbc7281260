/*
 * Drives one row of the player menu: player level-up, skill level-up or reincarnation. SetData
 * stores the popup, row type and skill index, finds the row's level-up effect, and then fills
 * icons and texts through the matching Set…UI method. Update re-checks the button every frame
 * against the coin balance or reincarnation eligibility. OnClickUpgrade hands the action to the
 * popup. The popup supplies every cost and value; this cell only displays them.
 */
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

		/// <summary>
		/// Sprite shown for an enabled upgrade button; it starts as buttonEnable and becomes
		/// buttonBreakLimit on a player row whose next level is a break-limit level.
		/// </summary>
		private Sprite buttonEnableSprite;

		private void Awake()
		{
			this.buttonEnableSprite = this.buttonEnable;
		}

		/// <summary>
		/// skillIndex is used only by SkillLevelUp rows and stays -1 for the other types.
		/// </summary>
		public void SetData(PlayerMenuPopup popup, EnumDict.PlayerMenuButtonType type, int skillIndex = -1)
		{
			this.menuPopup = popup;
			this.buttonType = type;
			this.skillIndex = skillIndex;
			this.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

			// Must come after buttonType is set, because buttonType decides which effect child is
			// picked.
			InitLevelUpEffect();

			// A type without a case fills nothing.
			switch (this.buttonType)
			{
				case EnumDict.PlayerMenuButtonType.PlayerLevelUp:
					this.SetPlayerLevelUpUI();
					break;
				case EnumDict.PlayerMenuButtonType.SkillLevelUp:
					this.SetSkillLevelUpUI(this.skillIndex);
					break;
				case EnumDict.PlayerMenuButtonType.Reincarnaion:
					this.SetReincarnationUI();
					break;
			}
		}

		/// <summary>
		/// Keeps the button in step with the balance every frame.
		/// </summary>
		private void Update()
		{
			switch (this.buttonType)
			{
				case EnumDict.PlayerMenuButtonType.PlayerLevelUp:
				case EnumDict.PlayerMenuButtonType.SkillLevelUp:
					// When the cost text holds the last-level marker, the button stays disabled
					// and the popup is not asked for a cost.
					if (this.costValueTxt.text == Consts.DEFAULT_SKILL_LAST_UPGRADE_COST)
					{
						this.button.enabled = false;
						this.buttonImage.sprite = this.buttonDisable;
						break;
					}
					// Otherwise the cost is recomputed from the popup every frame, so the button
					// follows coin changes straight away.
					this.SetButtonStatus(this.buttonType == EnumDict.PlayerMenuButtonType.PlayerLevelUp ? this.menuPopup.GetPlayerLevelUpCost() : this.menuPopup.GetSkillLevelUpCost(this.skillIndex));
					break;
				case EnumDict.PlayerMenuButtonType.Reincarnaion:
					this.SetReincarnationButtonStatus();
					break;
			}
		}

		private void SetButtonStatus(System.Numerics.BigInteger cost)
		{
			if (this.button != null)
			{
				// Enabled when the coins UseCoin spends are at least the cost, so an exact match is enough.
				this.button.enabled = cost <= (GameManager.Instance.IsChallengeStadeLevel() ? User.BattleCoin : User.Coin);
				// Uses buttonEnableSprite, so an enabled player row can show the break-limit
				// sprite.
				this.buttonImage.sprite = this.button.enabled ? this.buttonEnableSprite : this.buttonDisable;
			}
		}

		private void SetReincarnationButtonStatus()
		{
			// Reincarnation always uses the plain enable sprite.
			this.reincarnationButton.enabled = ReincarnationPopup.CanReincarnate();
			this.reincarnationButtonImage.sprite = this.reincarnationButton.enabled ? this.buttonEnable : this.buttonDisable;
		}

		/// <summary>
		/// Level, damage, the damage the next level adds and its cost ("-" at the last level). The
		/// button shows the break-limit sprite when the next level is a break-limit level.
		/// </summary>
		public void SetPlayerLevelUpUI()
		{
			// A level at or above the maximum counts as max, which hides the damage gain and shows
			// the last-level marker as the cost.
			bool isMaxLevel = CurrentUser.Level >= Consts.PLAYER_MAX_LEVEL;
			this.SetUpgradeButtonVisibility(true);
			this.cellIcon.sprite = this.iconPlayer;
			this.cellIconBg.sprite = this.iconBgPlayer;
			this.cellTitleTxt.text = TextManager.Instance.GetText(TextManager.TextType.TutorialTitle, (int)EnumDict.TutorialType.PlayerUpgrade);
			// For example, level 12 with a maximum of 100 shows "Lv. 12/100".
			this.currentLevelTxt.text = string.Format(LEVEL_FORMAT, CurrentUser.Level, Consts.PLAYER_MAX_LEVEL);
			this.explainTxt.text = string.Format(BASE_DMG_FORMAT, TextManager.Instance.GetText("TXT_CHARPOINT"), BigNumberUtil.ToBigNumber(TextManager.Instance.GetPlayerDamage(CurrentUser.Level).ToString()));
			this.upgradeValueTxt.text = isMaxLevel ? string.Empty : "+" + this.menuPopup.GetBaseDamageUpValue();
			this.costValueTxt.text = isMaxLevel ? Consts.DEFAULT_SKILL_LAST_UPGRADE_COST : BigNumberUtil.ToBigNumber(this.menuPopup.GetPlayerLevelUpCost().ToString());
			// Checks the level about to be reached; for example, level 9 asks about level 10.
			this.buttonEnableSprite = this.menuPopup.IsBreakLimit(CurrentUser.Level + 1) ? this.buttonBreakLimit : this.buttonEnable;
		}

		/// <summary>
		/// The skill's level, effect, the effect the next level adds and its cost ("-" at the last
		/// level).
		/// </summary>
		public void SetSkillLevelUpUI(int skillIndex)
		{
			// skillIndex is a position in UserData's userSkills list; the entry's id keys both the
			// master data and the texts.
			UserSkill userSkill = UserData.Instance.userSkills.userSkills[skillIndex];
			SkillData skillData = MasterDataManager.GetSkillDataByid(userSkill.id);
			this.SetUpgradeButtonVisibility(true);
			this.cellIcon.sprite = skillData.sprite;
			this.cellIconBg.sprite = this.iconBgSkill;
			this.cellTitleTxt.text = TextManager.Instance.GetText(TextManager.TextType.SkillName, userSkill.id);
			this.currentLevelTxt.text = string.Format(LEVEL_FORMAT, userSkill.level, Consts.SKILL_MAX_LEVEL);
			this.explainTxt.text = string.Format(BASE_DMG_FORMAT, TextManager.Instance.GetText(TextManager.TextType.SkillDesc, userSkill.id), this.menuPopup.GetCurrentSkillEffectValue(userSkill.level, skillData));
			// Unlike the player row, the gain is shown even at the last level.
			this.upgradeValueTxt.text = "+" + this.menuPopup.GetSkillEffectUpValue(skillData);
			string cost = this.menuPopup.GetSkillLevelUpCostText(skillIndex);
			// The last-level marker is kept as it is so that Update's comparison sees it and
			// disables the button; other costs are formatted as big numbers.
			this.costValueTxt.text = cost == Consts.DEFAULT_SKILL_LAST_UPGRADE_COST ? cost : BigNumberUtil.ToBigNumber(cost);
			// Reset so that a break-limit sprite from an earlier player row on this recycled cell
			// does not carry over.
			this.buttonEnableSprite = this.buttonEnable;
		}

		private void SetReincarnationUI()
		{
			// Reincarnation rows hide the upgrade button and coin icon and clear the level, gain
			// and cost texts; Update checks eligibility instead of cost for them.
			this.SetUpgradeButtonVisibility(false);
			this.cellIcon.sprite = this.iconReincarnation;
			this.cellIconBg.sprite = this.iconBgReincarnation;
			this.cellTitleTxt.text = TextManager.Instance.GetText(TextManager.TextType.TutorialTitle, (int)EnumDict.TutorialType.Reincarnation);
			this.currentLevelTxt.text = string.Empty;
			this.explainTxt.text = TextManager.Instance.GetText(TextManager.TextType.TutorialTitle, 61);
			this.upgradeValueTxt.text = string.Empty;
			this.costValueTxt.text = string.Empty;
		}

		/// <summary>
		/// The player and skill rows show the upgrade button with its cost; the reincarnation row
		/// shows its own button instead.
		/// </summary>
		private void SetUpgradeButtonVisibility(bool visible)
		{
			this.button.gameObject.SetActive(visible);
			this.costCoinIcon.SetActive(visible);
			this.reincarnationButton.gameObject.SetActive(!visible);
		}

		private void InitLevelUpEffect()
		{
			// The true argument includes inactive children, which is the state the effects are
			// left in after a first call.
			Transform[] componentsInChildren = base.GetComponentsInChildren<Transform>(true);
			// Cleared first so that a row reused for another type drops its old effect.
			this.levelUpEffect = null;

			// Only the named effect that matches buttonType is taken. The scan stops at the first
			// match and leaves it inactive, and the other effects are not touched.
			foreach (Transform transform in componentsInChildren)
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
			// Rows with no matching effect child do nothing.
			if (levelUpEffect == null) { return; }

			// Children 2 and 3 are the break-limit and normal variants, and only one of them is
			// shown, so the effect needs at least four children.
			if (isBreakLimit)
			{
				this.levelUpEffect.GetChild(2).gameObject.SetActive(true);
				this.levelUpEffect.GetChild(3).gameObject.SetActive(false);
			}
			else
			{
				this.levelUpEffect.GetChild(2).gameObject.SetActive(false);
				this.levelUpEffect.GetChild(3).gameObject.SetActive(true);
			}
			// Play(true) also plays the child particle systems.
			this.levelUpEffect.GetComponent<ParticleSystem>().Play(true);

			if (this.buttonType == EnumDict.PlayerMenuButtonType.PlayerLevelUp)
			{
				// Only the PlayerLevelUp effect needs a LevelUpEffect component.
				this.levelUpEffect.GetComponent<LevelUpEffect>().UpgradeVisual();
			}
		}

		public void OnClickUpgrade()
		{
			switch (this.buttonType)
			{
				// The player and skill actions pass this cell to the popup; reincarnation passes
				// nothing.
				case EnumDict.PlayerMenuButtonType.PlayerLevelUp:
					this.menuPopup.PlayerLevelUp(this);
					break;
				case EnumDict.PlayerMenuButtonType.SkillLevelUp:
					this.menuPopup.SkillLevelUp(this.skillIndex, this);
					break;
				case EnumDict.PlayerMenuButtonType.Reincarnaion:
					this.menuPopup.Reincarnation();
					break;
			}
		}
	}
}
