namespace Mirror
{
	/// <summary>
	/// A toy as an object row of the shop reads it (ToysStatusType.Object): its attack and its
	/// interval.
	/// </summary>
	public class Toys : SupportData
	{
		public float total => baseAttackRate;
		public float interval => attackInterval;
	}
}
