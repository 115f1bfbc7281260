namespace Mirror
{
	/// <summary>
	/// The shop menu's name for the text look-up: a key's text in the current language, with the
	/// argument put in its {0}.
	/// </summary>
	public static class LocalizationHelper
	{
		public static string GetText(string key)
		{
			return TextManager.Instance.GetText(key);
		}

		public static string GetText(string key, string arg)
		{
			return string.Format(TextManager.Instance.GetText(key), arg);
		}
	}
}
