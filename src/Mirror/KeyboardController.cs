namespace Mirror
{
	/// <summary>
	/// The title's keyboard.
	/// </summary>
	public class KeyboardController : Singleton<KeyboardController>
	{
		/// <summary>
		/// Moves the keyboard back behind the title.
		/// </summary>
		public void KeyboardMoveToBack()
		{
		}
	}
}
