using System.Numerics;

namespace Mirror
{
	/// <summary>
	/// The player's progress and battle state. The balances are in User.
	/// </summary>
	public static class CurrentUser
	{
		public class SavedSkill
		{
			public bool repeatNormalDamage;
		}

		// Progress
		public static BigInteger Progress;
		public static int newProgress;
		public static int Level = 1;
		public static int ReincarnationCount;
		public static int bossKillCount;
		// The boss battles of a round (Battle.Enter's bossKillCount < 3): a first run has 3 to go.
		public static int nextBossboundary = 3;
		public static bool gateKeepFlag;
		public static int tekiNumber;
		public static int killCountNormal;
		public static int killCountRevenge;
		public static int killCountGate_SkipCalc;
		public static bool isFirstTimePlay;
		public static int lastPlayPrologue;
		public static bool isKpatternNow;
		public static int characterNumber;

		// Battle
		public static BigInteger soldierDamage;
		public static BigInteger toyDamage;
		public static bool isToyEffectEnable = true;
		public static bool isPerfectControlActivated;
		public static bool isNormalAttackEnable;
		public static SavedSkill savedSkill = new SavedSkill();

		// Reincarnation payout
		public static BigInteger ReincarnationGetCandy;
		public static int reincarnationGetMemoryPoint;
		public static BigInteger reincarnationCandyDouble;
		public static int reincarnationMemoryPointDouble;
	}
}
