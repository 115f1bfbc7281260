/*
 * Tests the daily missions, the login bonus and the idle bonus through the loaded play scene.
 * Assertions cover both the stored data and what the popups show: their texts, progress bars and
 * which objects are active. Each test first calls NewPlayer, because the statics carry over from
 * earlier tests. It then drives the scene with Scene.Load, Engine.Run and Engine.Frame, and calls
 * the handlers directly. Time away is simulated by SetBack, which moves a schedule's saved
 * PlayerPrefs time earlier. Reloading with freshData: false then shows whether a bonus is paid
 * again or only once.
 */
using System;
using System.Linq;
using System.Numerics;
using Mirror;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BonusTests
    {
        // A new player's state, as the statics stay between tests.
        static void NewPlayer()
        {
            // The chained assignment sets all three balances to zero in one statement.
            User.Coin = User.Candy = User.Ribbon = 0;
            CurrentUser.Progress = 0;
            // The login bonus checks and all three mission lists are reset together, so progress
            // or claims from a previous test cannot leak into the Single lookups below.
            UserData.Instance.loginBonusChecks.Clear();
            UserData.Instance.userDailyMissions.userMissionDatas = null;
            UserData.Instance.userBeginnerMissions.userMissionDatas = null;
            UserData.Instance.userTotalMissions.userMissionDatas = null;
        }

        // A schedule's saved time, set back by the given time.
        static void SetBack(string scheduleKey, TimeSpan time) =>
            PlayerPrefs.SetString(scheduleKey, (DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(scheduleKey))) - time).ToBinary().ToString());

        /// <summary>
        /// Each call opens the mission menu again and returns a new set of cells, so callers query
        /// the cells again after every change instead of keeping old ones.
        /// </summary>
        static MissionScrollCell[] OpenDailyMissions()
        {
            Scene.Get<PopupController>().OpenMenuPopup(EnumDict.MenuPopupType.Mission);
            return Scene.Get<MissionMenuPopup>().dailyMissionList.GetComponentsInChildren<MissionScrollCell>();
        }

        [Fact]
        public void BeatenEnemiesFillTheDailyMissionWhoseRewardIsPaidOnce()
        {
            NewPlayer();
            // NewPlayer does not touch the boss kill count, so it is zeroed here before the scene
            // loads.
            CurrentUser.bossKillCount = 0;
            Scene.Load();
            Pad.Press(Pad.Button.Menu);
            Engine.Run(3f);
            var gameController = Scene.Get<GameController>();
            // With one hit point left, one normal attack kills the enemy, which adds exactly one
            // BeatEnemy count.
            gameController.CurrentEnemyLeftHP = 1;
            gameController.SendAttack(gameController.listEnemyBehavs[0].gameObject, EnumDict.AttackType.Normal);
            MissionScrollCell cell = OpenDailyMissions().Single(c => c.missionNameText.text == "Defeat 20 enemies");
            Assert.Equal("1 / 20", cell.progressText.text);
            // The bar's scale is a base of 0.045 plus 0.266 spread over 20 steps, so 1 of 20 gives
            // 0.045 + 0.0133 = 0.0583, compared to 4 decimals.
            Assert.Equal(0.045f + 0.266f / 20, cell.progressBar.transform.localScale.x, 4);
            Assert.True(cell.progress.activeSelf);
            Assert.False(cell.getButton.activeSelf);
            Assert.False(cell.clearLabel.activeSelf);

            // The other 19 as the battle counts them.
            UserData.Instance.AddMissionProgress(EnumDict.MissionConditionType.BeatEnemy, 19);
            cell = OpenDailyMissions().Single(c => c.missionNameText.text == "Defeat 20 enemies");
            Assert.Equal("20 / 20", cell.progressText.text);
            Assert.True(cell.getButton.activeSelf);
            // The badge on the first toggle shows while a reward is waiting to be claimed.
            Assert.True(Scene.Get<MissionMenuPopup>().toggles[0].badge.activeSelf);

            // The balance is read before claiming so that the reward is measured as a difference
            // of 100.
            BigInteger candy = User.Candy;
            cell.OnClickGetBonus();
            Assert.Equal(candy + 100, User.Candy);
            cell = OpenDailyMissions().Single(c => c.missionNameText.text == "Defeat 20 enemies");
            Assert.False(cell.getButton.activeSelf);
            Assert.True(cell.clearLabel.activeSelf);
            Assert.False(Scene.Get<MissionMenuPopup>().toggles[0].badge.activeSelf);
            // A further kill after the claim must not pay the reward a second time.
            UserData.Instance.AddMissionProgress(EnumDict.MissionConditionType.BeatEnemy);
            Assert.Equal(candy + 100, User.Candy);
        }

        [Fact]
        public void DailyMissionsStartAnewOnceTheDailyScheduleHasPassed()
        {
            NewPlayer();
            Scene.Load();
            UserData.Instance.AddMissionProgress(EnumDict.MissionConditionType.BeatEnemy, 5);
            OpenDailyMissions();
            Engine.Frame();
            // Progress is stored as a string, so the count of 5 is compared as "5".
            Assert.Equal("5", UserData.Instance.userDailyMissions.userMissionDatas.Single(m => m.conditionType == EnumDict.MissionConditionType.BeatEnemy).progress);

            SetBack("DailyMissionSchedule", TimeSpan.FromDays(1));
            // One frame after moving the schedule back a day is enough for the daily reset to
            // happen.
            Engine.Frame();
            Assert.Equal("0", UserData.Instance.userDailyMissions.userMissionDatas.Single(m => m.conditionType == EnumDict.MissionConditionType.BeatEnemy).progress);
            // A zero-day difference shows that a new schedule time was saved when the reset
            // happened.
            Assert.Equal(0, Scheduler.Instance.GetDailyMissionScheduleDiff().Days);
            Assert.Contains(OpenDailyMissions(), c => c.progressText.text == "0 / 20");
        }

        [Fact]
        public void TheLoginBonusOfADayIsPaidOnce()
        {
            NewPlayer();
            Scene.Load();
            Engine.Run(0.5f);
            // A first login pays 100 candy as soon as the scene loads, before the popup is
            // claimed.
            Assert.Equal(100, User.Candy);
            Assert.True(Scene.Get<LoginBonusPopup>().gameObject.activeSelf);
            Scene.Get<LoginBonusPopup>().OnGetBonus();
            Assert.False(Scene.Get<LoginBonusPopup>().gameObject.activeSelf);

            // Reloading without moving the schedule back must neither pay again nor show the
            // popup.
            Scene.Load(freshData: false);
            Engine.Run(0.5f);
            Assert.Equal(100, User.Candy);
            Assert.False(Scene.Get<LoginBonusPopup>().gameObject.activeSelf);

            // The next day pays the second day's bonus, and its ad pays it again.
            SetBack("LoginBonusSchedule", TimeSpan.FromDays(1));
            Scene.Load(freshData: false);
            Engine.Run(0.5f);
            Assert.Equal(5, User.Ribbon);
            Scene.Get<LoginBonusPopup>().OnClickAd();
            Assert.Equal(10, User.Ribbon);
        }

        [Fact]
        public void TheIdleBonusPaysForTheMinutesAwayUpToTheLimit()
        {
            NewPlayer();
            Scene.Load();
            Engine.Frame();
            // With no time away, the idle bonus popup stays hidden.
            Assert.False(Scene.Get<IdleBonusPopup>().gameObject.activeSelf);

            // An hour away earns a teki's coin of the stage (10 at stage 0).
            SetBack("IdleBonusSchedule", TimeSpan.FromHours(1));
            Scene.Load(freshData: false);
            Engine.Frame();
            var popup = Scene.Get<IdleBonusPopup>();
            Assert.Equal("10", popup.bonusText.text);
            popup.OnClickGetBonus();
            Assert.Equal(10, User.Coin);
            Assert.False(popup.gameObject.activeSelf);

            // Away longer than IDLE_BONUS_LIMIT_MINUTES (8 hours) counts as 8 hours.
            SetBack("IdleBonusSchedule", TimeSpan.FromHours(30));
            Scene.Load(freshData: false);
            Engine.Frame();
            // Thirty hours is capped at eight, so 8 × 10 = 80.
            Assert.Equal("80", Scene.Get<IdleBonusPopup>().bonusText.text);
            // The ad pays twice the bonus.
            Scene.Get<IdleBonusPopup>().OnClickAd();
            // The ad pays twice 80, which is 160, added to the 10 claimed earlier.
            Assert.Equal(10 + 160, User.Coin);
        }
    }
}
