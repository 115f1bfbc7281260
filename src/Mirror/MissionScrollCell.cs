using System;
using System.Linq;
using DragonU3DSDK;
using DragonU3DSDK.Asset;
using DragonU3DSDK.Storage;
using static Mirror.EnumDict;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;


namespace Mirror
{
	public class MissionScrollCell : EnhancedScrollerCellView
	{
		public Text missionNameText;

		public Text missionBonusText;

		public GameObject progress;

		public Text progressText;

		public Image progressBar;

		public GameObject getButton;

		public Text getButtonText;

		public GameObject clearLabel;

		public GameObject candyBonus;

		public Text candyBonusAmount;

		public ToysIcon toysBonusIcon;

		private MissionData missionData;

		private MissionListController listController;

		public void SetData(UserMissionData userMissionData, MissionListController listCon)
		{
			// A null entry blanks the row and leaves listController and missionData unchanged.
			if (userMissionData == null)
			{
				candyBonus.SetActive(false);
				toysBonusIcon.HideAll();
				missionNameText.text = string.Empty;
				missionBonusText.text = string.Empty;
				progress.SetActive(false);
				getButton.SetActive(false);
				clearLabel.SetActive(false);
				return;
			}
			listController = listCon;
			candyBonus.SetActive(false);
			MissionData missionData = userMissionData.GetMissionData();
			// Unity assertions are stripped from release builds. There, a missing id throws on the
			// next line.
			Assert.IsNotNull(missionData, "MissionData Is Null");
			this.missionData = missionData;
			missionNameText.text = missionData.name;
			missionBonusText.text = missionData.bonusExplanation;
			// The goal is the mission's conditionValue, and undone is what is left of it.
			int goal = int.Parse(missionData.conditionValue);
			int undone = goal - int.Parse(userMissionData.progress);
			int clearedCount = goal - undone;
			float progressRate = (float)undone / (float)goal;
			progressRate = 1f - progressRate;
			// The net scale is 0.045 + done/goal * 0.266. Done 8 of 10 gives 0.2578,
			// and none done gives 0.045. This is float division, so a goal of 0 gives
			// Infinity or NaN instead of throwing.
			progressRate = 0.045f + progressRate * 0.266f;
			progressBar.transform.localScale = new Vector3(progressRate, 1f, 1f);
			progressText.text = $"{clearedCount} / {goal}";
			
			// A toy reward is shown as a toy icon, a candy reward as a candy amount.
			if (missionData.reward == MissionReward.Toys)
			{
				// A toy reward is given at level 1.
				var lv = 1;
				var toysId = int.Parse(missionData.rewardValue);
				var toyData = MasterDataManager.GetSupportDataById(toysId);
				// The icon's argument is ignored and the captured toyData is passed on.
				toysBonusIcon.SetToysIcon(toyData, lv, _ =>
					OnClickToysBonus(toyData));
			}
			else
			{
				candyBonusAmount.text = System.Numerics.BigInteger.Parse(missionData.rewardValue).ToString("N0");
				candyBonus.SetActive(true);
			}
			// A complete mission with its reward unclaimed shows only the get button.
			if (userMissionData.clear && !userMissionData.didGetReward)
			{
				progress.SetActive(false);
				getButton.SetActive(true);
				clearLabel.SetActive(false);
			}
			else
			{
				bool isBeginnerOrTotal = listController.missionListType == MissionType.Beginner || listController.missionListType == MissionType.Total;
				bool rewardTaken = userMissionData.didGetReward;
				// An incomplete mission shows its progress. Of the complete ones, daily shows it only
				// when its reward is unclaimed and the daily missions are not all cleared; other types
				// need a claimed reward.
				bool showProgress = !userMissionData.clear || (((!(listController.missionListType == MissionType.Daily)) ? rewardTaken : !rewardTaken) && (listController.missionListType != MissionType.Daily || !UserData.Instance.userDailyMissions.IsAllCleared()));
				bool showGetButton = rewardTaken && isBeginnerOrTotal && userMissionData.clear;

				progress.SetActive(showProgress);
				getButton.SetActive(showGetButton);
				// A complete mission shows either the get button or the clear label.
				clearLabel.SetActive(userMissionData.clear && !showGetButton);
			}
		}

		public void OnClickGetBonus()
		{
			listController.OnClickGetBonus(missionData);
		}

		private void OnClickToysBonus(SupportData bonusToysData)
		{
			listController.OnClickBonusToys(bonusToysData);
		}
	}
}
