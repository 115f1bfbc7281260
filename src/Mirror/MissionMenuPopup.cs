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
			
			MissionManager.instance.UpdateMissionUI();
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

			PlayerManager.instance.SetMissionActiveIndex(index);
		}

		public void OnClickGetBonus(MissionData missionData, MissionListController list)
		{
			if (EventManager.instance.IsEvent(missionData.compensations[0]))
			{
				double value = double.Parse(EventManager.instance.CalculateEventValue(missionData.compensations[0], missionData.value, 0.0));
				BigInteger bigInteger = new BigInteger(value);
				PlayerManager.instance.GetReward(missionData.compensations[0], bigInteger);
			}
			else
			{
				PlayerManager.instance.GetReward(missionData.compensations[0], missionData.value);
			}

			if (missionData.isRandomReward)
			{
				PlayerManager.instance.GetReward((EnumDict.GameItemType)missionData.compensationsRandom[1], missionData.valueRandom, "GET_MISSION_BONUS");
				popupController.miniInfoPopup.UpdateText();
				popupController.miniInfoPopup.Open(missionData.compensationsRandom[1], missionData.valueRandom, list.boonusImage[1].transform.position, 0f);
				ViewDropManager.instance.SetDrop(list.boonusImage[1].transform.position, missionData.compensationsRandom[1]);
			}
			else
			{
				PlayerManager.instance.GetReward(EnumDict.GameItemType.BP, missionData.bp, "GET_MISSION_BONUS");
				popupController.miniInfoPopup.UpdateText();
				popupController.miniInfoPopup.Open(EnumDict.GameItemType.BP, missionData.valueAfterMultiply.ToString(), list.boonusImage[1].transform.position, -100f);
				ViewDropManager.instance.SetDrop(list.boonusImage[1].transform.position, EnumDict.GameItemType.BP);
			}
			
			if (list.lockBtn.gameObject.activeSelf)
			{
				PlayerManager.instance.GetReward(EnumDict.GameItemType.FuryCoin, list.value, "GET_MISSION_BONUS");
			}
			list.ResetMission(missionData, missionData.group);
			MissionManager.instance.ResetMission(missionData);
		}

		public void OnClickBonusToys(SupportData bonusToysData)
		{
			Action onComplete = delegate()
			{
				
			};
			popupController.mini_01Popup.Open(onComplete, bonusToysData);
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
