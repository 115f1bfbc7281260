using System.Collections.Generic;

namespace Mirror
{
    /// <summary>
    /// Look-ups of the droppable skills: SkillDic maps a candidate key to a skill number, and
    /// SkillRoleNameList a slot index to the role shown above the skill name.
    /// </summary>
    public static class UserSkillController
    {
        public static Dictionary<string, int> SkillDic = new Dictionary<string, int>();
        public static Dictionary<string, string> SkillRoleNameList = new Dictionary<string, string>();
    }
}
