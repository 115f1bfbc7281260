using UnityEngine;
using MoreMountains.NiceVibrations;

namespace Mirror {
public static class HapticController
{
    public static void Haptic(HapticTypes type)
    {
#if UNITY_EDITOR
        return;
#endif

        if(PlayerPrefs.GetInt(Constants.KEY_HAPTIC) == 1)
        {
            MMVibrationManager.Haptic(type);
        }    
    }
}
}
