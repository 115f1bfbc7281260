/*
 * Gives static access to one component of type T. Instance searches the scene and caches the
 * result.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T instance
    {
        get => _instance;
        set => _instance = value;
    }

    /// <summary>
    /// The recorded instance, else the scene's one.
    /// </summary>
    public static T Instance
    { 
        get
        {
            // A destroyed Unity object also compares equal to null, so a new search runs.
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
            }
            return _instance;
        }
   }
}
