using System.Collections.Generic;
using DragonU3DSDK;
using DragonU3DSDK.Network.API;
using DragonU3DSDK.Storage;
using EnhancedUI.EnhancedScroller;
using UnityEngine;


namespace Mirror
{
	public class MemoryListController : MonoBehaviour, IEnhancedScrollerDelegate
	{
		public MemoryMenuPopup menuPopup;

		public EnumDict.MemoryType listType;

		public EnhancedScroller scroller;

		public MemoryScrollCell cell;

		private List<MemoryData> memoryList;

		/// <summary>
		/// Registered in Awake so the scroller has its delegate before any reload.
		/// </summary>
		private void Awake()
		{
			scroller.Delegate = this;
		}

		/// <summary>
		/// In the exchange list a memory not owned yet goes to its exchange; any other tap goes to
		/// the menu (an owned memory's detail, or its upgrade).
		/// </summary>
		public void OnClickMemory(MemoryData memoryData)
		{
			if (listType == EnumDict.MemoryType.Exchange && UserData.Instance.userMemories.userMemories.Find(o => o.id == memoryData.id) == null)
			{
				menuPopup.OnExchange(memoryData);
				return;
			}
			menuPopup.OnClickMemory(memoryData, listType);
		}

		public void Open()
		{
			gameObject.SetActive(true);
		}

		public void Close()
		{
			gameObject.SetActive(false);
		}

		/// <summary>
		/// The exchange list holds every memory, the upgrade list the owned ones.
		/// </summary>
		public void SetMemoryData()
		{
			memoryList = new List<MemoryData>(MasterDataManager.GetAllMemoryData());
			if (listType == EnumDict.MemoryType.Upgrade)
			{
				memoryList = memoryList.FindAll(o => UserData.Instance.userMemories.userMemories.Exists(u => u.id == o.id));
			}
			scroller.ReloadData();
		}

		/// <summary>
		/// After an exchange: the list shown anew, the exchanged memory now owned.
		/// </summary>
		public void HideMemoryListObject()
		{
			SetMemoryData();
		}

		/// <summary>
		/// memoryList must be filled before the scroller asks for cells.
		/// </summary>
		public int GetNumberOfCells(EnhancedScroller scroller)
		{
			return memoryList.Count;
		}

		/// <summary>
		/// Every row uses the scroller's preconfigured size, so all rows are the same height.
		/// </summary>
		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
			return scroller.cellPreConfigSize;
		}

		/// <summary>
		/// A row a memory.
		/// </summary>
		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			MemoryScrollCell cellView = scroller.GetCellView(cell) as MemoryScrollCell;
			cellView.SetData(memoryList.GetRange(dataIndex, 1), listType, OnClickMemory, cellIndex);
			return cellView;
		}
	}
}
