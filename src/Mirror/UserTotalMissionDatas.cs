using System;
using UnityEngine;

namespace Mirror
{
    [Serializable]
    public class UserTotalMissionDatas : UserMissionDatas
    {
        public override void UpdateProgress(EnumDict.MissionConditionType conditionType, string progress)
        {
            // Takes the first mission of this type whether rewarded or not, because lifetime
            // missions advance by changing their id.
            UserMissionData userMissionData = userMissionDatas.Find(o => o.conditionType == conditionType);
            if (userMissionData != null)
            {
                MissionData missionData = userMissionData.GetMissionData();

                // 전달받은 progress를 기록
                userMissionData.progress = progress;
                // Progress is stored uncapped, unlike daily and beginner missions. The loop check
                // below reads this value.
                if (!userMissionData.clear)
                    userMissionData.clear = int.Parse(progress) >= int.Parse(missionData.conditionValue);

                // clear 된 미션은 반복 가능한 미션인지 확인하고
                if (userMissionData.clear)
                {
                    // 반복 가능한 미션인 경우 아직 clear 하지 못한 구간을 찾고 progress 및 clear를 업데이트 한다.
                    if (missionData.reward_loop)
                    {
                        // The same CanUpdateLoop call decides the branch and supplies the new
                        // progress.
                        if (missionData.CanUpdateLoop(int.Parse(userMissionData.progress)) >= 0)
                        {
                            // 클리어하지 못한 구간이 존재할 경우
                            userMissionData.progress = missionData.CanUpdateLoop(int.Parse(userMissionData.progress)).ToString();

                            // 클리어 했으므로 업데이트 된 진행도 보다 높은 기준 조건의 missionData를 받아온다.
                            MissionData updatedMissionData = Array.Find(MasterDataManager.GetAllTotalMissionData(), o => o.conditionType == conditionType && int.Parse(o.conditionValue) >= int.Parse(missionData.conditionValue) + 1);
                            // The row moves to the table entry with a goal above the one just met.
                            // With no such entry, the id stays on the last one.
                            if (updatedMissionData is not null)
                                userMissionData.id = updatedMissionData.id;

                            // The toast uses the reward of the entry just cleared, not the next
                            // one.
                            Clear(userMissionData, missionData);
                            Save();
                        }
                        else
                        {
                            // 모두 클리어한 반복 가능한 미션이라면 아무 처리도 하지 않는다.
                            return;
                        }
                    }
                    else
                    {
                        // A non-looping mission stays cleared with its uncapped progress.
                        Clear(userMissionData, missionData);
                        Save();
                    }
                }
            }
        }

        protected override void Save()
        {
            SaveController.Instance.SaveGame();
        }
    }
}
