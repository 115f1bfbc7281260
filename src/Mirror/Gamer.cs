using System.Collections.Generic;
using System.Linq;

namespace Mirror
{
	/// <summary>
	/// The player as the shop and skill rows read it (User.instance.gamer): the toys and skills
	/// owned in UserData.
	/// </summary>
	public class Gamer
	{
		public static Gamer instance = new Gamer();

		/// <summary>
		/// The owned toys in the order of the last SortUserToysData.
		/// </summary>
		public List<UserToy> sortedUserToys = new List<UserToy>();

		public List<UserToy> ownedToyTotal => UserData.Instance.userToys.userToys;
		public List<UserToy> gainedToyTotal => UserData.Instance.userToys.userToys;
		public List<UserSkill> gainedSkill => UserData.Instance.userSkills.userSkills;

		/// <summary>
		/// The game has one order of toys, by id, whatever sort is asked for.
		/// </summary>
		public void SortUserToysData(EnumDict.GameResultToyNum sortType)
		{
			sortedUserToys = ownedToyTotal.OrderBy(o => o.id).ToList();
		}
	}
}
