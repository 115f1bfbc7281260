using System;
using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// Shows interstitial ads. The callbacks are set with the chained OnWatchFinished,
    /// OnWatchFailed and OnLoadFailed. The ad service is a stand-in kept here: a load succeeds
    /// and a shown ad is watched to the end at once, unless adFails is set.
    /// </summary>
    public class InterstitialAdController : MonoBehaviour
    {
        // Ad service stand-in.
        public bool adFails;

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
            if (adFails)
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
            if (adFails)
            {
                adState = EnumDict.AdState.FailedToLoad;
                onLoadFailed();
                return;
            }
            adState = EnumDict.AdState.Loaded;
        }
    }
}
