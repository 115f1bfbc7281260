// Stand-in for UnityEngine.Component and Behaviour: the link to the owning GameObject and the
// component look-ups that go through it.

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObjectValue;

        public GameObject gameObject => gameObjectValue;
        public Transform transform => gameObjectValue?.transform;
        public override string name { get => gameObjectValue?.name; set { if (gameObjectValue != null) gameObjectValue.name = value; } }

        internal virtual void ResetForCopy(GameObject owner)
        {
            gameObjectValue = owner;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;

        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                // While Engine.Building, only the flag changes here, unlike Unity, which calls
                // OnEnable or OnDisable at once on an active object; Wake reads the flag later.
                if (this is MonoBehaviour mb && gameObject != null && gameObject.activeInHierarchy && !Engine.Building)
                {
                    if (value) Engine.Enable(mb); else Engine.Disable(mb, false);
                }
            }
        }

        public bool isActiveAndEnabled => enabled && gameObject != null && gameObject.activeInHierarchy;
    }
}
