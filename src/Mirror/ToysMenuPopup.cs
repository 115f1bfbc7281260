namespace Mirror
{
	/// <summary>
	/// The toys menu: the owned toys and the equipped slots.
	/// </summary>
	public class ToysMenuPopup : BaseMenuPopup
	{
	}
}
