using UnityEngine;

public static class TransformExtensions
{
    public static void LookAt2D(this Transform transform, Transform target)
    {
        transform.LookAt2D(target.position);
    }

    /// <summary>
    /// Turns the transform about its z axis so that its x axis points at the position.
    /// </summary>
    public static void LookAt2D(this Transform transform, Vector3 worldPosition)
    {
        Vector3 direction = worldPosition - transform.position;
        transform.rotation = Quaternion.AngleAxis((float)System.Math.Atan2(direction.y, direction.x) * Mathf.Rad2Deg, Vector3.forward);
    }

    /// <summary>
    /// A Vector2 argument binds to this overload exactly rather than converting to Vector3.
    /// </summary>
    public static void LookAt2D(this Transform transform, Vector2 worldPosition)
    {
        transform.LookAt2D((Vector3)worldPosition);
    }
}
