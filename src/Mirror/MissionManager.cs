namespace Mirror
{
	/// <summary>
	/// The missions as the shop menu asks about them.
	/// </summary>
	public class MissionManager
	{
		public static MissionManager instance = new MissionManager();

		/// <summary>
		/// The game has no purchase mission, so none is left to complete and restoring purchases
		/// is always offered.
		/// </summary>
		public bool IsPurchaseMissionCompleted()
		{
			return true;
		}
	}
}
