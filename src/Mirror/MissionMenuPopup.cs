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
			
		}

		public override void Open(PopupController popupController)
		{
			base.Open(popupController);

			clickable = true;
			dailyMissionList.gameObject.SetActive(true);
			beginnerMissionList.gameObject.SetActive(false);
			totalMissionList.gameObject.SetActive(false);
			toggles[0].isOn = true;
		}

		public override void Close()
		{
			PlayerPrefs.SetString("焆汪忢汭厭尭媚敬洨懙欨款", "廬尫");
			PlayerPrefs.SetString("亳侵闉兣嵈囼彮敬洨懙欨款" , System.DateTime.Now.AddDays(0.0).ToBinary().ToString());
			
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

		public void SetToggleTabBadgeVisibility(EnumDict.MissionType missionType, bool visible)
		{
			
		}

		private void ForceReloadDailyMission()
		{
		}

		public void OnToggleChanged(int index)
		{
			dailyMissionList.gameObject.SetActive(toggles[0].isOn);
			beginnerMissionList.gameObject.SetActive(toggles[1].isOn);
			totalMissionList.gameObject.SetActive(toggles[2].isOn);
		}

		public void OnClickGetBonus(MissionData missionData, MissionListController list)
		{
			// A candy reward's value is its amount; a toy reward's value is the toy's id.
			if (missionData.reward == EnumDict.MissionReward.Candy)
			{
				BigInteger bigInteger = BigInteger.Parse(missionData.rewardValue);
				popupController.gameItemController.AddCandy(bigInteger);
				popupController.OpenItemGetPopupForGameItem(MasterDataManager.GetGameItemDataByType(EnumDict.GameItemType.Candy), bigInteger, null);
			}
			else
			{
				SupportData toyData = MasterDataManager.GetSupportDataById(int.Parse(missionData.rewardValue));
				UserData.Instance.userToys.Add(toyData.id);
				popupController.OpenItemGetPopupForToys(toyData, null);
			}
			list.ResetMission(missionData);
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
