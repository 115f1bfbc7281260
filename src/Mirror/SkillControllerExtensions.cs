namespace Mirror
{
	/// <summary>
	/// The skill rows' name for the skills' data: the skill master data.
	/// </summary>
	public static class SkillControllerExtensions
	{
		extension(SkillController skillController)
		{
			public SkillData[] skillDatas => MasterDataManager.GetAllSkillData();
		}
	}
}
