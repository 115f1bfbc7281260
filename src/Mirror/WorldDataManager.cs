namespace Mirror
{
	/// <summary>
	/// The buffs in force in the current world.
	/// </summary>
	public class WorldDataManager
	{
		private static WorldDataManager _instance;

		public static WorldDataManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new WorldDataManager();
				}
				return _instance;
			}
		}

		/// <summary>
		/// The total buff of the given buff type.
		/// </summary>
		public float GetBuffValue(int buffType)
		{
			return 0f;
		}
	}
}
