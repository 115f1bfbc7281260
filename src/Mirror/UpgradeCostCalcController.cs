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
		}

		public bool IsBreakLimit(int level)
		{
			return default(bool);
		}

		public void CalculateNextPlayerLevelUpCost()
		{
		}

		private void CalculateNextSkillLevelUpCost(UserSkill userSkill)
		{
		}

		public void CalculateNextSkillLevelUpCost()
		{
		}

		private BigInteger CalculateNextToysLevelUpCosts(UserToy userToy)
		{
			return default(BigInteger);
		}

		public BigInteger GetNextToysLevelUpCost(int toysId)
		{
			return default(BigInteger);
		}

		private int CalculateNextMemoryLevelUpCosts(UserMemory userMemory, int rarity)
		{
			return default(int);
		}

		/// <summary>
		/// Returns int, so memory costs are bounded by the int range, unlike toy costs.
		/// </summary>
		public int GetNextMemoryLevelUpCost(int memoryId, int rarity)
		{
			return default(int);
		}

		private BigInteger playerLevelUpCost;

		private Dictionary<int, string> skillLevelUpCosts;
	}
}
