using System.Collections.Generic;
using System.Linq;
using System.Numerics;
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
		public UserBeginnerMissionDatas userBeginnerMissions = new UserBeginnerMissionDatas();
		public UserTotalMissionDatas userTotalMissions = new UserTotalMissionDatas();
		/// <summary>
		/// The ids of the login bonus days taken.
		/// </summary>
		public List<int> loginBonusChecks = new List<int>();
		public TutorialProgress tutorialProgress = new TutorialProgress();
		public UserOption userOption = new UserOption(1f, 1f, true, (int)EnumDict.Language.Japanese);

		/// <summary>
		/// True once a save has been written.
		/// </summary>
		public bool IsExistData()
		{
			return PlayerPrefs.HasKey(SaveController.SAVE_KEY);
		}

		/// <summary>
		/// A new game takes its beginner and total missions from their tables. The daily missions
		/// start anew on the first start and once a day of the daily schedule has passed.
		/// </summary>
		public void InitMissions()
		{
			if (userBeginnerMissions.userMissionDatas == null)
			{
				userBeginnerMissions.userMissionDatas = MasterDataManager.GetAllBeginnerMissionData().Select(o => new UserMissionData { id = o.id, missionType = EnumDict.MissionType.Beginner, conditionType = o.conditionType, progress = "0" }).ToList();
			}
			if (userTotalMissions.userMissionDatas == null)
			{
				userTotalMissions.userMissionDatas = MasterDataManager.GetAllTotalMissionData().Select(o => new UserMissionData { id = o.id, missionType = EnumDict.MissionType.Total, conditionType = o.conditionType, progress = "0" }).ToList();
			}
			if (userDailyMissions.userMissionDatas == null || Scheduler.Instance.GetDailyMissionScheduleDiff().Days >= 1)
			{
				userDailyMissions.Reset();
				Scheduler.Instance.ResetDailyMissionSchedule();
			}
		}

		/// <summary>
		/// A new game owns no skill: it equips the first SKILL_EQUIP_COUNT skills of the skill
		/// table, one a slot, at level 1.
		/// </summary>
		public void InitSkills()
		{
			if (userSkills.userSkills.Count == 0)
			{
				foreach (SkillData skillData in MasterDataManager.GetAllSkillData().Take(Consts.SKILL_EQUIP_COUNT))
				{
					userSkills.Add(skillData.id);
				}
			}
		}

		public UserMissionDatas GetMissionDatas(EnumDict.MissionType missionType)
		{
			switch (missionType)
			{
				case EnumDict.MissionType.Daily:
					return userDailyMissions;
				case EnumDict.MissionType.Beginner:
					return userBeginnerMissions;
				default:
					return userTotalMissions;
			}
		}

		/// <summary>
		/// One more of what the missions count (attacks, skills used, enemies beaten, ads watched,
		/// ...): each list's mission of that condition goes on from its own progress.
		/// </summary>
		public void AddMissionProgress(EnumDict.MissionConditionType conditionType, int count = 1)
		{
			foreach (UserMissionDatas missions in new UserMissionDatas[] { userDailyMissions, userBeginnerMissions, userTotalMissions })
			{
				UserMissionData mission = missions.userMissionDatas.Find(o => o.conditionType == conditionType && !o.didGetReward);
				if (mission != null)
				{
					missions.UpdateProgress(conditionType, (int.Parse(mission.progress) + count).ToString());
				}
			}
		}

		/// <summary>
		/// A value reached (stage, toy or memory level, damage) is the progress of every list's
		/// mission of that condition.
		/// </summary>
		public void UpdateMissionProgress(EnumDict.MissionConditionType conditionType, BigInteger value)
		{
			string progress = BigInteger.Min(value, int.MaxValue).ToString();
			userDailyMissions.UpdateProgress(conditionType, progress);
			userBeginnerMissions.UpdateProgress(conditionType, progress);
			userTotalMissions.UpdateProgress(conditionType, progress);
		}
	}
}
