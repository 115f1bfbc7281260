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
            return userMissionDatas.FindAll(o => o.conditionType == conditionType).Find(o => !o.didGetReward);
        }

        public abstract void UpdateProgress(EnumDict.MissionConditionType conditionType, string progress);

        /// <summary>
        /// The mission menu badge is shown. The mission is then marked cleared and saved.
        /// </summary>
        protected void Clear(UserMissionData userMissionData, MissionData missionData)
        {
            Utils.ShowMissionMenuBadge();

            userMissionData.clear = true;
            Save();
        }

        /// <summary>
        /// Unknown ids, unfinished missions and repeat claims log, grant nothing and return false.
        /// The reward flag is set and saved before the reward is added: a candy amount, or the toy
        /// whose id is the reward value.
        /// </summary>
        public bool GetReward(int id)
        {
            UserMissionData userMissionData = GetUserMissionDataById(id);
            if (userMissionData == null)
            {
                Debug.LogWarning(string.Format("GetReward Fail: not exist id({0})", id));
                return false;
            }

            if (!userMissionData.clear)
            {
                Debug.LogWarning(string.Format("GetReward Fail: not cleared id({0})", id));
                return false;
            }

            if (userMissionData.didGetReward)
            {
                Debug.LogWarning(string.Format("GetReward Fail: already received id({0})", id));
                return false;
            }

            userMissionData.didGetReward = true;
            Save();

            MissionData missionData = userMissionData.GetMissionData();
            if (missionData.reward == EnumDict.MissionReward.Candy)
                User.Candy += System.Numerics.BigInteger.Parse(missionData.rewardValue);
            else
                UserData.Instance.userToys.Add(int.Parse(missionData.rewardValue));
            return true;
        }

        public bool HasClearedMission()
        {
            // 클리어는 했는데 보상은 받지 않은 미션이 있다면 true;
            return userMissionDatas.Exists(o => o.clear && !o.didGetReward);
        }

        protected abstract void Save();
    }
}
