/*
 * Holds a gizmo colour that is set in the Inspector for this object.
 */
using UnityEngine;

public class DrawArea : MonoBehaviour
{
    public Color GizmosColor;

    private void OnDrawGizmos()
    {
    }
}
