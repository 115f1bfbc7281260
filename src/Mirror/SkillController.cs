using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// Runs the equipped skills of the battle.
    /// </summary>
    public class SkillController : MonoBehaviour
    {
        public MyStatus newMyStatus = new MyStatus();

        /// <summary>
        /// The owned skill of that id.
        /// </summary>
        public UserSkill GetUserSkill(int skillId)
        {
            return UserData.Instance.userSkills.userSkills.Find(o => o.id == skillId);
        }

        public void UseSkill(int skillId)
        {
        }

        public void StopSkill(int skillId)
        {
        }

        public void StartAutoSkill()
        {
        }

        public void StopAutoSkill()
        {
        }
    }
}
