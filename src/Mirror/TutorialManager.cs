using System;

namespace Mirror
{
    /// <summary>
    /// Shows a tutorial popup per type, then the menu hint of the last story, once. It holds the
    /// caller's callbacks until the popup closes.
    /// </summary>
    public class TutorialManager : Singleton<TutorialManager>
    {
        EnumDict.TutorialType tutorialType;

        EnumDict.ScenarioTutorialType scenarioTutorialType;
        Action tutorialCloseCallback;

        Action menuOpenCloseCallback;

        /// <summary>
        /// The first instance is kept over scene loads, so the tutorial a story sets reaches the
        /// play scene.
        /// </summary>
        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
                DontDestroyOnLoad(gameObject);
            }
        }

        /// <summary>
        /// A story that opens a menu makes its hint due again.
        /// </summary>
        public void SetTutorialCheck(EnumDict.ScenarioTutorialType type)
        {
            scenarioTutorialType = type;
            UserData.Instance.tutorialProgress.SetOpenedMenu(false);
        }

        /// <summary>
        /// A pending tutorial shows its popup and runs callback on close. Otherwise the same
        /// callback goes to the menu-open check.
        /// </summary>
        public void CheckTutorial(PopupController popupController, EnumDict.TutorialType checkType, Action callback)
        {
            tutorialType = checkType;
            tutorialCloseCallback = callback;
            if (UserData.Instance.tutorialProgress.CheckProgressTutorial(checkType))
            {
                if (checkType == EnumDict.TutorialType.HowToPlay)
                {
                    LogManager.Instance.LogEventTutorialFunnel(EnumDict.TutorialFunnelType.StartHowToPlayTutorial);
                }
                popupController.OpenTutorialPopup(checkType, OnCloseTutorial);
            }
            else
            {
                CheckMenuOpen(popupController, callback);
            }
        }

        void OnCloseTutorial()
        {
            if (tutorialType == EnumDict.TutorialType.HowToPlay)
            {
                LogManager.Instance.LogEventTutorialFunnel(EnumDict.TutorialFunnelType.EndHowToPlayTutorial);
            }
            tutorialCloseCallback?.Invoke();
        }

        /// <summary>
        /// When the menu hint was already seen, or the last story opened no menu, no popup opens and
        /// callback runs at once; when the hint is open, callback runs as it closes.
        /// </summary>
        public void CheckMenuOpen(PopupController popupController, Action callback)
        {
            menuOpenCloseCallback = callback;
            bool opensMenu = scenarioTutorialType == EnumDict.ScenarioTutorialType.PlayerUpgrade || scenarioTutorialType == EnumDict.ScenarioTutorialType.ToysChallengeShop || scenarioTutorialType == EnumDict.ScenarioTutorialType.ReincarnationMemory;
            if (opensMenu && !UserData.Instance.tutorialProgress.HasOpenedMenu && !popupController.menuOpenPopup.gameObject.activeSelf)
            {
                popupController.OpenMenuOpenPopup(scenarioTutorialType, OnCloseMenuOpen);
            }
            else if (!popupController.menuOpenPopup.gameObject.activeSelf)
            {
                callback?.Invoke();
            }
        }

        /// <summary>
        /// The hint is marked seen before the callback runs.
        /// </summary>
        void OnCloseMenuOpen()
        {
            UserData.Instance.tutorialProgress.SetOpenedMenu(true);
            menuOpenCloseCallback?.Invoke();
        }
    }
}
