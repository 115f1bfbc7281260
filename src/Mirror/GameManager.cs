namespace Mirror
{
	/// <summary>
	/// Which kind of stage is being played.
	/// </summary>
	public class GameManager
	{
		private static GameManager _instance;

		public static GameManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new GameManager();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Set once the top level has been cleared: coin gains then pulse the gold rank icon.
		/// </summary>
		public bool IsMaxLevelClear;

		/// <summary>
		/// Set while a tutorial stage is played: drops then land at once.
		/// </summary>
		public bool IsTutorialStage;

		/// <summary>
		/// The full HP of the current boss teki, kept by GameController.
		/// </summary>
		public System.Numerics.BigInteger BossMaxHP => UnityEngine.Object.FindObjectOfType<GameController>().CurrentEnemyHP;

		/// <summary>
		/// The index in GameController.mySupportList of the support whose boss-appear effect plays.
		/// </summary>
		public int supportIndex;

		/// <summary>
		/// In a challenge stage coins go to User.BattleCoin. No challenge stage is entered yet.
		/// </summary>
		public bool IsChallengeStadeLevel()
		{
			return false;
		}
	}
}
