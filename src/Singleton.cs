using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    /// <summary>
    /// Each closed type Singleton&lt;T&gt; gets its own static field, so different T never share an
    /// instance.
    /// </summary>
    private static T _instance;

    public static T Instance
    { 
        get
        {
            return null;
        }
   }
}
