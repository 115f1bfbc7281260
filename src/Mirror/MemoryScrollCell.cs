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
			// memoryDatas must not hold more entries than iconObjects. An id of 0 marks an empty
			// slot.
			for (int i = 0; i < memoryDatas.Count; i++)
			{
				MemoryData memoryData = memoryDatas[i];

				var iconObject = iconObjects[i];
				if (memoryData.Id == 0)
				{
					iconObject.HideAll();
				}
				else
				{
					UserMemory userMemory = UserDataManager.Instance.GetUserMemoryData().Find((UserMemory _) => memoryData.Id == _.MemoryId);
					// The badge shows only for entries flagged UnHit 1 that the player already
					// owns.
					if (memoryData.UnHit == 1 && userMemory != null)
					{
						iconObject.SetMemoryIcon(memoryData, 1, onClick, true);
					}
					else
					{
						iconObject.SetMemoryIcon(memoryData, 1, onClick);
					}
				}
			}
		}
	}
}
