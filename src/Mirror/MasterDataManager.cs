/*
 * Holds one cached ScriptableObject table per kind of master data and answers lookups against
 * them. Init fills every field from Resources. Each getter first checks its own field and, if it
 * is still null, stores a freshly created empty instance there, so lookups can run before Init but
 * then read an empty table. Lookups either scan an array for the first matching id, filter with
 * LINQ into a new array, or use SingleOrDefault, which yields null on no match and throws when two
 * entries match. All state lives in these static fields, shared by every caller.
 */
using System.Linq;
using UnityEngine;

namespace Mirror
{
	public static class MasterDataManager
	{
		/// <summary>
		/// Resources-relative folder. Load appends the bare type name, so SkillMasterData is read
		/// from MasterData/SkillMasterData.
		/// </summary>
		private const string MasterDataCommonPath = "MasterData/";

		/// <summary>
		/// Each table field stays null until Init or the first getter that needs it. A getter never
		/// replaces a non-null field; only Init overwrites one.
		/// </summary>
		private static GameItemMasterData gameItemMaster;

		private static SupportMasterData supportMaster;

		private static MemoryMasterData memoryMaster;

		private static EnemyMasterData enemyMaster;

		private static GateKeeperMasterData gateKeeperMaster;

		private static SkillMasterData skillMaster;

		private static DailyMissionMasterData dailyMissionMaster;

		private static BeginnerMissionMasterData beginnerMissionMaster;

		private static TotalMissionMasterData totalMissionMaster;

		private static LoginBonusMasterData loginBonusMaster;

		private static ScenarioMCMasterData scenarioMCMaster;

		private static ScenarioNPCMasterData scenarioNPCMaster;

		private static ScenarioNPC2MasterData scenarioNPC2Master;

		private static ScenarioImageMasterData scenarioImageMaster;

		private static ScenarioProgressMasterData scenarioProgressMaster;

		private static CreditNameMasterData creditNameMaster;

		/// <summary>
		/// Loads every table from Resources (MasterData/ + the table's type name), replacing any
		/// that a getter already created, so references handed out earlier keep pointing at the old
		/// ones.
		/// </summary>
		public static void Init()
		{
			// Each assignment is independent of the others, so an asset that is not found leaves
			// only its own field null.
			gameItemMaster = Load<GameItemMasterData>();
			supportMaster = Load<SupportMasterData>();
			memoryMaster = Load<MemoryMasterData>();
			enemyMaster = Load<EnemyMasterData>();
			gateKeeperMaster = Load<GateKeeperMasterData>();
			skillMaster = Load<SkillMasterData>();
			dailyMissionMaster = Load<DailyMissionMasterData>();
			beginnerMissionMaster = Load<BeginnerMissionMasterData>();
			totalMissionMaster = Load<TotalMissionMasterData>();
			loginBonusMaster = Load<LoginBonusMasterData>();
			scenarioMCMaster = Load<ScenarioMCMasterData>();
			scenarioNPCMaster = Load<ScenarioNPCMasterData>();
			scenarioNPC2Master = Load<ScenarioNPC2MasterData>();
			scenarioImageMaster = Load<ScenarioImageMasterData>();
			scenarioProgressMaster = Load<ScenarioProgressMasterData>();
			creditNameMaster = Load<CreditNameMasterData>();
		}

		/// <summary>
		/// typeof(T).Name omits the namespace, so the asset must be named exactly after the class.
		/// Resources.Load returns null when nothing matches, and the next getter for that table
		/// then substitutes an empty instance.
		/// </summary>
		private static T Load<T>() where T : ScriptableObject
		{
			return Resources.Load<T>(MasterDataCommonPath + typeof(T).Name);
		}

		public static GameItemData GetGameItemDataById(int id)
		{
			GameItemData[] allGameItemData;
			// The cast to object makes this a plain reference check that bypasses Unity's
			// overloaded null comparison, so an instance Unity has destroyed still counts as
			// present and is not recreated. Every getter below uses the same pattern.
			if ((object)gameItemMaster == null)
			{
				// This fallback is an in-memory instance, not the asset, so its data holds only
				// what the class itself initializes.
				gameItemMaster = (GameItemMasterData)ScriptableObject.CreateInstance(typeof(GameItemMasterData));
			}
			allGameItemData = gameItemMaster.gameItemDatas;
			int index = 0;
			// A null or empty array yields null here instead of throwing, unlike the
			// SingleOrDefault lookups elsewhere.
			if (allGameItemData != null && index < allGameItemData.Length)
			{
				GameItemData gameItemData;
				while (true)
				{
					gameItemData = allGameItemData[index];
					// Null entries are skipped, and the first matching id wins, so duplicate ids
					// are tolerated. With ids [3, null, 7] and id 7, index stops at 2 and that
					// entry is returned.
					if ((object)gameItemData != null && gameItemData.id == id)
					{
						break;
					}
					index++;
					if (index >= allGameItemData.Length)
					{
						return null;
					}
				}
				return allGameItemData[index];
			}
			return null;
		}

		public static GameItemData GetGameItemDataByType(EnumDict.GameItemType type)
		{
			if ((object)gameItemMaster == null)
			{
				gameItemMaster = (GameItemMasterData)ScriptableObject.CreateInstance(typeof(GameItemMasterData));
			}
			// Unlike the id lookup, this throws if the array or any element is null, or if two
			// items share the type. No match returns null.
			return gameItemMaster.gameItemDatas.SingleOrDefault((GameItemData o) => o.type == type);
		}

		/// <summary>
		/// Returns the table's array as exposed, with no filtering, whereas the rarity methods
		/// build new arrays with ToArray.
		/// </summary>
		public static SupportData[] GetAllSupportData()
		{
			if ((object)supportMaster == null)
			{
				supportMaster = (SupportMasterData)ScriptableObject.CreateInstance(typeof(SupportMasterData));
			}
			return supportMaster.supportDatas;
		}

		public static SupportData GetSupportDataById(int id)
		{
			SupportData[] allSupportData;
			if ((object)supportMaster == null)
			{
				supportMaster = (SupportMasterData)ScriptableObject.CreateInstance(typeof(SupportMasterData));
			}
			allSupportData = supportMaster.supportDatas;
			int index = 0;
			if (allSupportData != null && index < allSupportData.Length)
			{
				SupportData supportData;
				while (true)
				{
					supportData = allSupportData[index];
					// This is the same first-match scan as the game item lookup, returning null
					// when nothing matches.
					if ((object)supportData != null && supportData.id == id)
					{
						break;
					}
					index++;
					if (index >= allSupportData.Length)
					{
						return null;
					}
				}
				return allSupportData[index];
			}
			return null;
		}

		public static SupportData[] GetSupportDataByRarity(int rarity)
		{
			if ((object)supportMaster == null)
			{
				supportMaster = (SupportMasterData)ScriptableObject.CreateInstance(typeof(SupportMasterData));
			}
			// Keeps only ids up to 199 for the given rarity. For rarity 3 with ids 50, 150 and 250
			// the result is [50, 150], while the shop variant below would give [50].
			return supportMaster.supportDatas.Where((SupportData o) => o.rarity == rarity && o.id <= 199).ToArray();
		}

		public static SupportData[] GetShopSupportDataByRarity(int rarity)
		{
			if ((object)supportMaster == null)
			{
				supportMaster = (SupportMasterData)ScriptableObject.CreateInstance(typeof(SupportMasterData));
			}
			// The bound is tighter than in GetSupportDataByRarity, so ids from 101 to 199 are left
			// out here.
			return supportMaster.supportDatas.Where((SupportData o) => o.rarity == rarity && o.id <= 100).ToArray();
		}

		public static MemoryData[] GetAllMemoryData()
		{
			if ((object)memoryMaster == null)
			{
				memoryMaster = (MemoryMasterData)ScriptableObject.CreateInstance(typeof(MemoryMasterData));
			}
			// Drops ids above 99, yet GetMemoryDataById below has no such bound and can still
			// return those entries.
			return (from o in memoryMaster.memoryDatas
				where o.id <= 99
				select o).ToArray();
		}

		public static MemoryData GetMemoryDataById(int id)
		{
			if ((object)memoryMaster == null)
			{
				memoryMaster = (MemoryMasterData)ScriptableObject.CreateInstance(typeof(MemoryMasterData));
			}
			return memoryMaster.memoryDatas.SingleOrDefault((MemoryData o) => o.id == id);
		}

		public static EnemyData GetEnemyDataByStageNo(int stageNo)
		{
			if ((object)enemyMaster == null)
			{
				enemyMaster = (EnemyMasterData)ScriptableObject.CreateInstance(typeof(EnemyMasterData));
			}
			// Each stage number must appear at most once. A second match throws, and a stage with
			// no entry gives null.
			return enemyMaster.AllEnemyData.SingleOrDefault((EnemyData o) => o.StageNo == stageNo);
		}

		public static GateKeeperData GetGateKeeperDataByStageNo(int stageNo)
		{
			if ((object)gateKeeperMaster == null)
			{
				gateKeeperMaster = (GateKeeperMasterData)ScriptableObject.CreateInstance(typeof(GateKeeperMasterData));
			}
			return gateKeeperMaster.AllGateKeeperData.SingleOrDefault((GateKeeperData o) => o.StageNo == stageNo);
		}

		public static SkillData[] GetAllSkillData()
		{
			if ((object)skillMaster == null)
			{
				skillMaster = (SkillMasterData)ScriptableObject.CreateInstance(typeof(SkillMasterData));
			}
			return skillMaster.skillDatas;
		}

		public static SkillData GetSkillDataByid(int id)
		{
			if ((object)skillMaster == null)
			{
				skillMaster = (SkillMasterData)ScriptableObject.CreateInstance(typeof(SkillMasterData));
			}
			// Duplicate skill ids make this throw, unlike the scanning id lookups, which return
			// the first match.
			return skillMaster.skillDatas.SingleOrDefault((SkillData o) => o.id == id);
		}

		public static MissionData[] GetAllDailyMissionData()
		{
			if ((object)dailyMissionMaster == null)
			{
				dailyMissionMaster = (DailyMissionMasterData)ScriptableObject.CreateInstance(typeof(DailyMissionMasterData));
			}
			return dailyMissionMaster.AllMissionData;
		}

		public static MissionData GetDailyMissionDataById(int id)
		{
			if ((object)dailyMissionMaster == null)
			{
				dailyMissionMaster = (DailyMissionMasterData)ScriptableObject.CreateInstance(typeof(DailyMissionMasterData));
			}
			return dailyMissionMaster.AllMissionData.SingleOrDefault((MissionData o) => o.id == id);
		}

		public static MissionData[] GetAllBeginnerMissionData()
		{
			if ((object)beginnerMissionMaster == null)
			{
				beginnerMissionMaster = (BeginnerMissionMasterData)ScriptableObject.CreateInstance(typeof(BeginnerMissionMasterData));
			}
			return beginnerMissionMaster.AllMissionData;
		}

		public static MissionData GetBeginnerMissionDataById(int id)
		{
			if ((object)beginnerMissionMaster == null)
			{
				beginnerMissionMaster = (BeginnerMissionMasterData)ScriptableObject.CreateInstance(typeof(BeginnerMissionMasterData));
			}
			return beginnerMissionMaster.AllMissionData.SingleOrDefault((MissionData o) => o.id == id);
		}

		public static MissionData[] GetAllTotalMissionData()
		{
			if ((object)totalMissionMaster == null)
			{
				totalMissionMaster = (TotalMissionMasterData)ScriptableObject.CreateInstance(typeof(TotalMissionMasterData));
			}
			return totalMissionMaster.missionDatas;
		}

		public static MissionData GetTotalMissionDataById(int id)
		{
			if ((object)totalMissionMaster == null)
			{
				totalMissionMaster = (TotalMissionMasterData)ScriptableObject.CreateInstance(typeof(TotalMissionMasterData));
			}
			return totalMissionMaster.missionDatas.SingleOrDefault((MissionData o) => o.id == id);
		}

		public static LoginBonusData[] GetAllLoginBonusDatas()
		{
			if ((object)loginBonusMaster == null)
			{
				loginBonusMaster = (LoginBonusMasterData)ScriptableObject.CreateInstance(typeof(LoginBonusMasterData));
			}
			return loginBonusMaster.loginBonusDatas;
		}

		public static ScenarioMCData GetMCDataByType(EnumDict.ScenarioActionType type)
		{
			if ((object)scenarioMCMaster == null)
			{
				scenarioMCMaster = (ScenarioMCMasterData)ScriptableObject.CreateInstance(typeof(ScenarioMCMasterData));
			}
			return scenarioMCMaster.mcDatas.SingleOrDefault((ScenarioMCData o) => o.type == type);
		}

		public static ScenarioNPCData GetNPCDataByType(EnumDict.ScenarioActionType type)
		{
			if ((object)scenarioNPCMaster == null)
			{
				scenarioNPCMaster = (ScenarioNPCMasterData)ScriptableObject.CreateInstance(typeof(ScenarioNPCMasterData));
			}
			return scenarioNPCMaster.npcDatas.SingleOrDefault((ScenarioNPCData o) => o.type == type);
		}

		public static ScenarioNPCData GetNPC2DataByType(EnumDict.ScenarioActionType type)
		{
			if ((object)scenarioNPC2Master == null)
			{
				scenarioNPC2Master = (ScenarioNPC2MasterData)ScriptableObject.CreateInstance(typeof(ScenarioNPC2MasterData));
			}
			// Reads from the second NPC table but returns the same ScenarioNPCData element type as
			// GetNPCDataByType.
			return scenarioNPC2Master.npcDatas.SingleOrDefault((ScenarioNPCData o) => o.type == type);
		}

		public static ScenarioImageData GetImageDataByType(EnumDict.ScenarioImageType type)
		{
			if ((object)scenarioImageMaster == null)
			{
				scenarioImageMaster = (ScenarioImageMasterData)ScriptableObject.CreateInstance(typeof(ScenarioImageMasterData));
			}
			return scenarioImageMaster.imageData.SingleOrDefault((ScenarioImageData o) => o.type == type);
		}

		public static int GetScenarioLength()
		{
			if ((object)scenarioProgressMaster == null)
			{
				scenarioProgressMaster = (ScenarioProgressMasterData)ScriptableObject.CreateInstance(typeof(ScenarioProgressMasterData));
			}
			// Counts every entry, null ones included, and throws if progressDatas is null.
			return scenarioProgressMaster.progressDatas.Length;
		}

		public static ScenarioProgressData GetProgressDataByStoryId(int id)
		{
			if ((object)scenarioProgressMaster == null)
			{
				scenarioProgressMaster = (ScenarioProgressMasterData)ScriptableObject.CreateInstance(typeof(ScenarioProgressMasterData));
			}
			// Matches on the stored id, so the argument need not be an array position.
			// GetScenarioLength gives the entry count, not the largest id.
			return scenarioProgressMaster.progressDatas.SingleOrDefault((ScenarioProgressData o) => o.id == id);
		}

		public static CreditNameData GetCreditNameByIndex(int index)
		{
			if ((object)creditNameMaster == null)
			{
				creditNameMaster = (CreditNameMasterData)ScriptableObject.CreateInstance(typeof(CreditNameMasterData));
			}
			// Indexes directly with no check here, so an index outside 0 to count minus 1 throws
			// rather than returning null.
			return creditNameMaster.AllCreditNameData[index];
		}
	}
}
