namespace Mirror
{
	/// <summary>
	/// The shop menu's name for a medium haptic (HapticController).
	/// </summary>
	public static class HapticManager
	{
		public static void HapticMedium()
		{
			HapticController.Haptic(MoreMountains.NiceVibrations.HapticTypes.MediumImpact);
		}
	}
}
