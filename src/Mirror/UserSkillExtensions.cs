using System;

namespace Mirror
{
	/// <summary>
	/// The skill rows' names for an owned skill: its index in the skill master data
	/// (SkillController.skillDatas) and its level. The game has no temporary level, so that is
	/// the level too.
	/// </summary>
	public static class UserSkillExtensions
	{
		extension(UserSkill userSkill)
		{
			public int skillIdx => Array.FindIndex(MasterDataManager.GetAllSkillData(), o => o.id == userSkill.id);
			public int skillLv => userSkill.level;
			public int temporalSkillLv => userSkill.level;
		}
	}
}
