/*
 * Holds the daily missions. Reset rebuilds the list from the daily master table. UpdateProgress
 * caps progress at the target and clears the matching mission, and IsAllCleared reports whether
 * the whole list is done. Changes are saved through the game save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mirror
{
    [Serializable]
    public class UserDailyMissionDatas : UserMissionDatas
    {
        /// <summary>
        /// Replaces the whole list with the daily table's rows. Every row starts at "0", not
        /// cleared and not rewarded.
        /// </summary>
        public void Reset()
        {
            List<MissionData> missionDatas =
                MasterDataManager.GetAllDailyMissionData().ToList();
            // The list is sized to the table's row count and replaces any earlier list, so
            // progress and claims from before are dropped.
            userMissionDatas = new List<UserMissionData>(missionDatas.Count);

            for (int i = 0; i < missionDatas.Count; i++)
            {
                MissionData missionData = missionDatas[i];
                userMissionDatas.Add(new UserMissionData { id = missionData.id, missionType = EnumDict.MissionType.Daily, conditionType = missionData.conditionType, progress = "0" });
            }

            Save();
        }

        public override void UpdateProgress(EnumDict.MissionConditionType conditionType, string progress)
        {
            UserMissionData userMissionData = GetUserMissionDataByConditionType(conditionType);
            if (userMissionData != null)
            {
                MissionData missionData = userMissionData.GetMissionData();
                // The report is parsed once and reused in both comparisons. A non-numeric string
                // throws before any field changes.
                int progressIntConst = int.Parse(progress);

                userMissionData.progress = progressIntConst >= int.Parse(missionData.conditionValue)
                    ? missionData.conditionValue
                    : progress;

                if (!userMissionData.clear)
                    userMissionData.clear = progressIntConst >= int.Parse(missionData.conditionValue);

                if (userMissionData.clear)
                {
                    Clear(userMissionData, missionData);
                    Save();
                }
            }
        }

        public bool IsAllCleared()
        {
            // An empty list counts as all cleared, since TrueForAll returns true when there is
            // nothing to test.
            return userMissionDatas.TrueForAll(o => o.clear);
        }

        protected override void Save()
        {
            SaveController.Instance.SaveGame();
        }
    }
}
