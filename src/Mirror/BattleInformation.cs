using UnityEngine;
using UnityEngine.Events;

namespace Mirror
{
    /// <summary>
    /// A battle banner (boss alert, victory, defeat). AppearEvent fires once it has appeared and
    /// DisappearEvent once it has gone.
    /// </summary>
    public class BattleInformation : MonoBehaviour
    {
        public UnityEvent AppearEvent = new UnityEvent();
        public UnityEvent DisappearEvent = new UnityEvent();

        public void Appear()
        {
        }
    }
}
