using UnityEngine;

namespace Mirror
{
	/// <summary>
	/// The skill rows' name for the skill icons: a skill's icon is its sprite in the skill master
	/// data, named by the skill's id (SkillData.skillIconNane).
	/// </summary>
	public static class ResourcesComponent
	{
		public static Sprite GetSkillIcon(string iconName)
		{
			return MasterDataManager.GetSkillDataByid(int.Parse(iconName)).sprite;
		}
	}
}
