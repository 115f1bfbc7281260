/*
 * Drives a scrolling list of the player's missions of one type. Each row gets a mission and this
 * controller, so taps come back here and go on to the menu popup. The cell count reads the loaded
 * list, so SetMissionData must run before the scroller asks for cells. ResetMission marks a
 * claimed reward, saves, and reloads the rows. Every frame, once missions are loaded, it also
 * shows the time left until the daily reset.
 */
using System;
using System.Collections.Generic;
using DragonU3DSDK;
using DragonU3DSDK.Network.API;
using DragonU3DSDK.Network.API.ILProtocol;
using DragonU3DSDK.Storage;
using EnhancedUI.EnhancedScroller;
using I2.Loc;
using Sinbad;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;


namespace Mirror
{
	public class MissionListController : MonoBehaviour, IEnhancedScrollerDelegate
	{
		public MissionMenuPopup menuPopup;

		public EnumDict.MissionType missionListType;

		public EnhancedScroller scroller;

		public MissionScrollCell cell;

		public Text leftTimeText;

		private List<UserMissionData> missionList;

		private void Awake()
		{
			scroller.Delegate = this;
		}

		/// <summary>
		/// Runs every frame and shows the time left until the daily missions are reset.
		/// </summary>
		private void Update()
		{
			if (missionList != null && missionList.Count > 0)
			{
				// The daily schedule runs for one day from its last reset.
				TimeSpan timeSpan = TimeSpan.FromDays(1) - Scheduler.Instance.GetDailyMissionScheduleDiff();
				// At least one whole day left shows days only; otherwise hours and minutes are
				// shown, e.g. 5 h 7 min left gives "05" and "07".
				if (timeSpan.Days > 0)
				{
					leftTimeText.text = ScriptLocalization.Get("Daily/Mission_List_Refresh_D..");
					leftTimeText.text = string.Format(leftTimeText.text, timeSpan.Days);
				}
				else
				{
					string format = ScriptLocalization.Get("Daily/Mission_List_Refresh_Hh.Mm.");
					string hours = timeSpan.ToString("hh");
					string minutes = timeSpan.ToString("mm");
					leftTimeText.text = string.Format(format, hours, minutes);
				}
			}
		}

		public void OnClickGetBonus(MissionData missionData)
		{
			menuPopup.OnClickGetBonus(missionData, this);
		}

		public void OnClickBonusToys(SupportData bonusToysData)
		{
			menuPopup.OnClickBonusToys(bonusToysData);
		}

		/// <summary>
		/// Lists the player's missions of this list's type.
		/// </summary>
		public void SetMissionData()
		{
			missionList = UserData.Instance.GetMissionDatas(missionListType).userMissionDatas;
			scroller.ReloadData();
		}

		/// <summary>
		/// Marks the mission's reward as taken, saves, and redraws the list.
		/// </summary>
		public void ResetMission(MissionData missionData)
		{
			// The mission must be in the loaded list; Find gives null for an absent id, and the
			// assignment then throws.
			missionList.Find(o => o.id == missionData.id).didGetReward = true;
			SaveController.Instance.SaveGame();
			scroller.ReloadData();
		}

		public int GetNumberOfCells(EnhancedScroller scroller)
		{
			return missionList.Count;
		}

		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
			return scroller.cellPreConfigSize;
		}

		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			MissionScrollCell cellView = scroller.GetCellView(cell) as MissionScrollCell;
			cellView.SetData(missionList[dataIndex], this);
			return cellView;
		}
	}
}
