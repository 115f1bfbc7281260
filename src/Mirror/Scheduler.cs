using System;
using UnityEngine;

namespace Mirror
{
	public class Scheduler : Singleton<Scheduler>
	{
		// Each schedule keeps the time of its last reset in PlayerPrefs, as DateTime.ToBinary text.
		private const string DAILY_MISSION_SCHEDULE_KEY = "DailyMissionSchedule";
		private const string LOGIN_BONUS_SCHEDULE_KEY = "LoginBonusSchedule";
		private const string IDLE_BONUS_SCHEDULE_KEY = "IdleBonusSchedule";

		private const string REINCARNATION_SCHEDULE_KEY = "ReincarnationSchedule";
		private const string REVENGE_AD_SCHEDULE_KEY = "RevengeAdSchedule";

		public void ResetReincarnationSchedule() { ResetSchedule(REINCARNATION_SCHEDULE_KEY, DateTime.Now); }

		public TimeSpan GetReincarnationScheduleDiff() { return GetScheduleDiff(REINCARNATION_SCHEDULE_KEY, DateTime.Now); }

		/// <summary>
		/// The daily and login bonus schedules keep the date, so their days pass at midnight.
		/// </summary>
		public void ResetDailyMissionSchedule() { ResetSchedule(DAILY_MISSION_SCHEDULE_KEY, DateTime.Today); }

		public TimeSpan GetDailyMissionScheduleDiff() { return GetScheduleDiff(DAILY_MISSION_SCHEDULE_KEY, DateTime.Today); }

		/// <summary>
		/// The login bonus starts again from its first day: the days taken are cleared.
		/// </summary>
		public void ResetLoginBonusSchedule() { ResetSchedule(LOGIN_BONUS_SCHEDULE_KEY, DateTime.Today); UserData.Instance.loginBonusChecks.Clear(); }

		public TimeSpan GetLoginBonusScheduleDiff() { return GetScheduleDiff(LOGIN_BONUS_SCHEDULE_KEY, DateTime.Today); }

		public void InitIdleBonusSchedule() { }

		public void ResetIdleBonusSchedule() { ResetSchedule(IDLE_BONUS_SCHEDULE_KEY, DateTime.Now); }

		/// <summary>
		/// Unlike the other schedule gaps, the idle gap comes back as whole minutes in an int
		/// rather than a TimeSpan.
		/// </summary>
		public int GetIdleBonusMinutesDiff() { return (int)GetScheduleDiff(IDLE_BONUS_SCHEDULE_KEY, DateTime.Now).TotalMinutes; }

		private void InitRevengeAdSchedule() { }

		/// <summary>
		/// The game-over ads watched (WATCH_AD_AMOUNT) are counted per day: a new day starts the
		/// count again.
		/// </summary>
		public void ResetRevengeAdSchedule() { ResetSchedule(REVENGE_AD_SCHEDULE_KEY, DateTime.Today); PlayerPrefs.SetInt("WATCH_AD_AMOUNT", 0); }

		public void CheckRevengeAdSchedule() { if (GetScheduleDiff(REVENGE_AD_SCHEDULE_KEY, DateTime.Today).Days >= 1) ResetRevengeAdSchedule(); }

		public void InitRibbonRewardSchedule() { }

		public void ResetRibbonRewardSchedule() { }

		/// <summary>
		/// The ribbon gap comes back as a double count of seconds.
		/// </summary>
		public double GetRibbonRewardSecondsDiff() { return default; }

		private void ResetSchedule(string key, DateTime start)
		{
			PlayerPrefs.SetString(key, start.ToBinary().ToString());
		}

		/// <summary>
		/// The time since the schedule's last reset. A schedule never reset begins at start, when
		/// it is first read.
		/// </summary>
		private TimeSpan GetScheduleDiff(string key, DateTime start)
		{
			if (!PlayerPrefs.HasKey(key))
			{
				ResetSchedule(key, start);
			}
			return DateTime.Now - DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(key)));
		}
	}
}
