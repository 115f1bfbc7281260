using UnityEngine;

public static class Extensions {
    /// <summary>
    /// The struct constraint admits any value type, not just enums.
    /// </summary>
    public static T Next<T>(this T src) where T : struct {
        return src;
    }
}
