/*
 * Fills one icon per user toy, in order, from the toy's master data and level; iconObjects must
 * hold at least userToys.Count icons, and any extra icons are left as they were.
 */
using System;
using System.Collections.Generic;

namespace Mirror
{
	public class ToysScrollCell : PluralContentsScrollCell
	{
		public ToysIcon[] iconObjects;

		public void SetData(List<UserToy> userToys, Action<SupportData> onClick, int cellIndex)
		{
			for (int k = 0; k < userToys.Count; k++)
			{
				this.iconObjects[k].SetToysIcon(MasterDataManager.GetSupportDataById(userToys[k].id), userToys[k].level, delegate (SupportData tData)
				{
					onClick(tData);
				});
			}
		}
	}
}
