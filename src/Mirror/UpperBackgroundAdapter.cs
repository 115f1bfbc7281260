namespace Mirror
{
	/// <summary>
	/// The title's upper background.
	/// </summary>
	public class UpperBackgroundAdapter : Singleton<UpperBackgroundAdapter>
	{
		private void Awake()
		{
			instance = this;
		}

		/// <summary>
		/// Shows the forward effect for the given seconds.
		/// </summary>
		public void ForwardWait(float time)
		{
		}
	}
}
