/*
 * Shows an equipped toy's level as level/maxLevel and lights the first rarity stars. SetInfo hides
 * both, then shows them again.
 */
using UnityEngine;
using TMPro;

namespace Mirror
{
    public class EquipedToyInfoController : MonoBehaviour
    {
        public TextMeshProUGUI levelText;
        public GameObject starsParent;
        public GameObject[] stars;

        public void SetInfo(int level, int maxLevel, int rarity)
        {
            HideAll();
            levelText.gameObject.SetActive(true);
            levelText.text = $"{level}/{maxLevel}";

            starsParent.SetActive(true);
            for (int i = 0; i < stars.Length; i++)
            {
                // With rarity 3, stars 0 to 2 show. A rarity above the array length lights them
                // all.
                stars[i].SetActive(i < rarity);
            }
        }

        public void HideAll()
        {
            levelText.gameObject.SetActive(false);
            starsParent.SetActive(false);
        }
    }
}
