namespace Mirror
{
	/// <summary>
	/// Writes the user's state (balances, progress, UserData) to the save.
	/// </summary>
	public class SaveController
	{
		public static readonly string SAVE_KEY = "UserData";

		private static SaveController _instance;

		public static SaveController Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SaveController();
				}
				return _instance;
			}
		}

		public void SaveGame()
		{
		}
	}
}
