using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace Mirror
{
    /// <summary>
    /// A battle banner (boss alert, victory, defeat). AppearEvent fires once it has appeared and
    /// DisappearEvent once it has gone; the listeners of a showing run once.
    /// </summary>
    public class BattleInformation : MonoBehaviour
    {
        public UnityEvent AppearEvent = new UnityEvent();
        public UnityEvent DisappearEvent = new UnityEvent();
        public float appearDuration = 0.3f;
        public float stayDuration = 1.5f;

        private Sequence sequence;

        /// <summary>
        /// The banner grows in, stays, then goes (scaled time, so it waits in the pause). Showing
        /// it again starts it over.
        /// </summary>
        public void Appear()
        {
            sequence?.Kill();
            gameObject.SetActive(true);
            transform.localScale = Vector3.zero;
            sequence = DOTween.Sequence();
            sequence.Append(transform.DOScale(1f, appearDuration));
            sequence.AppendCallback(() =>
            {
                Debug.Log("BattleInformation → " + name);
                AppearEvent.Invoke();
                AppearEvent.RemoveAllListeners();
            });
            sequence.AppendInterval(stayDuration);
            sequence.AppendCallback(() =>
            {
                gameObject.SetActive(false);
                DisappearEvent.Invoke();
                DisappearEvent.RemoveAllListeners();
            });
        }
    }
}
