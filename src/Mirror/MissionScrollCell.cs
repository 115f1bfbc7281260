using System;
using System.Linq;
using DragonU3DSDK;
using DragonU3DSDK.Asset;
using DragonU3DSDK.Storage;
using EnumDict;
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
			MissionData missionData = MasterDataManager.Instance.masterdataMission.dataArray.FirstOrDefault((MissionData p) => p.Id == userMissionData.MissionId);
			// Unity assertions are stripped from release builds. There, a missing id throws on the
			// next line.
			Assert.IsNotNull(missionData, "MissionData Is Null");
			this.missionData = missionData;
			missionNameText.text = missionData.Name;
			missionBonusText.text = userMissionData.BonusExplanation;
			// The count uses master-data ClearCount1, while the bar uses the player's
			// ClearCount[0].
			int clearedCount = missionData.ClearCount1 - userMissionData.Undone;
			float progressRate = (float)userMissionData.Undone / (float)userMissionData.ClearCount[0];
			progressRate = 1f - progressRate;
			// The net scale is 0.045 + Undone/ClearCount[0] * 0.266. Undone 2 of 10 gives 0.098,
			// and none undone gives 0.045. This is float division, so a ClearCount[0] of 0 gives
			// Infinity or NaN instead of throwing.
			progressRate = 0.045f + (1f - progressRate) * 0.266f;
			progressBar.transform.localScale = new Vector3(progressRate, 1f, 1f);
			progressText.text = $"{clearedCount} / {missionData.ClearCount1}";
			
			Candy candy;
			// Uses the first tier whose clear flag is 0. When all three are cleared, Bonus3 is
			// used.
			if (missionData.IsClear1 == 0)
			{
				candy = missionData.Bonus1;
			}
			else if (missionData.IsClear2 == 0)
			{
				candy = missionData.Bonus2;
			}
			else
			{
				candy = missionData.Bonus3;
			}
			// Type 6 is shown as a toy icon. Every other type is shown as a candy amount.
			if (candy.Type == 6)
			{
				// With StepCount[0] 5 and Undone 3, the level is 3. An Undone of 0 or 1 always
				// gives level 1.
				var lv = userMissionData.Undone <= 1 ? 1 : userMissionData.StepCount[0] - userMissionData.Undone + 1;
				var toysId = (int) candy.Id;
				var toyData = MasterDataManager.Instance.masterDataToys.JustGetByMasterId(toysId, lv);
				// The icon's argument is ignored and the captured toyData is passed on.
				toysBonusIcon.SetToysIcon(toyData, lv, _ =>
					OnClickToysBonus(toyData));
			}
			else
			{
				candyBonusAmount.text = Texts.GetCandyWithComma(candy.Amount);
				candyBonus.SetActive(true);
			}
			// A complete mission with any tier unclaimed shows only the get button.
			if (userMissionData.IsComplete && (!userMissionData.IsClear1 || !userMissionData.IsClear2 || !userMissionData.IsClear3))
			{
				progress.SetActive(false);
				getButton.SetActive(true);
				clearLabel.SetActive(false);
			}
			else
			{
				bool isQuestOrEvent = listController.missionListType == MissionType.QUEST || listController.missionListType == MissionType.EVENT;
				bool isCleared = userMissionData.IsClear1 || userMissionData.IsClear2 || userMissionData.IsClear3;
				// DAILY shows progress only when the mission is complete, no tier is cleared and
				// the daily all-clear is unset. Other types need completion plus a cleared tier.
				bool showProgress = userMissionData.IsComplete && ((!(listController.missionListType == MissionType.DAILY)) ? isCleared : (!isCleared ? true : false)) && (listController.missionListType != MissionType.DAILY || !UserDataManager.Instance.GetMissionDailyAllClear());
				bool showGetButton = isCleared && isQuestOrEvent && userMissionData.IsComplete;

				progress.SetActive(showProgress);
				getButton.SetActive(showGetButton);
				// The label always mirrors the get button, so exactly one of them is visible here.
				clearLabel.SetActive(!showGetButton);
			}
		}

		public void OnClickGetBonus()
		{
		}

		private void OnClickToysBonus(SupportData bonusToysData)
		{
		}
	}
}
