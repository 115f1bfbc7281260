using System;
using System.Numerics;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace Mirror
{	
	/// <summary>
	/// The upgrade popup: a scroller listing the player level, each owned skill, then
	/// reincarnation.
	/// </summary>
	public class PlayerMenuPopup : BaseMenuPopup, IEnhancedScrollerDelegate
	{
		public EnhancedScroller scroller;

		public UpgradeScrollCell cell;

		private UpgradeCostCalcController upgradeCalcController;

		private int lastCellIndex;

		public override void Open(PopupController popupController)
		{
			base.Open(popupController);
			this.upgradeCalcController = popupController.upgradeCostCalcController;
			// Skill costs are computed before the rows are built, so each cell reads current
			// values.
			this.upgradeCalcController.CalculateNextSkillLevelUpCost();
			// The delegate must be set before ReloadData, which asks it for row counts and cells.
			scroller.Delegate = this;
			scroller.ReloadData();
		}

		/// <summary>
		/// Spends the cost in coins, raises the level and the battle's damage at once, and shows
		/// the next cost and damage. At the last level or with too few coins nothing changes.
		/// </summary>
		public void PlayerLevelUp(UpgradeScrollCell cell)
		{
			// The level check comes first, so at the last level no coins are spent.
			if (CurrentUser.Level < Consts.PLAYER_MAX_LEVEL && this.popupController.gameItemController.UseCoin(this.GetPlayerLevelUpCost()))
			{
				CurrentUser.Level++;
				// Damage is recalculated for the new level before the next cost is worked out.
				this.popupController.damageCalcController.CalculateFinalDamage();
				UnityEngine.Debug.Log("Player level up: Lv. " + CurrentUser.Level);
				this.upgradeCalcController.CalculateNextPlayerLevelUpCost();
				cell.PlayLevelUpEffect(this.IsBreakLimit(CurrentUser.Level));
				cell.SetPlayerLevelUpUI();
				return;
			}
			UnityEngine.Debug.Log("id " + " level" + " 1 can't Up!!");
		}

		public BigInteger GetPlayerLevelUpCost()
		{
			return this.upgradeCalcController.PlayerLevelUpCost;
		}

		public BigInteger GetBaseDamageUpValue()
		{
			// Damage gained by the next level, e.g. 120 at level 6 minus 100 at level 5 gives 20.
			return TextManager.Instance.GetPlayerDamage(CurrentUser.Level + 1) - TextManager.Instance.GetPlayerDamage(CurrentUser.Level);
		}

		public bool IsBreakLimit(int level)
		{
			return this.upgradeCalcController.IsBreakLimit(level);
		}

		/// <summary>
		/// Spends the skill's cost in coins and raises it. At the last level ("-") or with too few
		/// coins nothing changes.
		/// </summary>
		public void SkillLevelUp(int skillIndex, UpgradeScrollCell cell)
		{
			UserSkill userSkill = UserData.Instance.userSkills.userSkills[skillIndex];
			// The "-" check must come before UseCoin, because GetSkillLevelUpCost would fail to
			// parse "-".
			if (this.GetSkillLevelUpCostText(skillIndex) != Consts.DEFAULT_SKILL_LAST_UPGRADE_COST && this.popupController.gameItemController.UseCoin(this.GetSkillLevelUpCost(skillIndex)))
			{
				UserData.Instance.userSkills.LevelUp(userSkill.id);
				UnityEngine.Debug.Log("skill level up");
				this.upgradeCalcController.CalculateNextSkillLevelUpCost();
				cell.PlayLevelUpEffect(false);
				cell.SetSkillLevelUpUI(skillIndex);
			}
		}

		public BigInteger GetSkillLevelUpCost(int skillIndex)
		{
			// BigInteger.Parse throws FormatException on "-", so callers check the text first.
			return BigInteger.Parse(this.GetSkillLevelUpCostText(skillIndex));
		}

		/// <summary>
		/// The skill's next cost as the cost table holds it: "-" at the last level.
		/// </summary>
		public string GetSkillLevelUpCostText(int skillIndex)
		{
			// The cost table is indexed by skill id, not by the row's skill index.
			return this.upgradeCalcController.SkillLevelUpCosts[UserData.Instance.userSkills.userSkills[skillIndex].id];
		}

		public string GetCurrentSkillEffectValue(int level, SkillData skillData)
		{
			return skillData.GetSkillEffectValue(level).ToString();
		}

		public string GetSkillEffectUpValue(SkillData skillData)
		{
			return skillData.levelUpValue.ToString();
		}

		public void Reincarnation()
		{
			Debug.Log("Reincarnation");
			this.popupController.OpenReincarnationPopup();
		}

		/// <summary>
		/// The player row, one row a owned skill, then the reincarnation row.
		/// </summary>
		public int GetNumberOfCells(EnhancedScroller scroller)
		{
			// E.g. 3 skills give 5 rows: 0 player, 1 to 3 skills, 4 reincarnation.
			return UserData.Instance.userSkills.userSkills.Count + 2;
		}

		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
			return this.cell.CellSize;
		}

		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			try
			{
				UpgradeScrollCell cellView = (UpgradeScrollCell)scroller.GetCellView(this.cell);
				int skillCount = UserData.Instance.userSkills.userSkills.Count;
				if (dataIndex == 0)
				{
					cellView.SetData(this, EnumDict.PlayerMenuButtonType.PlayerLevelUp);
				}
				else if (dataIndex <= skillCount)
				{
					// Rows 1 to skillCount map to skill indices 0 to skillCount - 1.
					cellView.SetData(this, EnumDict.PlayerMenuButtonType.SkillLevelUp, dataIndex - 1);
				}
				else
				{
					cellView.SetData(this, EnumDict.PlayerMenuButtonType.Reincarnaion);
				}
				return cellView;
			}
			catch (Exception)
			{
			}
			// Any exception while building a cell yields a null cell view.
			return null;
		}
	}
}
