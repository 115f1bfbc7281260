/*
 * Checks, through the loaded play scene, that a mission's reward is claimed once and only when the
 * mission is done, that the login bonus starts over after its seventh day, that a menu's first
 * opening shows its tutorial pages and a later one the story's menu hint, that the how-to-play
 * fingers follow the pages, and that LookAt2D turns toward a target. Each test sets UserData or
 * CurrentUser before Scene.Load, which reads them. It then calls the UI's click handlers directly
 * and moves time with Engine.Run or Engine.Frame.
 */
using System;
using System.Linq;
using BigInteger = System.Numerics.BigInteger;
using Mirror;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MissionTutorialTests
    {
        /// <summary>
        /// Searches inactive rows too; Single throws when no row or more than one row has that
        /// name, so a renamed or duplicated mission fails here.
        /// </summary>
        static MissionScrollCell Cell(string name) =>
            Scene.Get<MissionMenuPopup>().GetComponentsInChildren<MissionScrollCell>(true).Single(c => c.missionNameText.text == name);

        [Fact]
        public void AMissionPaysOnceAndOnlyWhenDone()
        {
            // The chained assignment nulls the total missions' list and then the daily one, before
            // Scene.Load reads the user data.
            UserData.Instance.userDailyMissions.userMissionDatas = UserData.Instance.userTotalMissions.userMissionDatas = null;
            Scene.Load();
            // The progress is added before the menu opens, so the rows are built with the defeat
            // count already at 100.
            UserData.Instance.AddMissionProgress(EnumDict.MissionConditionType.BeatEnemy, 100);
            Scene.Get<PopupController>().OpenMenuPopup(EnumDict.MenuPopupType.Mission);
            Scene.Get<MissionMenuPopup>().toggles[2].Toggle();
            // Read after the tab switch, so the sum below counts only the claims made from here
            // on.
            BigInteger candy = User.Candy;

            Cell("Defeat 100 enemies").OnClickGetBonus();
            // The get button is still active after the claim, so the repeated click below is
            // reachable and must pay nothing.
            Assert.True(Cell("Defeat 100 enemies").getButton.activeSelf);
            Cell("Defeat 100 enemies").OnClickGetBonus();
            Cell("Use a skill").OnClickGetBonus();
            // The skill mission was not worked toward, so its claim pays nothing and the 200 comes
            // from the one claim of the finished mission.
            Assert.Equal(candy + 200, User.Candy);
        }

        [Fact]
        public void TheLoginBonusStartsAgainAfterItsLastDay()
        {
            User.Candy = 0;
            UserData.Instance.loginBonusChecks.Clear();
            // All seven days are checked and the candy is 0, so this load pays nothing.
            UserData.Instance.loginBonusChecks.AddRange(Enumerable.Range(1, 7));
            Scene.Load();
            Engine.Run(0.5f);
            Assert.Equal(0, User.Candy);

            // The saved schedule is moved seven days back as DateTime.ToBinary text; the reload
            // with freshData false keeps this save, so the week is over and day 1 pays 100.
            PlayerPrefs.SetString("LoginBonusSchedule", DateTime.Today.AddDays(-7).ToBinary().ToString());
            Scene.Load(freshData: false);
            Engine.Run(0.5f);
            Assert.Equal(100, User.Candy);
            // The check list starts again at day 1 instead of growing to an eighth day.
            Assert.Equal(new[] { 1 }, UserData.Instance.loginBonusChecks);
        }

        [Fact]
        public void AMenusFirstOpeningShowsItsTutorialAndALaterOneTheStorysMenuHint()
        {
            UserData.Instance.userOption.language = (int)EnumDict.Language.Japanese;
            // A fresh TutorialProgress has no tutorial seen, so the first Toys opening below shows
            // its pages.
            UserData.Instance.tutorialProgress = new TutorialProgress();
            Scene.Load();
            var tutorialPopup = Scene.Get<TutorialPopup>();
            var toys = Scene.Get<TutorialToysController>();
            TutorialManager.Instance.SetTutorialCheck(EnumDict.ScenarioTutorialType.None);

            Scene.Get<UIController>().OnClickMenu((int)EnumDict.MenuButtonIndex.Toys);
            Assert.True(toys.isActiveAndEnabled);
            // The Toys tutorial has two pages: title 31 first, Next moves to title 32, and the
            // second Next ends it.
            Assert.Contains(TextManager.Instance.GetText("TutorialTitle31"), toys.tutorialDesc.text);
            tutorialPopup.OnClickNext();
            Assert.Contains(TextManager.Instance.GetText("TutorialTitle32"), toys.tutorialDesc.text);
            tutorialPopup.OnClickNext();

            Scene.Get<UIController>().OnClickMenu((int)EnumDict.MenuButtonIndex.Toys);
            // A second opening under None shows neither the tutorial popup nor the menu-open hint.
            Assert.False(tutorialPopup.gameObject.activeSelf);
            Assert.False(Scene.Get<MenuOpenPopup>().gameObject.activeSelf);
            TutorialManager.Instance.SetTutorialCheck(EnumDict.ScenarioTutorialType.ReincarnationMemory);
            Scene.Get<UIController>().OnClickMenu((int)EnumDict.MenuButtonIndex.Toys);
            // Under ReincarnationMemory the same menu now opens the hint, whose first name text is
            // title 7.
            Assert.Equal(TextManager.Instance.GetText("TutorialTitle7"), Scene.Get<MenuOpenPopup>().menuNames[0].text);

            // With the tutorial and the hint both seen, the caller's flow goes on at once.
            Scene.Get<MenuOpenPopup>().OnClose();
            bool continued = false;
            TutorialManager.Instance.CheckTutorial(Scene.Get<PopupController>(), EnumDict.TutorialType.Toys, () => continued = true);
            Assert.True(continued);
        }

        [Fact]
        public void TheHowToPlayFingerShowsItsSwipeAndThenTheNextPagesTap()
        {
            UserData.Instance.tutorialProgress = new TutorialProgress();
            // No tutorial seen and stage 0, so the battle's start opens the how-to-play tutorial.
            CurrentUser.Progress = 0;
            Scene.Load();
            var tutorialPopup = Scene.Get<TutorialPopup>();
            var howToPlay = Scene.Get<TutorialHowToPlayController>();
            // The battle's start opens the first page.
            Pad.Press(Pad.Button.Menu);
            // At most 600 frames: a popup that never opens ends the wait and fails the asserts
            // below instead of hanging the test.
            for (int frame = 0; frame < 600 && !tutorialPopup.gameObject.activeSelf; frame++) Engine.Frame();
            Engine.Run(1f);
            // One second after the popup opens, the swipe finger is fully opaque.
            Assert.Equal(1f, howToPlay.fingerSwipe.GetComponent<SpriteRenderer>().color.a);

            // Next during the short wait after the swipe's pass: the tap's finger slides on to x
            // 3.03 in 3 s.
            Engine.Run(2.2f);
            tutorialPopup.OnClickNext();
            Engine.Run(2.7f);
            // 2.7 s after Next the slide has not reached its end, so x is checked only to lie
            // between 2 and 3.03.
            Assert.InRange(howToPlay.fingerTap.localPosition.x, 2f, 3.03f);
        }

        [Fact]
        public void LookAt2DFacesATargetToItsUpperLeft()
        {
            var transform = new GameObject("looker").transform;
            transform.position = new Vector3(1, 1, 0);
            transform.LookAt2D(new Vector2(0, 2));
            // From (1, 1) to (0, 2) the direction is (-1, 1), and atan2(1, -1) is 135 degrees,
            // checked here to three decimals.
            Assert.Equal(135f, transform.eulerAngles.z, 3);
        }
    }
}
