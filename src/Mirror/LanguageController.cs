namespace Mirror
{
	/// <summary>
	/// The shop and skill rows' name for the text look-up: a key's text in the current language.
	/// </summary>
	public static class LanguageController
	{
		public static string GetText(string key)
		{
			return TextManager.Instance.GetText(key);
		}
	}
}
