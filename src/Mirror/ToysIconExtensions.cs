using System;

namespace Mirror
{
	/// <summary>
	/// The shop row's names for its toy icon. The game's icon shows the toy and its level, and has
	/// no merge badge nor fix marker, so those calls show nothing.
	/// </summary>
	public static class ToysIconExtensions
	{
		public static void SetData(this ToysIcon toysIcon, SupportData toyData, Action<SupportData> onClick)
		{
			// A bought toy starts at level 1.
			toysIcon.SetToysIcon(toyData, 1, onClick);
		}

		public static void SetMergeCount(this ToysIcon toysIcon, int count, int highlightNumber = 0)
		{
		}

		public static void SetFixOn(this ToysIcon toysIcon, UserToy userToy)
		{
		}

		public static void SetFixOff(this ToysIcon toysIcon)
		{
		}
	}
}
