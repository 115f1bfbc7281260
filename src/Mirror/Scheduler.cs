using System;
using UnityEngine;

namespace Mirror
{
	public class Scheduler : Singleton<Scheduler>
	{
		public void ResetReincarnationSchedule() { }

		public TimeSpan GetReincarnationScheduleDiff() { return default; }

		public void ResetDailyMissionSchedule() { }

		public TimeSpan GetDailyMissionScheduleDiff() { return default; }

		public void ResetLoginBonusSchedule() { }

		public TimeSpan GetLoginBonusScheduleDiff() { return default; }

		public void InitIdleBonusSchedule() { }

		public void ResetIdleBonusSchedule() { }

		/// <summary>
		/// Unlike the other schedule gaps, the idle gap comes back as whole minutes in an int
		/// rather than a TimeSpan.
		/// </summary>
		public int GetIdleBonusMinutesDiff() { return default; }

		private void InitRevengeAdSchedule() { }

		public void ResetRevengeAdSchedule() { }

		public void CheckRevengeAdSchedule() { }

		public void InitRibbonRewardSchedule() { }

		public void ResetRibbonRewardSchedule() { }

		/// <summary>
		/// The ribbon gap comes back as a double count of seconds.
		/// </summary>
		public double GetRibbonRewardSecondsDiff() { return default; }
	}
}
