using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// Drops items where a teki falls: coinItemController the coins, GetSkillItemController the
    /// skill items with their icons.
    /// </summary>
    public class ItemController : MonoBehaviour
    {
        public ItemController coinItemController;
        public ItemController GetSkillItemController;
        public int currentSkillId;
        public Sprite[] skillIconSprite;
        public int CorrespondingRewardById;

        public void Drop(Vector3 position)
        {
        }
    }
}
