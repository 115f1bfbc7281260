using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
	/// <summary>
	/// One tab of a menu: a toggle with a badge.
	/// </summary>
	public class ToggleTabController : Toggle
	{
		public GameObject badge;

		public bool TabOn
		{
			set { isOn = value; }
		}

		/// <summary>
		/// Switches this tab on.
		/// </summary>
		public void Toggle()
		{
			isOn = true;
		}

		public void SetBadgeVisibility(bool visible)
		{
			badge.SetActive(visible);
		}
	}
}
