namespace Mirror
{
	/// <summary>
	/// The menu that swaps an equipped skill for another one.
	/// </summary>
	public class SkillChangeMenuPopup : BaseMenuPopup
	{
	}
}
