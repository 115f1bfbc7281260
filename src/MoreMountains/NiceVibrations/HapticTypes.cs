/*
 * Names the haptic feedback kinds, numbered 0 to 7 in declared order, with None last.
 */
using UnityEngine;

namespace MoreMountains.NiceVibrations
{
    public enum HapticTypes
    {
        Selection,
        Success,
        Warning,
        Failure,
        LightImpact,
        MediumImpact,
        HeavyImpact,
        None
    }
}
