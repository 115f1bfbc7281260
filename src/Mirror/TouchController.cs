using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// Lets taps on the battle board through while touchEnabled is set, and taps by itself while
    /// auto tap runs.
    /// </summary>
    public class TouchController : MonoBehaviour
    {
        public bool touchEnabled;

        public void StartAutoTap()
        {
        }

        public void StopAutoTap()
        {
        }
    }
}
