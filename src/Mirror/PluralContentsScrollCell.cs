/*
 * Base cell that holds several items per row: CheckDataLength tests whether contentCount × row +
 * firstDataIndex (e.g. 2 × 3 + 0 = 6) is below the data length.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace Mirror
{
	public class PluralContentsScrollCell : EnhancedScrollerCellView
	{
		[SerializeField]
		protected int contentCount = 2;

		protected int firstDataIndex = 0;

		protected bool CheckDataLength(int currentIndex, int dataLength)
		{
			return ((contentCount * currentIndex) + firstDataIndex) < dataLength;
		}

		public int GetContentCount()
		{
			return this.contentCount;
		}
	}
}
