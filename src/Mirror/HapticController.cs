using UnityEngine;
using MoreMountains.NiceVibrations;

namespace Mirror {
public static class HapticController
{
    public static void Haptic(MoreMountains.NiceVibrations.HapticTypes type)
    {
#if UNITY_EDITOR
        return;
#endif

        if(UserData.Instance.userOption.haptic)
        {
            MMVibrationManager.Haptic(type);
        }    
    }
}
}
