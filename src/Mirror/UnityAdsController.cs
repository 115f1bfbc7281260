using System;
using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// Shows rewarded videos and interstitials and reports to the callbacks set with
    /// SetCallback: the first when the ad was watched to the end, the second when it closes. The
    /// ad service is a stand-in kept here: a shown ad is watched to the end at once, unless
    /// adFails is set; a failed ad calls neither callback and clears them.
    /// </summary>
    public class UnityAdsController : MonoBehaviour
    {
        // Ad service stand-in.
        public bool adFails;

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

        // Ad service stand-in.
        private void ShowAd()
        {
            if (adFails)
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
