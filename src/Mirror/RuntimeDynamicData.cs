/*
 * Serializable records for player data (memories, missions, skills and toys, each with an id and
 * level) plus per-level attack-rate tables for toys. Only UserMissionData has logic: it picks the
 * master table for its mission type.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Mirror
{
	//----------------------------------------------
	// ToysDamageData
	//----------------------------------------------
	[System.Serializable]
	public class ToysDamageData {
		/// <summary>
		/// Pairs a level with its attack rate inside a ToysDamageDataList.
		/// </summary>
		public int level;
		public float attack_rate;
	}


	//----------------------------------------------
	// ToysDamageDataList
	//----------------------------------------------
	[System.Serializable]
	public class ToysDamageDataList {
		public int id;
		/// <summary>
		/// One entry per level for the toy with this id.
		/// </summary>
		public List<ToysDamageData> attack_rate_list;
	}

	//----------------------------------------------
	// UserMemory
	//----------------------------------------------
	[System.Serializable]
	public class UserMemory {
		public int id;
		public int level;

		public UserMemory(int id, int level) {
			this.id = id;
			this.level = level;
		}
	}

	//----------------------------------------------
	// UserMissionData
	//----------------------------------------------
	[System.Serializable]
	public class UserMissionData {
		public int id;
		public EnumDict.MissionType missionType;
		public EnumDict.MissionConditionType conditionType;
		/// <summary>
		/// Stored as a string; its format is not parsed here.
		/// </summary>
		public string progress;
		public bool clear;
		public bool didGetReward;

		/// <summary>
		/// The table row of this mission, from the table of its missionType.
		/// </summary>
		public MissionData GetMissionData() {
			// Daily and Beginner each have their own table. Any other mission type falls back to
			// the total table, so a new enum value is looked up there by default.
			switch (missionType) {
				case EnumDict.MissionType.Daily:
					return MasterDataManager.GetDailyMissionDataById(id);
				case EnumDict.MissionType.Beginner:
					return MasterDataManager.GetBeginnerMissionDataById(id);
				default:
					return MasterDataManager.GetTotalMissionDataById(id);
			}
		}
	}

	//----------------------------------------------
	// UserSkill
	//----------------------------------------------
	[System.Serializable]
	public class UserSkill {
		public int id;
		public int level;
		public int order;
		/// <summary>
		/// Kept as a string; StartTime is not derived from it here.
		/// </summary>
		public string coolTimeEnd;
		public bool unlocked;
		/// <summary>
		/// When the skill last ended, which starts its cool time. Not saved.
		/// </summary>
		[System.NonSerialized] public System.DateTime StartTime;

		/// <summary>
		/// Leaves every field at its default.
		/// </summary>
		public UserSkill() {
		}

		/// <summary>
		/// order, coolTimeEnd and unlocked keep their defaults.
		/// </summary>
		public UserSkill(int id, int level) {
			this.id = id;
			this.level = level;
		}
	}

	//----------------------------------------------
	// UserToy
	//----------------------------------------------
	[System.Serializable]
	public class UserToy {
		public int id;
		public int level;
		/// <summary>
		/// False unless set later, since the constructor sets only id and level.
		/// </summary>
		public bool equiped;

		public UserToy(int id, int level) {
			this.id = id;
			this.level = level;
		}
	}
}
