using System.Collections.Generic;

namespace Mirror
{
    /// <summary>
    /// Which tutorials the user has been shown, and whether the last story's menu hint was seen.
    /// </summary>
    public class TutorialProgress
    {
        public List<EnumDict.TutorialType> shownTutorials = new List<EnumDict.TutorialType>();

        public bool HasOpenedMenu { get; set; }

        /// <summary>
        /// True when the tutorial of this type is still pending; it is then counted as shown.
        /// </summary>
        public bool CheckProgressTutorial(EnumDict.TutorialType type)
        {
            if (shownTutorials.Contains(type))
            {
                return false;
            }
            shownTutorials.Add(type);
            return true;
        }

        public void SetOpenedMenu(bool opened)
        {
            HasOpenedMenu = opened;
        }
    }
}
