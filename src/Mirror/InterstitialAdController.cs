using System;
using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// Shows interstitial ads. The callbacks are set with the chained OnWatchFinished,
    /// OnWatchFailed and OnLoadFailed. The ad network is AdService.
    /// </summary>
    public class InterstitialAdController : MonoBehaviour
    {
        private EnumDict.AdState adState = EnumDict.AdState.Loaded;

        private Action onWatchFinished;
        private Action onWatchFailed;
        private Action onLoadFailed;

        /// <summary>
        /// Set at each battle start; spent when an ad is shown.
        /// </summary>
        public bool hasManualOpportunity { get; set; }

        public bool IsAdLoaded => adState == EnumDict.AdState.Loaded;

        public InterstitialAdController OnWatchFinished(Action callback)
        {
            onWatchFinished = callback;
            return this;
        }

        public InterstitialAdController OnWatchFailed(Action callback)
        {
            onWatchFailed = callback;
            return this;
        }

        public InterstitialAdController OnLoadFailed(Action callback)
        {
            onLoadFailed = callback;
            return this;
        }

        /// <summary>
        /// A shown ad is used up; the next one is loaded after it.
        /// </summary>
        public void ShowAd()
        {
            adState = EnumDict.AdState.Showing;
            if (!AdService.Show())
            {
                onWatchFailed();
            }
            else
            {
                onWatchFinished();
            }
            LoadAd();
        }

        public void LoadAd()
        {
            adState = EnumDict.AdState.Requested;
            if (!AdService.Load())
            {
                adState = EnumDict.AdState.FailedToLoad;
                onLoadFailed();
                return;
            }
            adState = EnumDict.AdState.Loaded;
        }
    }
}
