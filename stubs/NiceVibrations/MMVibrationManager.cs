// Stand-in for Nice Vibrations (MoreMountains.NiceVibrations.MMVibrationManager): a plain stand-in;
// a haptic vibrates nothing and is one log line, e.g. "[Haptic] MediumImpact". The HapticTypes
// enums live in src (which the stubs cannot see), so the type arrives as any enum value.
using System;
using UnityEngine;

namespace MoreMountains.NiceVibrations
{
    public static class MMVibrationManager
    {
        public static void Haptic(Enum type)
        {
            Debug.Log("[Haptic] " + type);
        }
    }
}
