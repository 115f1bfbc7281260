/*
 * Drives the game's story and tutorial screens through the test host and checks what they leave
 * behind. Each test sets user state (story index, currencies, tutorial flags, language), mostly
 * before `Scene.Load`, then advances time with `Engine.Frame` or `Engine.Run` and asserts on the
 * active scene, user values or popup state. `TapThroughStory` is shared by the story tests: it
 * zeroes `Progress`, polls the shown text on every frame, records each change and taps to the next
 * line until the title scene is left.
 */
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Host;
using Mirror;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class StoryTests
    {
        /// <summary>
        /// Re-read on every access, so the loop conditions stop as soon as the scene changes.
        /// </summary>
        static string ActiveScene => SceneManager.GetActiveScene().name;

        /// <summary>
        /// Taps through the title scene's story, a few seconds a tap for its events, and returns
        /// each "talker: line" as it shows (the stage below the next story's, which would follow).
        /// </summary>
        static List<string> TapThroughStory()
        {
            // Reset on every call, so a test that needs another `Progress` has to set it after the
            // story, as the menu-hint test does.
            CurrentUser.Progress = 0;
            var lines = new List<string>();
            var scenario = Scene.Get<ScenarioController>();
            // At most 30 taps of 240 frames each, 7,200 frames, before the helper gives up and
            // returns whatever it has recorded.
            for (int tap = 0; tap < 30 && ActiveScene == SceneRegistry.TitleScene; tap++)
            {
                for (int frame = 0; frame < 240 && ActiveScene == SceneRegistry.TitleScene; frame++)
                {
                    Engine.Frame();
                    string line = scenario.talkerName.text + ": " + scenario.talkText.text;
                    // Only non-empty text that differs from the last recorded entry is added, so a
                    // line shown across many frames counts once. The same line coming back after a
                    // different one is recorded again.
                    if (scenario && scenario.talkText.text != "" && (lines.Count == 0 || lines[lines.Count - 1] != line))
                    {
                        lines.Add(line);
                    }
                }
                // Unity's bool test on the controller is false once it is destroyed, so no tap is
                // sent after the scenario is gone.
                if (scenario) scenario.OnTapNext();
            }
            // Gives the play scene two seconds of frames before the caller's assertions run.
            Engine.Run(2f);
            return lines;
        }

        [Fact]
        public void TheOpeningStoryReadsItsLinesInOrderAndEndsInThePlaySceneWithItsBonusPaid()
        {
            Scene.Load();
            // With the story index at 0 and tickets at 0, the ticket count of 1 checked later is
            // the whole bonus.
            CurrentUser.lastPlayPrologue = 0;
            User.Ticket = 0;
            UserData.Instance.userOption.language = (int)EnumDict.Language.English;

            // Should switch to the title scene, which the next assertion checks.
            Scene.Get<GameController>().GoToScenario();
            Assert.Equal(SceneRegistry.TitleScene, ActiveScene);
            // The story's screen fades in within its two seconds.
            Engine.Run(2.1f);
            Assert.False(Scene.Get<ScenarioController>().fadeImg.gameObject.activeSelf);
            List<string> lines = TapThroughStory();

            // The comparison checks the whole sequence, so a missing, extra or reordered line
            // fails the test.
            Assert.Equal(new[]
            {
                "Girl: Where am I...? I can't remember anything.",
                "Cat: Meow. You're finally awake.",
                "Girl: The cat talked!",
                "Cat: That's your school, in the world beyond the mirror.",
                "Cat: A teki is coming! Nyah!",
                "Girl: So bright...! Car lights?",
                "Girl: A car is coming!",
                "Sister: Sister, it's me.",
                "Girl: ...I finally found you.",
                "Sister: Let's beat the teki and go home together!",
            }, lines);
            Assert.Equal(SceneRegistry.PlayScene, ActiveScene);
            Assert.Equal(new BigInteger(1), User.Ticket);

            // The next story is the next one.
            Scene.Get<GameController>().GoToScenario();
            // A single frame is enough for the following story's first line to be shown, without
            // any tap.
            Engine.Frame();
            Assert.Equal("The teki are born from mirror pieces.", Scene.Get<ScenarioController>().talkText.text);
        }

        [Fact]
        public void AToyBonusAddsTheToy()
        {
            CurrentUser.lastPlayPrologue = 4;
            // Removing toy 1 first means the later `Contains` check can only pass if the story
            // added it.
            UserData.Instance.userToys.userToys.RemoveAll(toy => toy.id == 1);
            Scene.Load(SceneRegistry.TitleScene);
            TapThroughStory();
            Assert.Equal(SceneRegistry.PlayScene, ActiveScene);
            Assert.Contains(UserData.Instance.userToys.userToys, toy => toy.id == 1);
        }

        [Fact]
        public void ARibbonBonusAddsTheRibbons()
        {
            CurrentUser.lastPlayPrologue = 14;
            // Zeroing ribbons makes 10 the exact bonus paid.
            User.Ribbon = 0;
            Scene.Load(SceneRegistry.TitleScene);
            TapThroughStory();
            Assert.Equal(SceneRegistry.PlayScene, ActiveScene);
            Assert.Equal(new BigInteger(10), User.Ribbon);
        }

        [Fact]
        public void TheMenusAStoryOpensAreShownInThePlayScene()
        {
            CurrentUser.lastPlayPrologue = 7;
            UserData.Instance.tutorialProgress.HasOpenedMenu = false;
            UserData.Instance.userOption.language = (int)EnumDict.Language.English;
            Scene.Load(SceneRegistry.TitleScene);
            TapThroughStory();

            // Runs the menu-open check by hand after the story, passing null as its second
            // argument.
            TutorialManager.Instance.CheckMenuOpen(Scene.Get<PopupController>(), null);
            var menuOpen = Scene.Get<MenuOpenPopup>();
            Assert.True(menuOpen.isActiveAndEnabled);
            // Only name labels that are active are compared, and in their order within
            // `menuNames`.
            Assert.Equal(new[] { "Toys", "Challenge", "Shop" }, menuOpen.menuNames.Where(name => name.isActiveAndEnabled).Select(name => name.text));
        }

        [Fact]
        public void PlaysReturnAfterAStoryThatOpensAMenuShowsItsHintOnce()
        {
            CurrentUser.lastPlayPrologue = 2;
            CurrentUser.bossKillCount = 4;
            UserData.Instance.tutorialProgress.HasOpenedMenu = true;
            Scene.Load(SceneRegistry.TitleScene);
            TapThroughStory();
            // Set after the helper, because the helper zeroes `Progress`.
            CurrentUser.Progress = 10;
            Pad.Press(Pad.Button.Menu);
            Engine.Run(3f);
            var menuOpen = Scene.Get<MenuOpenPopup>();
            Assert.True(menuOpen.isActiveAndEnabled);

            // The next battle starts with the hint still open; one close ends it.
            var gameController = Scene.Get<GameController>();
            // Leaves the current enemy with 1 HP before one normal attack, while the hint is still
            // open.
            gameController.CurrentEnemyLeftHP = 1;
            gameController.SendAttack(gameController.listEnemyBehavs[0].gameObject, EnumDict.AttackType.Normal);
            Engine.Run(3f);
            // A single close, followed by one second of frames, has to leave the popup inactive.
            menuOpen.OnClose();
            Engine.Run(1f);
            Assert.False(menuOpen.gameObject.activeSelf);
        }

        [Fact]
        public void ATutorialsPagesComeFromItsTextRows()
        {
            // The pages are read in Japanese (GetTutorialDescTextArray), the language compared in.
            UserData.Instance.userOption.language = (int)EnumDict.Language.Japanese;
            Scene.Load();
            bool closed = false;
            // The callback flips `closed` only when the tutorial finishes, and the last steps
            // check for that.
            Scene.Get<PopupController>().OpenTutorialPopup(EnumDict.TutorialType.Challenge, () => closed = true);
            var challenge = Scene.Get<TutorialChallengeController>();
            var tutorialPopup = Scene.Get<TutorialPopup>();

            // `Contains` is used because the description holds the title text, not only that text.
            Assert.Contains(TextManager.Instance.GetText("TutorialTitle41"), challenge.tutorialDesc.text);
            // The progress label reads "page/total".
            Assert.Equal("1/2", challenge.tutorialProgress.text);
            tutorialPopup.OnClickNext();
            Assert.Contains(TextManager.Instance.GetText("TutorialTitle42"), challenge.tutorialDesc.text);
            Assert.Equal("2/2", challenge.tutorialProgress.text);
            Assert.False(closed);
            // Next on the last page closes the popup and runs the callback.
            tutorialPopup.OnClickNext();
            Assert.True(closed);
            Assert.False(tutorialPopup.gameObject.activeSelf);
        }

        [Fact]
        public void TheTutorialSelectOpensTheTutorialItNames()
        {
            Scene.Load();
            UserData.Instance.userOption.language = (int)EnumDict.Language.English;
            Scene.Get<PopupController>().OpenTutorialSelectPopup();
            var select = Scene.Get<OptionTutorialSelectPopup>();
            Assert.Equal("Reincarnation", select.tutorialNameTexts[1].text);

            // Button 1 matches name label 1. The HowToPlay check confirms that only the named
            // tutorial's controller is shown.
            select.tutorialButtons[1].onClick.Invoke();
            Assert.True(Scene.Get<TutorialPopup>().isActiveAndEnabled);
            Assert.True(Scene.Get<TutorialReincarnationController>().isActiveAndEnabled);
            Assert.False(Scene.Get<TutorialHowToPlayController>().isActiveAndEnabled);
        }
    }
}
