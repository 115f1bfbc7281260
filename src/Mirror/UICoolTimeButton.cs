using UnityEngine.UI;

namespace Mirror
{
    /// <summary>
    /// The tappable part of a skill slot, with the skill's icon.
    /// </summary>
    public class UICoolTimeButton : Button
    {
        public Image skillButtonIconImage;
    }
}
