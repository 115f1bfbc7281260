using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// The battle board's touch: touchEnabled is off while a menu is open. Auto tap,
    /// started and stopped with the teki, does nothing here.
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
