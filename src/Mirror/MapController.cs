namespace Mirror
{
	/// <summary>
	/// The map's stages.
	/// </summary>
	public class MapController
	{
		/// <summary>
		/// The stages that start a story.
		/// </summary>
		public enum StageNumber
		{
			LIBRARY,
			SLEEPING_ROOM
		}
	}
}
