using UnityEngine;

namespace Mirror
{
	/// <summary>
	/// The badge drawn over an icon.
	/// </summary>
	public class BadgeAnimation : MonoBehaviour
	{
		public void PlayLoop()
		{
		}
	}
}
