using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// The battle character's sprites, its skill flowers and the skill slots it opens, closes and
    /// switches.
    /// </summary>
    public class CharacterController : MonoBehaviour
    {
        public SpriteRenderer characterSprite;
        public SpriteRenderer[] kPatternCharacterSprite;
        public SpriteRenderer behindSprite;
        public SpriteRenderer attackSprite;
        public SpriteRenderer skillNormalFlowerSprite;
        public SpriteRenderer skillCriticalFlowerSprite;
        public bool[] openSkillIndex;
        public bool[] closeSkillIndex;
        public bool[] switchSkillIndex;

        /// <summary>
        /// Shows the character's status as a battle starts.
        /// </summary>
        public void NewStatusCall(bool isFirstTimePlay)
        {
        }

        /// <summary>
        /// Puts the character back to its state before the battle.
        /// </summary>
        public void ResetBattle()
        {
        }
    }
}
