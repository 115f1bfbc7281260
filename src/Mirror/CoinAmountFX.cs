/*
 * Floating coin amount that prefixes "+" when missing, so "50" shows as "+50".
 */
using UnityEngine;

namespace Mirror
{
	public class CoinAmountFX : DamagePointsFX
	{
		public override void Init(string pointsStr)
		{
			if (!pointsStr.StartsWith("+"))
			{
				pointsStr = $"+{pointsStr}";
			}
			base.Init(pointsStr);
		}
	}
}
