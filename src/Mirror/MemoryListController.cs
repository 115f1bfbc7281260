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

		public void OnClickMemory(MemoryData memoryData)
		{
		}

		public void Open()
		{
		}

		public void Close()
		{
		}

		public void SetMemoryData()
		{
		}

		public void HideMemoryListObject()
		{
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

		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			return null;
		}
	}
}
