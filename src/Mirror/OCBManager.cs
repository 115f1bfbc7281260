namespace Mirror
{
	/// <summary>
	/// Opens the game's web pages.
	/// </summary>
	public class OCBManager
	{
		private static OCBManager _instance;

		public static OCBManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new OCBManager();
				}
				return _instance;
			}
		}

		public enum ACTION_LINK_HYPER_LINK
		{
			HL_MORE
		}

		/// <summary>
		/// Opens the web page of the link.
		/// </summary>
		public void RequestLinkWeb(ACTION_LINK_HYPER_LINK link)
		{
		}
	}
}
