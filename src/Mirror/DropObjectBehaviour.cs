/*
 * Base for dropped pickups. Drop asks the subclass for a two-point path through SetDropPath,
 * tweens the object along it and then calls back.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace Mirror
{
	public abstract class DropObjectBehaviour : MonoBehaviour
	{
		protected abstract void SetDropPath();

		protected void Drop(Action onComplete, bool animation = true)
		{
			// In a tutorial stage nothing moves: onComplete runs at once and the object is
			// destroyed right after it.
			if (GameManager.Instance.IsTutorialStage)
			{
				SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_DROP_COIN);
				if (onComplete != null)
				{
					onComplete();
				}
				Destroy(base.gameObject);
			}
			else
			{
				if (!animation)
				{
					if (onComplete != null)
					{
						onComplete();
					}
				}
				else
				{
					// Each leg takes 0.3 s, so onComplete fires 0.6 s after the call. With
					// animation off it fires at once and the object stays where it is.
					this.SetDropPath();
					Sequence sequence = DOTween.Sequence();
					sequence.Append(base.transform.DOMove(this.dropPath1, 0.3f, false).SetEase(Ease.OutCirc));
					sequence.Append(base.transform.DOMove(this.dropPath2, 0.3f, false).SetEase(Ease.OutCirc).OnComplete(delegate()
					{
						if (onComplete != null)
						{
							onComplete();
						}
					}));
				}
			}
		}

		protected Vector3 dropPath1;

		protected Vector3 dropPath2;
	}
}
