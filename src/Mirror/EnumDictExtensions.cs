namespace Mirror
{
	/// <summary>
	/// The shop row's name for a ribbon's effect text. The game's ribbons have no effect (see
	/// RibbonData), so there is no text.
	/// </summary>
	public static class EnumDictExtensions
	{
		extension(EnumDict)
		{
			public static string GetRibbonEffectText(int ribbonCategory)
			{
				return string.Empty;
			}
		}
	}
}
