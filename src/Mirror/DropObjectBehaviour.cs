using System;
using DG.Tweening;
using UnityEngine;

namespace Mirror
{
	/// <summary>
	/// Base class for dropped items. A subclass fills dropPath1 and dropPath2 in SetDropPath before
	/// the move is tweened.
	/// </summary>
	public abstract class DropObjectBehaviour : MonoBehaviour
	{
		protected abstract void SetDropPath();

		protected void Drop(Action onComplete, bool animation = true)
		{
			bool isTutorialStage = GameManager.Instance.IsTutorialStage;
			if (isTutorialStage)
			{
				SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_DROP_COIN);
				bool flag = onComplete != null;
				if (flag)
				{
					onComplete();
				}
				Destroy(base.gameObject);
			}
			else
			{
				// Without animation the callback runs synchronously and the object is not
				// destroyed here.
				bool flag2 = !animation;
				if (flag2)
				{
					bool flag3 = onComplete != null;
					if (flag3)
					{
						onComplete();
					}
				}
				else
				{
					this.SetDropPath();
					Sequence sequence = DOTween.Sequence();
					// There are two 0.3 s legs, 0.6 s in all, and the callback fires when the
					// second ends.
					sequence.Append(base.transform.DOMove(this.dropPath1, 0.3f, false).SetEase(Ease.OutCirc));
					sequence.Append(base.transform.DOMove(this.dropPath2, 0.3f, false).SetEase(Ease.OutCirc).OnComplete(delegate()
					{
						bool flag4 = onComplete != null;
						if (flag4)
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
