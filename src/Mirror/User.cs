using System.Numerics;

namespace Mirror
{
	/// <summary>
	/// The player's balances. Earning and spending go through GameItemController's Add*/Use*.
	/// BattleCoin is the coin balance of a challenge stage.
	/// </summary>
	public static class User
	{
		public static BigInteger Coin { get; set; }
		public static BigInteger BattleCoin { get; set; }
		public static BigInteger Candy { get; set; }
		public static BigInteger Ticket { get; set; }
		public static BigInteger Ribbon { get; set; }
		public static BigInteger MemoryPoint { get; set; }
	}
}
