using DG.Tweening;
using UnityEngine;

namespace Mirror
{
	/// <summary>
	/// The player row's level-up effect.
	/// </summary>
	public class LevelUpEffect : MonoBehaviour
	{
		/// <summary>
		/// Plays the level-up sound and pops the effect up and back to its size.
		/// </summary>
		public void UpgradeVisual()
		{
			SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_PLAYER_LEVELUP);
			base.transform.localScale = Vector3.one * 1.2f;
			base.transform.DOScale(Vector3.one, 0.3f);
		}
	}
}
