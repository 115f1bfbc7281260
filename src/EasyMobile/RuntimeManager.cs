using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace EasyMobile
{
    public static class RuntimeManager
    {
        const string APP_INSTALLATION_TIMESTAMP_PPKEY = "EM_APP_INSTALLATION_TIMESTAMP";

        static bool mIsInitialized = false;

        public static void Init()
        {
        }

        /// <summary>
        /// Stays false even after Init runs.
        /// </summary>
        public static bool IsInitialized()
        {
            return false;
        }

        /// <summary>
        /// Always returns default(DateTime), i.e. DateTime.MinValue, so callers see no recorded
        /// install time.
        /// </summary>
        public static DateTime GetAppInstallationTimestamp()
        {
            return default(DateTime);
        }

        public static void EnableUnityDebugLog(bool isEnabled)
        {
        }

        static void Configure(GameObject go)
        {
        }
    }
}
