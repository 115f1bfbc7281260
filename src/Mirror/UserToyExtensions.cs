namespace Mirror
{
	/// <summary>
	/// The shop rows' names for an owned toy: the toy's id, and whether it is deployed (equiped,
	/// as the battle reads it).
	/// </summary>
	public static class UserToyExtensions
	{
		extension(UserToy userToy)
		{
			public int itemIdx => userToy.id;
			public bool isDeploy => userToy.equiped;
		}
	}
}
