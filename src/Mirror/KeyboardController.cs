namespace Mirror
{
	/// <summary>
	/// The title's keyboard.
	/// </summary>
	public class KeyboardController : Singleton<KeyboardController>
	{
		private void Awake()
		{
			instance = this;
		}

		/// <summary>
		/// Moves the keyboard back behind the title.
		/// </summary>
		public void KeyboardMoveToBack()
		{
		}
	}
}
