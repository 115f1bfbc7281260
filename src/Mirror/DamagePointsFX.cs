using DG.Tweening;
using UnityEngine;

namespace Mirror
{
	public class DamagePointsFX : MonoBehaviour
	{
		[SerializeField]
		private bool isCritical;
		[SerializeField]
		protected TMPro.TMP_Text txtPoints;
		protected float duration = 1;

		private Sequence mySequence;

		private void Start()
		{
		}

		public virtual void Init(string pointsStr)
		{
			// Word wrapping is off so long numbers stay on one line.
			txtPoints.enableWordWrapping = false;
			txtPoints.text = pointsStr;
			Debug.Log(GetType().Name + " " + pointsStr);
			StartAnimation();
		}

		protected void StartAnimation()
		{
			// A one-second sequence. Auto-kill is off, so it survives after it completes until the
			// next Init of this pooled number kills it.
			mySequence?.Kill();
			mySequence = DOTween.Sequence().SetAutoKill(false);
			mySequence.AppendInterval(1);
			mySequence.Pause();
			mySequence.PlayForward();
		}
	}
}
