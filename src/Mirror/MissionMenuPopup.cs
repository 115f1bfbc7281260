/*
 * Shows the daily, beginner and total mission lists as three tabs, with a badge on a tab when its
 * list holds a cleared mission. Open fills all three lists from the user's mission data and starts
 * on the daily tab. The toggle handler only switches which list is visible. Claiming a reward goes
 * through the user's mission data first, then shows a reward popup, resets that row and recomputes
 * that tab's badge. While the popup is active, Update reloads the daily missions once the schedule
 * reports a day has passed.
 */
using System;
using System.Numerics;
using EasyMobile;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
	public class MissionMenuPopup : BaseMenuPopup
	{
		public ToggleGroup toggleGroup;
		public ToggleTabController[] toggles;

		public MissionListController dailyMissionList;
		public MissionListController beginnerMissionList;
		public MissionListController totalMissionList;

		public GameObject emptyObject;
		public Text emptyText;

		private bool clickable;

		private void Update()
		{
			// The daily missions start anew once a day of the daily schedule has passed.
			if (Scheduler.Instance.GetDailyMissionScheduleDiff().Days >= 1)
			{
				ForceReloadDailyMission();
			}
		}

		/// <summary>
		/// All three lists are filled here, so switching tabs later only changes which one is
		/// active and never reloads data.
		/// </summary>
		public override void Open(PopupController popupController)
		{
			base.Open(popupController);

			clickable = true;
			dailyMissionList.gameObject.SetActive(true);
			beginnerMissionList.gameObject.SetActive(false);
			totalMissionList.gameObject.SetActive(false);
			toggles[0].isOn = true;

			dailyMissionList.SetMissionData();
			beginnerMissionList.SetMissionData();
			totalMissionList.SetMissionData();
			// Each tab's badge starts from whether its list holds a cleared mission.
			SetToggleTabBadgeVisibility(EnumDict.MissionType.Daily, UserData.Instance.userDailyMissions.HasClearedMission());
			SetToggleTabBadgeVisibility(EnumDict.MissionType.Beginner, UserData.Instance.userBeginnerMissions.HasClearedMission());
			SetToggleTabBadgeVisibility(EnumDict.MissionType.Total, UserData.Instance.userTotalMissions.HasClearedMission());
		}

		public override void Close()
		{
			PlayerPrefs.SetString("焆汪忢汭厭尭媚敬洨懙欨款", "廬尫");
			// Adding zero days leaves the current local time unchanged, and it is stored as
			// DateTime.ToBinary text, which DateTime.FromBinary can read back.
			PlayerPrefs.SetString("亳侵闉兣嵈囼彮敬洨懙欨款" , System.DateTime.Now.AddDays(0.0).ToBinary().ToString());
			
			// The menu button badge is recomputed before closing, so rewards claimed here are
			// reflected.
			popupController.gameController._uiController.SetMenuButtonBadgeVisibility((int)EnumDict.MenuButtonBadgeIndex.Mission, Utils.ShouldShowMissionMenuBadge());
			base.Close();
		}

		private string GetTabText(MissionMenuPopup.MissionTabType type)
		{
			return string.Empty;
		}

		public void SetEmptyObjectVisibility(int leftMissionCount)
		{
			
		}

		/// <summary>
		/// The index is the type's offset from Daily, so Daily maps to toggles[0].
		/// </summary>
		public void SetToggleTabBadgeVisibility(EnumDict.MissionType missionType, bool visible)
		{
			// The tabs are in MissionTabType order: Daily, Beginner, Total.
			toggles[(int)missionType - (int)EnumDict.MissionType.Daily].SetBadgeVisibility(visible);
		}

		/// <summary>
		/// InitMissions rebuilds the user's missions, but only the daily list is refilled here, and
		/// its badge is switched off rather than recomputed.
		/// </summary>
		private void ForceReloadDailyMission()
		{
			UserData.Instance.InitMissions();
			dailyMissionList.SetMissionData();
			SetToggleTabBadgeVisibility(EnumDict.MissionType.Daily, false);
		}

		/// <summary>
		/// The index argument is ignored: each list follows its own toggle's isOn, so the result is
		/// the same whichever toggle fired.
		/// </summary>
		public void OnToggleChanged(int index)
		{
			dailyMissionList.gameObject.SetActive(toggles[0].isOn);
			beginnerMissionList.gameObject.SetActive(toggles[1].isOn);
			totalMissionList.gameObject.SetActive(toggles[2].isOn);
		}

		public void OnClickGetBonus(MissionData missionData, MissionListController list)
		{
			// Only a cleared mission whose reward is not yet taken pays, through GetReward.
			if (!UserData.Instance.GetMissionDatas(list.missionListType).GetReward(missionData.id))
			{
				return;
			}
			// A candy reward's value is its amount; a toy reward's value is the toy's id.
			if (missionData.reward == EnumDict.MissionReward.Candy)
			{
				// BigInteger.Parse throws FormatException if rewardValue is not an integer.
				BigInteger candyAmount = BigInteger.Parse(missionData.rewardValue);
				// The candy counter is redrawn from the stored User.Candy total, while candyAmount
				// only goes to the popup.
				popupController.gameItemController.UpdateBigIntegerGameItemText(EnumDict.GameItemType.Candy, User.Candy);
				popupController.OpenItemGetPopupForGameItem(MasterDataManager.GetGameItemDataByType(EnumDict.GameItemType.Candy), candyAmount, null);
			}
			else
			{
				// int.Parse throws if rewardValue is not an integer id.
				SupportData toyData = MasterDataManager.GetSupportDataById(int.Parse(missionData.rewardValue));
				popupController.OpenItemGetPopupForToys(toyData, null);
			}
			list.ResetMission(missionData);
			if (list.missionListType == EnumDict.MissionType.Beginner)
			{
				// Claiming a beginner reward itself counts as progress toward the
				// BeginnerMissionComplete condition.
				UserData.Instance.AddMissionProgress(EnumDict.MissionConditionType.BeginnerMissionComplete);
			}
			// The badge is recomputed after the claim, so it stays on only if other cleared
			// rewards remain in this list.
			SetToggleTabBadgeVisibility(list.missionListType, UserData.Instance.GetMissionDatas(list.missionListType).HasClearedMission());
		}

		public void OnClickBonusToys(SupportData bonusToysData)
		{
			Action onComplete = delegate()
			{
				
			};
			popupController.OpenToysDetailPopup(bonusToysData, onComplete, true);
		}

		private void OnClosePopup()
		{
			this.Close();
		}

		private enum MissionTabType
		{
			Daily,
			Beginner,
			Total
		}
	}
}
