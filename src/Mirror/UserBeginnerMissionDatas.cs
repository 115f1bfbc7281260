/*
 * Tracks beginner missions. A report goes to the first unrewarded mission of its condition type
 * and is stored capped at that mission's target. Reaching the target clears the mission, which is
 * then saved.
 */
using System;
using UnityEngine;

namespace Mirror
{
    [Serializable]
    public class UserBeginnerMissionDatas : UserMissionDatas
    {
        public override void UpdateProgress(EnumDict.MissionConditionType conditionType, string progress)
        {
            UserMissionData userMissionData = GetUserMissionDataByConditionType(conditionType);
            if (userMissionData != null)
            {
                MissionData missionData = userMissionData.GetMissionData();
                // With a target of "10", a report of "12" stores "10" and a report of "7" stores
                // "7". Both strings must parse as integers.
                userMissionData.progress = int.Parse(progress) >= int.Parse(missionData.conditionValue)
                    ? missionData.conditionValue
                    : progress;

                // Once a mission is cleared it stays cleared, even if a later report is lower.
                if (!userMissionData.clear)
                    userMissionData.clear = int.Parse(progress) >= int.Parse(missionData.conditionValue);

                if (userMissionData.clear)
                {
                    Clear(userMissionData, missionData);
                    Save();
                }
            }
        }

        protected override void Save()
        {
            SaveController.Instance.SaveGame();
        }
    }
}
