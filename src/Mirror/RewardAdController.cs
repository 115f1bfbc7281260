using System;
using System.Collections;
using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// Plays a rewarded video. A watched video calls the OnRewarded callback and then
    /// OnClosed(true); a failed one calls OnFail. The ad network is AdService.
    /// </summary>
    public class RewardAdController : MonoBehaviour
    {
        private Action onRewarded;
        private Action<bool> onClosed;
        private Action onFail;

        public bool hasRewardAd { get; set; }

        /// <summary>
        /// The callbacks are registered right after this call, so the video starts on the next
        /// frame.
        /// </summary>
        public void StartMovie()
        {
            StartCoroutine(ShowMovie());
        }

        private IEnumerator ShowMovie()
        {
            yield return null;
            if (!AdService.Show())
            {
                onFail();
                yield break;
            }
            onRewarded();
            onClosed(true);
        }

        public void OnRewarded(Action callback)
        {
            onRewarded = callback;
        }

        public void OnClosed(Action<bool> callback)
        {
            onClosed = callback;
        }

        public void OnFail(Action callback)
        {
            onFail = callback;
        }

        /// <summary>
        /// Waits, checking once a second, until a video can be shown again.
        /// </summary>
        public IEnumerator RetrieveWhileDisconnected()
        {
            while (!AdService.Load())
            {
                yield return new WaitForSecondsRealtime(1f);
            }
            hasRewardAd = true;
        }
    }
}
