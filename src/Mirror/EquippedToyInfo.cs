namespace Mirror
{
	/// <summary>
	/// One equipped toy: its id and the slot it sits in.
	/// </summary>
	[System.Serializable]
	public class EquippedToyInfo
	{
		public int id;
		public int targetIndex;
	}
}
