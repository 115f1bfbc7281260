namespace Mirror
{
	/// <summary>
	/// User.instance.gamer, as the shop and skill rows reach the player: the user's data, and on
	/// it the Gamer view of the owned toys and skills.
	/// </summary>
	public static class UserExtensions
	{
		extension(User)
		{
			public static UserData instance => UserData.Instance;
		}

		extension(UserData userData)
		{
			public Gamer gamer => Gamer.instance;
		}
	}
}
