/*
 * Keeps the player's owned memories as id and level pairs and reports mission progress as they
 * change. Add skips a duplicate id with a warning. GetMemoryListUpgradable walks the master memory
 * table and sorts the affordable entries into ones to exchange and ones to upgrade.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mirror
{
    [Serializable]
    public class UserMemories
    {
        public List<UserMemory> userMemories = new List<UserMemory>();

        public void Add(int id, int level = 1)
        {
            if (userMemories.Find(o => o.id == id) != null)
            {
                Debug.LogWarning(string.Format("UserMemories Add Fail: duplicate id({0})", id));
                return;
            }

            userMemories.Add(new UserMemory(id, level));
            // The reported value is the number of memories now owned, so adding a third memory
            // reports 3.
            UserData.Instance.UpdateMissionProgress(EnumDict.MissionConditionType.GainMemory, userMemories.Count);
        }

        public void LevelUp(int id)
        {
            UserMemory userMemory = userMemories.Find(o => o.id == id);
            if (userMemory == null)
            {
                Debug.LogWarning(string.Format("UserMemories LevelUp Fail: not exist id({0})", id));
                return;
            }

            // The new level is reported as MemoryLevel progress. This method sets no upper bound,
            // and the max-level limit is applied only when listing upgrades.
            userMemory.level++;
            UserData.Instance.UpdateMissionProgress(EnumDict.MissionConditionType.MemoryLevel, userMemory.level);
        }

        /// <summary>
        /// The memories that can be exchanged or upgraded now, each with the list (memoryType) it
        /// belongs to.
        /// </summary>
        public List<(MemoryData memoryData, EnumDict.MemoryType memoryType)> GetMemoryListUpgradable()
        {
            var list = new List<(MemoryData memoryData, EnumDict.MemoryType memoryType)>();
            foreach (MemoryData memoryData in MasterDataManager.GetAllMemoryData())
            {
                UserMemory userMemory = userMemories.Find(o => o.id == memoryData.id);
                // An unowned memory is listed when its exchange amount fits the memory points. An
                // owned memory is listed when it is below max level and its level cost fits.
                // Anything else is left out.
                if (userMemory == null && memoryData.amountToExchange <= User.MemoryPoint)
                {
                    list.Add((memoryData, EnumDict.MemoryType.Exchange));
                }
                else if (userMemory != null && userMemory.level < Consts.MEMORY_MAX_LEVEL && TextManager.Instance.GetMemoryCost(memoryData.rarity, userMemory.level) <= User.MemoryPoint)
                {
                    list.Add((memoryData, EnumDict.MemoryType.Upgrade));
                }
            }
            return list;
        }
    }
}
