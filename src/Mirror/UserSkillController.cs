using System.Collections.Generic;
using System.Linq;

namespace Mirror
{
    /// <summary>
    /// Look-ups of the droppable skills: SkillDic maps a candidate key to a skill number, and
    /// SkillRoleNameList a slot index to the role shown above the skill name. The candidates are
    /// the skills of the skill table (ids 1 to 12), each its own number, which also indexes the
    /// skill icons; the roles are the slots' numbers.
    /// </summary>
    public static class UserSkillController
    {
        public static Dictionary<string, int> SkillDic = Enumerable.Range(1, 12).ToDictionary(id => id.ToString(), id => id);
        public static Dictionary<string, string> SkillRoleNameList = Enumerable.Range(0, Consts.SKILL_EQUIP_COUNT).ToDictionary(index => index.ToString(), index => "SKILL " + (index + 1));
    }
}
