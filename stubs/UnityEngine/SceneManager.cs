// Stand-in for UnityEngine.SceneManagement. No scene files exist: the start registers a builder
// for each scene name, and loading a scene destroys the current scene's objects (but the
// DontDestroyOnLoad ones) and runs that builder. A load asked for during a frame happens at the
// end of that frame, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }


    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Scene active;

        /// <summary>Registers the builder of a scene (the start's scene registry calls this).</summary>
        public static void Register(string name, Action build) => builders[name] = build;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            if (Engine.InFrame) Engine.AtEndOfFrame(() => Load(sceneName));
            else Load(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            return new AsyncOperation();
        }

        static void Load(string sceneName)
        {
            if (!builders.TryGetValue(sceneName, out Action build))
                throw new ArgumentException("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            foreach (GameObject root in GameObject.Roots.Where(r => !r.dontDestroy).ToList()) root.DestroyNow();
            Resources.ForgetPrefabs();
            active = new Scene { name = sceneName };
            Debug.Log("Scene loaded: " + sceneName);
            Engine.BuildScene(build);
        }
    }
}
