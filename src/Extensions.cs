/*
 * Steps an enum value to the next one in Enum.GetValues order, wrapping from the last value to the
 * first.
 */
using UnityEngine;

public static class Extensions {
    public static T Next<T>(this T src) where T : struct {
        T[] values = (T[])System.Enum.GetValues(src.GetType());
        int next = System.Array.IndexOf<T>(values, src) + 1;
        return (values.Length == next) ? values[0] : values[next];
    }
}
