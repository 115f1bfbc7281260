using System;
using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// Shows rewarded videos and interstitials and reports to the callbacks set with
    /// SetCallback: the first when the ad was watched to the end, the second when it closes. The
    /// ad network is AdService; a failed ad calls neither callback and clears them.
    /// </summary>
    public class UnityAdsController : MonoBehaviour
    {
        private Action onFinished;
        private Action<bool> onClosed;

        public void SetCallback(Action onFinished, Action<bool> onClosed)
        {
            this.onFinished = onFinished;
            this.onClosed = onClosed;
        }

        public void SetCallback(Action onFinished, Action onClosed)
        {
            SetCallback(onFinished, finished => onClosed());
        }

        public void ClearCallback()
        {
            onFinished = null;
            onClosed = null;
        }

        public void ShowRewardedVideo()
        {
            ShowAd();
        }

        public void ShowInterstitalAd()
        {
            ShowAd();
        }

        private void ShowAd()
        {
            if (!AdService.Show())
            {
                Debug.LogWarning("Ad failed to show");
                ClearCallback();
                return;
            }
            // Both are read first, since the first callback may clear them.
            Action<bool> closed = onClosed;
            onFinished();
            closed(true);
        }
    }
}
