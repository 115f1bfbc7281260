/*
 * Base for item icon views. Subclasses call the protected setters to put a sprite on an enabled
 * button, set the name and level text, and show rarity stars with one matching background. HideAll
 * does nothing here and can be overridden.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Mirror
{
    public class IconObjectController : MonoBehaviour
    {
        public Button iconButton;
        public Image icon;
        public TextMeshProUGUI level;
        public Text nameText;
        public GameObject rarityStarsParent;
        public GameObject[] rarityStars;
        public GameObject rarityBgsParetnt;
        public GameObject[] rarityBgs;

        protected void SetRarity(int rarity)
        {
            foreach (var star in rarityStars)
            {
                star.SetActive(false);
            }
            foreach (var bg in rarityBgs)
            {
                bg.SetActive(false);
            }

            // Stars 0 to rarity-1 show, and the background at rarity-1 is used. Rarity 0 leaves
            // index at 0, so it shows the first background with no stars, while rarity 1 shows
            // that same background with one star.
            int index = 0;
            for (int i = 0; i < rarity; i++)
            {
                index = i;
                rarityStars[i].SetActive(true);
            }

            rarityBgs[index].SetActive(true);
        }

        protected void SetIconAndButton(Sprite sprite)
        {
            icon.sprite = sprite;
            iconButton.interactable = true;
        }

        /// <summary>
        /// Shows the sprite, the name and the level, or no level when none is given. The icon has
        /// no mark for the lock.
        /// </summary>
        protected void SetObject(Sprite sprite, string name, bool? locked, int? lv)
        {
            SetIconAndButton(sprite);
            nameText.text = name;
            level.text = lv.HasValue ? lv.ToString() : string.Empty;
        }

        protected void SetLevelText(int lv, int maxLv)
        {
            level.text = $"{lv}/{maxLv}";
        }

        public virtual void HideAll() { }
    }
}
