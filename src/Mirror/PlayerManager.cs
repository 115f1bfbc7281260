using System.Linq;

namespace Mirror
{
	/// <summary>
	/// The player as the shop menu reads it: its shop counts and owned toys, kept in UserData.
	/// </summary>
	public class PlayerManager
	{
		private static PlayerManager _instance;

		public static PlayerManager instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new PlayerManager();
				}
				return _instance;
			}
		}

		public PlayerData playerData = new PlayerData();

		/// <summary>
		/// The game's skills are used on their own in every battle.
		/// </summary>
		public bool HasAutoSkill()
		{
			return true;
		}

		/// <summary>
		/// The owned amount of each toy, at its id - 1: its level, as a second copy raises the
		/// level. The toys are the game's only numbered items, so every kind gives them.
		/// </summary>
		public int[] GetItemDataArray(int itemKind)
		{
			int[] array = new int[MasterDataManager.GetAllSupportData().Max(o => o.id)];
			foreach (UserToy userToy in UserData.Instance.userToys.userToys)
			{
				array[userToy.id - 1] = userToy.level;
			}
			return array;
		}

		/// <summary>
		/// Adds the toy to the owned ones (one already owned gains the amount in levels).
		/// </summary>
		public void AddToy(SupportData toysData, int amount)
		{
			UserData.Instance.userToys.Add(toysData.id, amount);
		}
	}
}
