using System;
using System.IO;
using System.Linq;
using Host;
using Mirror;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Loads a scene the way the start does, with the saved data in a fresh temporary folder.
    /// </summary>
    public static class Scene
    {
        static bool registered;

        public static void Load(string sceneName = null, bool freshData = true)
        {
            if (freshData)
            {
                string folder = Path.Combine(Path.GetTempPath(), "mirror-tests", Guid.NewGuid().ToString("N"));
                Environment.SetEnvironmentVariable("MIRROR_DATA", folder);
            }
            if (!registered)
            {
                SceneRegistry.Register();
                MasterDataManager.Init();
                registered = true;
            }
            // The saved game has played the stories its stage has reached, so the play scene
            // comes first (StoryTests and StageTests play them).
            while (freshData && sceneName == null && CurrentUser.lastPlayPrologue < MasterDataManager.GetScenarioLength()
                && CurrentUser.Progress >= (MasterDataManager.GetProgressDataByStoryId(CurrentUser.lastPlayPrologue)?.stageToNext ?? 0))
            {
                CurrentUser.lastPlayPrologue++;
            }
            SceneManager.LoadScene(sceneName ?? SceneRegistry.PlayScene);
            Engine.Frame();
        }

        public static T Get<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsOfType(typeof(T), true).Cast<T>().First();
    }
}
