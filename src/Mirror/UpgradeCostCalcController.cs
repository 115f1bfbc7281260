using System.Collections.Generic;
using System.Numerics;
using UnityEngine;

namespace Mirror
{
	/// <summary>
	/// Cost types differ: player and toy costs are BigInteger, memory costs are int, and skill
	/// costs are strings keyed by int.
	/// </summary>
	public class UpgradeCostCalcController : MonoBehaviour
	{
		public BigInteger PlayerLevelUpCost
		{
			get
			{
				return this.playerLevelUpCost;
			}
		}

		public Dictionary<int, string> SkillLevelUpCosts
		{
			get
			{
				return this.skillLevelUpCosts;
			}
		}

		private void Start()
		{
			this.CalculateNextPlayerLevelUpCost();
			this.CalculateNextSkillLevelUpCost();
		}

		/// <summary>
		/// Every BREAK_LIMIT_THRESHOLD-th level is a break-limit level.
		/// </summary>
		public bool IsBreakLimit(int level)
		{
			return level % Consts.BREAK_LIMIT_THRESHOLD == 0;
		}

		/// <summary>
		/// The cost of the player's next level-up: the cost-table row of the current level.
		/// </summary>
		public void CalculateNextPlayerLevelUpCost()
		{
			this.playerLevelUpCost = TextManager.Instance.GetPlayerCost(CurrentUser.Level);
		}

		/// <summary>
		/// The skill's next cost from the skill cost table, or "-" at SKILL_MAX_LEVEL.
		/// </summary>
		private void CalculateNextSkillLevelUpCost(UserSkill userSkill)
		{
			this.skillLevelUpCosts[userSkill.id] = userSkill.level < Consts.SKILL_MAX_LEVEL ? TextManager.Instance.GetSkillCost(userSkill.level).ToString() : Consts.DEFAULT_SKILL_LAST_UPGRADE_COST;
		}

		/// <summary>
		/// Recomputes the next cost of every owned skill.
		/// </summary>
		public void CalculateNextSkillLevelUpCost()
		{
			this.skillLevelUpCosts = new Dictionary<int, string>();
			foreach (UserSkill userSkill in UserData.Instance.userSkills.userSkills)
			{
				this.CalculateNextSkillLevelUpCost(userSkill);
			}
		}

		/// <summary>
		/// The toy's next cost: the toy cost-table row of its level.
		/// </summary>
		private BigInteger CalculateNextToysLevelUpCosts(UserToy userToy)
		{
			return TextManager.Instance.GetToysCost(userToy.level);
		}

		public BigInteger GetNextToysLevelUpCost(int toysId)
		{
			return this.CalculateNextToysLevelUpCosts(UserData.Instance.userToys.userToys.Find(o => o.id == toysId));
		}

		/// <summary>
		/// The memory's next cost: the memory cost-table row of its rarity and level.
		/// </summary>
		private int CalculateNextMemoryLevelUpCosts(UserMemory userMemory, int rarity)
		{
			return TextManager.Instance.GetMemoryCost(rarity, userMemory.level);
		}

		/// <summary>
		/// Returns int, so memory costs are bounded by the int range, unlike toy costs.
		/// </summary>
		public int GetNextMemoryLevelUpCost(int memoryId, int rarity)
		{
			return this.CalculateNextMemoryLevelUpCosts(UserData.Instance.userMemories.userMemories.Find(o => o.id == memoryId), rarity);
		}

		private BigInteger playerLevelUpCost;

		private Dictionary<int, string> skillLevelUpCosts;
	}
}
