using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// The battle background: the screen shown, the item set on it, and its grid of cells.
    /// </summary>
    public class BackgroundController : MonoBehaviour
    {
        public string currentScreenName;
        public string currentItemName;

        /// <summary>
        /// The grid cell that holds a world position.
        /// </summary>
        public Vector2 GetGridPosition(Vector3 position)
        {
            return Vector2.zero;
        }
    }
}
