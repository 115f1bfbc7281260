using System;
using System.Numerics;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace Mirror
{	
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
			scroller.Delegate = this;
			scroller.ReloadData();
		}

		public void PlayerLevelUp(UpgradeScrollCell cell)
		{
			UnityEngine.Debug.Log("id " + " level" + " 1 can't Up!!");
		}

		public BigInteger GetPlayerLevelUpCost()
		{
			return this.upgradeCalcController.PlayerLevelUpCost;
		}

		public BigInteger GetBaseDamageUpValue()
		{
			return new BigInteger((double)TextManager.Instance.GetPlayerDamage(CurrentUser.Level) * ((double)CurrentUser.Level / 10.0 / 100.0));
		}

		public bool IsBreakLimit(int level)
		{
			bool flag = false;
			if (level % 20 == 0)
			{
				flag = true;
			}

			return flag;
		}

		public void SkillLevelUp(int skillIndex, UpgradeScrollCell cell)
		{
			UnityEngine.Debug.Log("skill level up");
		}

		public BigInteger GetSkillLevelUpCost(int skillIndex)
		{
			return BigInteger.Parse(this.upgradeCalcController.SkillLevelUpCosts[UserData.Instance.userSkills.userSkills[skillIndex].id]);
		}

		public string GetCurrentSkillEffectValue(int level, SkillData skillData)
		{
			return "0";
		}

		public string GetSkillEffectUpValue(SkillData skillData)
		{
			return "0";
		}

		public void Reincarnation()
		{
			Debug.Log("Reincarnation");
		}

		public int GetNumberOfCells(EnhancedScroller scroller)
		{
			return 2;
		}

		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
			return this.cell.CellSize;
		}

		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			try
			{
				return scroller.GetCellView(this.cell);
			}
			catch (Exception)
			{
			}
			return null;
		}
	}
}
