using UnityEngine;

namespace Mirror
{
	/// <summary>
	/// The player row's level-up effect.
	/// </summary>
	public class LevelUpEffect : MonoBehaviour
	{
		public void UpgradeVisual()
		{
		}
	}
}
