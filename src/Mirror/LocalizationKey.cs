namespace Mirror
{
	/// <summary>
	/// Text keys the shop menu names.
	/// </summary>
	public static class LocalizationKey
	{
		public const string RESTORE_HANDLE = "RESTORE_HANDLE";
	}
}
