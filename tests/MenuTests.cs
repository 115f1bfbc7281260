/*
 * Tests menus and popups opened through UIController and PopupController. The checks cover the
 * touch switch, the count of open popups, the popup underneath reappearing, options applied and
 * saved across a reload, menu buttons locked by story step, and selection and message callbacks.
 * The loading indicator is checked last.
 */
using System.Linq;
using Mirror;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        static OptionMenuPopup OpenOptions()
        {
            // The option index is passed as an int, the same way a menu button does.
            Scene.Get<UIController>().OnClickMenu((int)EnumDict.MenuButtonIndex.Option);
            return Scene.Get<OptionMenuPopup>();
        }

        [Fact]
        public void AMenuOpensWithTouchOffAndClosesWithTouchOnShowingThePopupUnderIt()
        {
            Scene.Load();
            var popups = Scene.Get<PopupController>();
            var touch = Scene.Get<TouchController>();
            // Touch is switched on first, so the menu turning it off can be seen.
            touch.touchEnabled = true;
            popups.OpenSystemMessagePopup(EnumDict.SystemMessageType.LackOfCandy);
            var under = Scene.Get<SystemMessagePopup>();

            var option = OpenOptions();
            Assert.True(option.gameObject.activeSelf);
            Assert.False(touch.touchEnabled);
            // The system message and the option menu make two open popups.
            Assert.Equal(2, popups.GetPopupListCount());

            under.gameObject.SetActive(false); // covered by the menu
            option.OnClickClose();
            Assert.False(option.gameObject.activeSelf);
            Assert.True(touch.touchEnabled);
            Assert.True(under.gameObject.activeSelf);
            // Closing the menu takes the count back to one, and the message popup shows again.
            Assert.Equal(1, popups.GetPopupListCount());
        }

        [Fact]
        public void OptionsAreAppliedSavedAndShownAgainOnANewRun()
        {
            Scene.Load();
            // Starting from full volumes, haptics on and Japanese makes each change below
            // something that can be checked.
            UserData.Instance.userOption = new UserOption(1f, 1f, true, (int)EnumDict.Language.Japanese);
            var option = OpenOptions();
            option.seSlider.value = 0.25f;
            // Moving the slider applies the effect volume at once.
            Assert.Equal(0.25f, SoundManager.Instance.GetSeVolume());
            option.hapticToggle.isOn = false;
            option.languageToggles.First(t => t.language == EnumDict.Language.English).toggle.isOn = true;
            option.OnClickClose();

            // The options in memory are overwritten, so the values after the reload can only come
            // from what closing the menu saved.
            UserData.Instance.userOption = new UserOption(1f, 1f, true, (int)EnumDict.Language.Japanese);
            Scene.Load(freshData: false);
            option = OpenOptions();
            Assert.Equal(0.25f, option.seSlider.value);
            Assert.Equal(1f, option.bgmSlider.value);
            Assert.False(option.hapticToggle.isOn);
            // Only the first of the three language toggles, the English one, stays on.
            Assert.Equal(new[] { true, false, false }, option.languageToggles.Select(t => t.toggle.isOn));
            Assert.Equal("Language", option.languageText.text);
        }

        [Fact]
        public void MenuButtonsUnlockAtTheirStoryStep()
        {
            CurrentUser.lastPlayPrologue = Consts.SCENARIO_STEP_TOYS_ENABLE;
            CurrentUser.Progress = 0;
            Scene.Load();
            // Passing true also returns inactive objects, so all six menu buttons are counted.
            var buttons = Object.FindObjectsOfType(typeof(MenuButtonStatusController), true).Cast<MenuButtonStatusController>();
            // At this story step with no progress, the lock flags and the icon flags are exact
            // opposites for all six buttons.
            Assert.Equal(new[] { false, false, true, true, true, false }, buttons.Select(b => b.lockObject.activeSelf));
            Assert.Equal(new[] { true, true, false, false, false, true }, buttons.Select(b => b.iconObject.activeSelf));
        }

        [Fact]
        public void TheSelectionPopupRunsThePositiveCallbackAndCloses()
        {
            Scene.Load();
            bool positive = false, negative = false;
            // Both callbacks are given, and only the positive one may run.
            Scene.Get<PopupController>().OpenSelectionPopup(EnumDict.SelectionType.DeleteAllData, () => positive = true, () => negative = true);
            var selection = Scene.Get<SelectionPopup>();
            selection.OnClickPositive();
            Assert.True(positive);
            Assert.False(negative);
            Assert.False(selection.gameObject.activeSelf);
        }

        [Fact]
        public void ASystemMessageShowsTheMessageOfItsTypeThenRunsTheCloseCallback()
        {
            Scene.Load();
            // The language is set to English before opening, so the message can be compared as
            // English text.
            UserData.Instance.userOption.language = (int)EnumDict.Language.English;
            bool closed = false;
            Scene.Get<PopupController>().OpenSystemMessagePopup(EnumDict.SystemMessageType.LackOfRibbon, () => closed = true);
            var message = Scene.Get<SystemMessagePopup>();
            Assert.Equal("Not enough ribbons.", message.messageText.text);
            message.OnClick();
            Assert.True(closed);
            Assert.False(message.gameObject.activeSelf);
        }

        [Fact]
        public void TheLoadingIndicatorShowsOneCharacter()
        {
            Scene.Load();
            Scene.Get<GameController>().ShowLoading();
            var loading = Scene.Get<LoadingController>();
            Assert.True(loading.gameObject.activeSelf);
            // Exactly one character is at full opacity.
            Assert.Single(loading.characterArray, c => c.GetComponent<CanvasGroup>().alpha == 1);
        }
    }
}
