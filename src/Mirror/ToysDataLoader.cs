using System;

namespace Mirror
{
	/// <summary>
	/// The shop's toys list. The game's toys are the support master data, which
	/// MasterDataManager.Init has loaded already, so the callback runs at once.
	/// </summary>
	public static class ToysDataLoader
	{
		public static void LoadToysDataList(Action onLoaded)
		{
			onLoaded();
		}
	}
}
