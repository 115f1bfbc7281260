/*
 * Fills the cell's icon slots from a list of memories, matching positions in the list to slots in
 * order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;


namespace Mirror
{
	public class MemoryScrollCell : PluralContentsScrollCell
	{
		public MemoryIcon[] iconObjects;

		public void SetData(List<MemoryData> memoryDatas, EnumDict.MemoryType listType, Action<MemoryData> onClick, int cellIndex)
		{
			for (int i = 0; i < memoryDatas.Count; i++)
			{
				MemoryData memoryData = memoryDatas[i];

				var iconObject = iconObjects[i];
				// An entry with id 0 leaves its slot hidden and not tappable.
				if (memoryData.id == 0)
				{
					iconObject.HideAll();
				}
				else
				{
					iconObject.SetMemoryIcon(memoryData, 1, onClick);
				}
			}
		}
	}
}
