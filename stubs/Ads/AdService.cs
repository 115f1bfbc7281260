// Stand-in for the ad network behind the game's ad wrappers (RewardAdController,
// InterstitialAdController, UnityAdsController), a plain stand-in: an ad loads at once and a shown
// ad completes at once as watched. A test can make ads fail by setting Fails.
using UnityEngine;

public static class AdService
{
    public static bool Fails;

    /// <summary>Shows an ad; true when it was watched to the end.</summary>
    public static bool Show()
    {
        Debug.Log(Fails ? "[Ad] failed" : "[Ad] watched");
        return !Fails;
    }

    public static bool Load() => !Fails;
}
