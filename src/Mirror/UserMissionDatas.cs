using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mirror
{
    //진행도가 있는 미션들을 관리한다.
    [Serializable]
    public abstract class UserMissionDatas
    {
        public List<UserMissionData> userMissionDatas;

        UserMissionData GetUserMissionDataById(int id)
        {
            return userMissionDatas.Find(o => o.id == id);
        }

        /// <summary>
        /// Returns the first mission of this condition type whose reward is not yet taken, so
        /// progress moves on to the next one. Returns null when all are rewarded.
        /// </summary>
        protected UserMissionData GetUserMissionDataByConditionType(EnumDict.MissionConditionType conditionType)
        {
            return userMissionDatas.FindAll(o => o.GetMissionData().CheckMissionType(conditionType)).Find(o => !o.reward);
        }

        public abstract void UpdateProgress(EnumDict.MissionConditionType conditionType, string progress);

        /// <summary>
        /// The toast shows the gold from the table row passed in. The mission is then marked
        /// cleared and saved.
        /// </summary>
        protected void Clear(UserMissionData userMissionData, MissionData missionData)
        {
            string text = string.Format(ArrayString.Format(LocalizeKey._8004.ToText()),
                LocalizeKey._65000.ToText() + missionData.reward_gold);
            Toast.Instance.Show(text, TextManager.Instance.ambassadorSystemToast);

            userMissionData.clear = true;
            Save();
        }

        /// <summary>
        /// Unknown ids and repeat claims log and grant nothing. The reward flag is set and saved
        /// before the gold is added.
        /// </summary>
        public void GetReward(int id)
        {
            UserMissionData userMissionData = GetUserMissionDataById(id);
            if (userMissionData == null)
            {
                Debug.LogWarning(string.Format("GetReward Fail: not exist id({0})", id));
                return;
            }

            if (userMissionData.reward)
            {
                Debug.LogWarning(string.Format("GetReward Fail: already received id({0})", id));
                return;
            }

            userMissionData.reward = true;
            Save();

            MissionData missionData = userMissionData.GetMissionData();
            Param param = new();
            param.Add(EnumDict.RewardType.Gold, missionData.reward_gold);
            UserItem.Add(param);
        }

        public bool HasClearedMission()
        {
            // 클리어는 했는데 보상은 받지 않은 미션이 있다면 true;
            return userMissionDatas.Exists(o => o.clear && !o.reward);
        }

        protected abstract void Save();
    }
}
