/*
 * Drops a skill pickup. It shows the skill's icon, starts at a given transform, falls along a path
 * up to 5 units sideways and then passes its landing position to the caller.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace Mirror
{
	public partial class SkillDropBehaviour : DropObjectBehaviour
	{
		protected override void SetDropPath()
		{
			base.dropPath1 = new Vector3(UnityEngine.Random.Range(base.transform.position.x - 5f, base.transform.position.x + 5f), base.transform.position.y + 1f, 0f);
			base.dropPath2 = new Vector3(base.dropPath1.x, base.dropPath1.y - 3f, 0f);
		}

		public void Drop(int skillId, Transform startPosition, Action<Vector2> onComplete, bool animation = true)
		{
			// skillId is 1-based, so id 3 reads element 2 of the skill data.
			this.skillIcon.sprite = MasterDataManager.GetAllSkillData()[skillId - 1].sprite;
			base.transform.position = startPosition.position;
			this.onComplete = onComplete;
			base.Drop(delegate()
			{
				// The callback is read from the field when the drop ends, so a later Drop call
				// made before landing also redirects the earlier drop's result. With animation
				// off, the callback receives the start position at once.
				this.onComplete(base.transform.position);
			}, animation);
		}

		private void PlaySkillObjectEffect()
		{
			Sequence sequence = DOTween.Sequence();
			sequence.Append(this.skillIcon.transform.DORotate(new Vector3(0f, 360f, 0f), 2f, RotateMode.FastBeyond360).SetLoops(-1).SetEase(Ease.Linear));
			sequence.Append(this.skillIcon.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 2f).SetEase(Ease.Linear));
			Debug.Log(this.skillIcon.transform.localScale);
		}

		[SerializeField]
		private SpriteRenderer skillIcon;

		private Action<Vector2> onComplete;
	}
}
