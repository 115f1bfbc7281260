namespace Mirror
{
	/// <summary>
	/// A ribbon row of the shop (ToysStatusType.Ribbon). The game's ribbons are a plain balance
	/// (User.Ribbon) with no category or effect, so no row is one.
	/// </summary>
	public class RibbonData : SupportData
	{
		public int ribbonCategory;

		public float GetRibbonEffectValue()
		{
			return 0f;
		}

		public float GetRibbonMaxEffect()
		{
			return 0f;
		}
	}
}
