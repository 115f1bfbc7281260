using UnityEngine;

public static class TransformExtensions
{
    public static void LookAt2D(this Transform transform, Transform target)
    {
    }

    public static void LookAt2D(this Transform transform, Vector3 worldPosition)
    {
    }

    /// <summary>
    /// A Vector2 argument binds to this overload exactly rather than converting to Vector3.
    /// </summary>
    public static void LookAt2D(this Transform transform, Vector2 worldPosition)
    {
    }
}
