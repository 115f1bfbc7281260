namespace Mirror
{
	/// <summary>
	/// Colors and ad-bonus rates read by Utils.
	/// </summary>
	public static class Constants
	{
		// Level text colors (ColorUtility strings)
		public static readonly string HEX_WHITE = "#FFFFFF";
		public static readonly string HEX_ORANGE = "#FFA500";
		public static readonly string WHITE = "white";
		public static readonly string ORANGE = "orange";

		// Ad bonus: the extra percent drawn with Random.Range(MIN, MAX), the same range as
		// Consts.AD_*_BONUS_RANDOM_RATE_* (1.0 to 1.4 times).
		public static readonly int COIN_BONUS_ADDITIONAL_RATE_MIN = (int)System.Math.Round((Consts.AD_COIN_BONUS_RANDOM_RATE_MIN - 1f) * 100f);
		public static readonly int COIN_BONUS_ADDITIONAL_RATE_MAX = (int)System.Math.Round((Consts.AD_COIN_BONUS_RANDOM_RATE_MAX - 1f) * 100f);
		public static readonly int CANDY_BONUS_ADDITIONAL_RATE_MIN = (int)System.Math.Round((Consts.AD_CANDY_BONUS_RANDOM_RATE_MIN - 1f) * 100f);
		public static readonly int CANDY_BONUS_ADDITIONAL_RATE_MAX = (int)System.Math.Round((Consts.AD_CANDY_BONUS_RANDOM_RATE_MAX - 1f) * 100f);
	}
}
