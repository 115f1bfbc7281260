using System.Linq;

namespace Mirror
{
	/// <summary>
	/// The shop menu's record of the player: how many times each toy was bought and exchanged
	/// (at its id - 1) in this session, and the automatic skill use, which the game always has.
	/// </summary>
	public class PlayerData
	{
		public bool useAutoBP = true;

		public int[] purchaseCount = new int[MasterDataManager.GetAllSupportData().Max(o => o.id)];

		public int[] exchangeCount = new int[MasterDataManager.GetAllSupportData().Max(o => o.id)];
	}
}
