using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
    /// <summary>
    /// One skill slot button of the battle HUD: the skill it holds and the images of its cool time.
    /// </summary>
    public class UISkillButton : MonoBehaviour
    {
        public int skillId;
        public UICoolTimeButton uiCoolTimeButton;
        public Image image;
        public Image glowImage;
        public Image coolTimeOverlayImage;
        public Image loadingOverlayImage;
        public Image iconMask;
        public Image glowWhiteImage;
        public Image flashImage;
        public Text remainText;
        public float preFillAmount;
    }
}
