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
        /// Replaces the whole list with the table rows chosen by player prefab and banner. Every
        /// row starts at "0", not cleared and not rewarded.
        /// </summary>
        public void Reset()
        {
            List<MissionData> missionDatas =
                TableManager.Instance.MissionData.GetDailyMissionDatas(GameData.Instance.UserGeneralData.UserPlayerData.PlayerPrefabInt, UserBanner.Id);
            userMissionDatas = new List<UserMissionData>(missionDatas.Count);

            for (int i = 0; i < missionDatas.Count; i++)
            {
                MissionData missionData = missionDatas[i];
                userMissionDatas.Add(new UserMissionData(missionData.id, "0", false, false));
            }

            Save();
        }

        public override void UpdateProgress(EnumDict.MissionConditionType conditionType, string progress)
        {
            UserMissionData userMissionData = GetUserMissionDataByConditionType(conditionType);
            if (userMissionData != null)
            {
                MissionData missionData = userMissionData.GetMissionData();
                // progress must be an integer string, or int.Parse throws.
                int progressIntConst = int.Parse(progress);

                // Stored progress is capped at the goal: with a goal of 10, progress "15" stores
                // "10".
                userMissionData.progress = progressIntConst >= missionData.reward_condition
                    ? missionData.reward_condition.ToString()
                    : progress;

                // Once cleared, a mission stays cleared even if later progress is lower.
                if (!userMissionData.clear)
                    userMissionData.clear = progressIntConst >= missionData.reward_condition;

                if (userMissionData.clear)
                {
                    Clear(userMissionData, missionData);
                    Save();
                }
            }
        }

        protected override void Save()
        {
            GameData.Instance.UserMissionData.Save();
        }
    }
}
