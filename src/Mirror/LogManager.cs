/*
 * Turns game events into Firebase Analytics calls. Each public method picks an event name and
 * sends at most two parameters, either through a private LogEvent overload or straight to
 * FirebaseAnalytics. The treasure-box and game-over ad funnels reuse Firebase's predefined event
 * names as funnel steps, while stage, ticket, ribbon, purchase and similar events use custom
 * names. The class keeps no fields of its own, and scene changes go through SetCurrentScreen. It
 * derives from Singleton<LogManager>.
 */
using System.Collections.Generic;
using System.Linq;
using Firebase;
using Firebase.Analytics;
using UnityEngine;

namespace Mirror
{
	public class LogManager : Singleton<LogManager>
	{
		//Tutorial=======================================================================
		public void LogEventTutorialFunnel(EnumDict.TutorialFunnelType funnelType)
		{
			// The funnel type's enum name is the only value sent, under ParameterContentType.
			LogEvent(FirebaseAnalytics.EventTutorialComplete, FirebaseAnalytics.ParameterContentType, funnelType.ToString());
		}

		//Reward Ad========================================================================
		public void LogEventTBAdFunnel_Appear(EnumDict.TreasureRewardType rewardType)
		{
			// nameof(rewardType) evaluates to the literal key "rewardType", so every treasure-box
			// step reports its reward under that key.
			LogEvent(FirebaseAnalytics.EventEarnVirtualCurrency,  nameof(rewardType), rewardType.ToString());
		}

		public void LogEventTBAdFunnel_Open(EnumDict.TreasureRewardType rewardType)
		{
			LogEvent(FirebaseAnalytics.EventSelectContent,  nameof(rewardType), rewardType.ToString());
		}


		public void LogEventTBAdFunnel_Watch(EnumDict.TreasureRewardType rewardType)
		{
			// Calls FirebaseAnalytics directly because this event sends two parameters, a colour
			// and the reward type, and the private LogEvent overloads take at most one.
			FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLevelUp,
				new Parameter(FirebaseAnalytics.ParameterCharacter, GetTBColorFromRewardType(rewardType)),
				new Parameter(nameof(rewardType), rewardType.ToString()));
		}

		public void LogEventTBAdFunnel_Rewarded(EnumDict.TreasureRewardType rewardType)
		{
			// EventJoinGroup is also the game-over Appear event; the two differ only in that this
			// one carries a rewardType parameter.
			LogEvent(FirebaseAnalytics.EventJoinGroup, nameof(rewardType), rewardType.ToString());
		}

		/// <summary>
		/// Any reward type other than Candy or Ribbon reports as "Green".
		/// </summary>
		private string GetTBColorFromRewardType(EnumDict.TreasureRewardType rewardType)
		{
			// Candy maps to "Brown" and Ribbon to "Red"; the result becomes the ParameterCharacter
			// value of the Watch event.
			switch(rewardType)
			{
				case EnumDict.TreasureRewardType.Candy:
					return "Brown";
				case EnumDict.TreasureRewardType.Ribbon:
					return "Red";
				default:
					return "Green";
			}
		}

		public void LogEventGameOverAdFunnel_Appear()
		{
			LogEvent(FirebaseAnalytics.EventJoinGroup);
		}

		public void LogEventGameOverAdFunnel_Tap()
		{
			LogEvent(FirebaseAnalytics.EventSelectContent);
		}

		public void LogEventGameOverAdFunnel_Watch()
		{
			// Sends the fixed value "Figure" under the same ParameterCharacter key where the
			// treasure-box Watch event sends a colour.
			LogEvent(FirebaseAnalytics.EventLevelUp, FirebaseAnalytics.ParameterCharacter, "Figure");
		}

		public void LogEventGameOverAdFunnel_Rewarded()
		{
			LogEvent(FirebaseAnalytics.EventPostScore);
		}


		//클리어 스테이지
		public void LogEventClearStage(int stageNo)
		{
			// stageNo goes through the int overload, so Firebase receives a number rather than
			// text.
			LogEvent("ClrStage", FirebaseAnalytics.ParameterLevel, stageNo);
		}

		//리본티켓 획득 시
		public void LogEventGetTicket(int getValue)
		{
			LogEvent("Get_Ticket", FirebaseAnalytics.ParameterValue, getValue);
		}

		//리본티켓 사용 시
		public void LogEventUseTicket(int useValue)
		{
			LogEvent("Use_Ticket", FirebaseAnalytics.ParameterValue, useValue);
		}

		//하트젤리 획득 시
		public void LogEventGetRibbon(int getValue)
		{
			LogEvent("Get_Ribbon", FirebaseAnalytics.ParameterValue, getValue);
		}

		//하트젤리 사용 시
		public void LogEventUseRibbon(int useValue)
		{
			LogEvent("Use_Ribbon", FirebaseAnalytics.ParameterValue, useValue);
		}

		//강화하기 버튼을 처음 눌렀을 때
		public void LogEventFirstTimeToUpgrade(int stageNo)
		{
			LogEvent("1st_ToUpgrade", FirebaseAnalytics.ParameterLevel, stageNo);
		}

		//장비하기 버튼을 처음 눌렀을 때
		public void LogEventFirstTimeToEquipToy(int stageNo)
		{
			LogEvent("1st_ToEquipToy", FirebaseAnalytics.ParameterLevel, stageNo);
		}

		//Reincarnation
		public void LogEventReincarnation(string stageNo)
		{
			// Unlike LogEventClearStage, the stage arrives as a string and goes through the string
			// overload.
			LogEvent("Tap_Reincarnation", FirebaseAnalytics.ParameterValue, stageNo);
		}

		//광고 시청
		public void LogEventWatchAd(string bonusId)
		{
			LogEvent("watch_ad", "bonus_id", bonusId);
		}

		//Login bonus
		public void LogEventReceiveLoginBonus(EnumDict.LoginBonusType bonusType, string amount)
		{
			// The bonus type's enum name becomes the parameter key and amount becomes its value,
			// so each bonus type reports under a different key.
			LogEvent("ReceiveLoginBonus", bonusType.ToString(), amount);
		}

		//성공적인 구매
		public void LogEventSucceedInPurchase(string productName)
		{
			LogEvent("Pur_Success", FirebaseAnalytics.ParameterValue, productName);
		}




		// Scene Logger
		#region EVENT_LOG
		public void LogEventCurrentScene(string sceneName)
		{
			SetCurrentScene(sceneName);
		}

		/// <summary>
		/// Sends an event with each entry as one parameter.
		/// </summary>
		public void LogEvent(string eventName, Dictionary<string, string> parameters)
		{
			// Each key-value pair becomes one Parameter. An empty dictionary sends the event with
			// no parameters, and a null one makes Select throw ArgumentNullException before
			// anything is sent.
			FirebaseAnalytics.LogEvent(eventName, parameters.Select(o => new Parameter(o.Key, o.Value)).ToArray());
		}

		private void LogEvent(string eventName)
		{
			FirebaseAnalytics.LogEvent (eventName);
		}

		private void LogEvent(string eventName, string paramKey, string paramValue)
		{
			FirebaseAnalytics.LogEvent (eventName, paramKey, paramValue);
		}

		private void LogEvent(string eventName, string paramKey, int paramValue)
		{
			FirebaseAnalytics.LogEvent (eventName, paramKey, paramValue);
		}

		//Event Logger
		private void SetCurrentScene(string sceneName)
		{
			// Passes null as the screen-class argument, so only the scene name is supplied.
			FirebaseAnalytics.SetCurrentScreen(sceneName, null);
		}

		#endregion
	}
}
