namespace Mirror
{
	/// <summary>
	/// The player's login to the game service.
	/// </summary>
	public class GameServiceManager
	{
		private static GameServiceManager _instance;

		public static GameServiceManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new GameServiceManager();
				}
				return _instance;
			}
		}

		/// <summary>
		/// True while the player plays as a guest; the game has no guest login, so it stays false.
		/// </summary>
		public bool IsGuestLogin { get; }

		/// <summary>
		/// True when a guest may use the feature; the game sets no guest limit.
		/// </summary>
		public static bool ClientGuestLimit(float time = 0f)
		{
			return true;
		}
	}
}
