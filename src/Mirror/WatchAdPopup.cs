/*
 * A BasePopup taking a reward type, amount, and two callbacks.
 */
using System;
using System.Numerics;

namespace Mirror
{
	public class WatchAdPopup : BasePopup
	{
		public void SetData(EnumDict.GameItemType rewardType, BigInteger rewardAmount, Action onWatch, Action onCancel)
		{
		}
	}
}
