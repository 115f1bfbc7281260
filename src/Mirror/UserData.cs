using UnityEngine;

namespace Mirror
{
	/// <summary>
	/// The user's owned skills, toys, memories and options.
	/// </summary>
	public class UserData
	{
		private static UserData _instance;

		public static UserData Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new UserData();
				}
				return _instance;
			}
		}

		public UserSkills userSkills = new UserSkills();
		public UserToys userToys = new UserToys();
		public UserMemories userMemories = new UserMemories();
		public UserDailyMissionDatas userDailyMissions = new UserDailyMissionDatas();
		public TutorialProgress tutorialProgress = new TutorialProgress();
		public UserOption userOption = new UserOption(1f, 1f, true, (int)EnumDict.Language.Japanese);

		/// <summary>
		/// True once a save has been written.
		/// </summary>
		public bool IsExistData()
		{
			return PlayerPrefs.HasKey(SaveController.SAVE_KEY);
		}
	}
}
