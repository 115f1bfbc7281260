/*
 * Sets up runtime state once per process. The first Init call runs RuntimeHelper.Init. If
 * PlayerPrefs has no timestamp yet, it also stores the current local time there as a
 * binary-encoded string. Later Init calls return early. GetAppInstallationTimestamp reads that
 * string back and decodes it.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using EasyMobile.Internal;

namespace EasyMobile
{
    public static class RuntimeManager
    {
        const string APP_INSTALLATION_TIMESTAMP_PPKEY = "EM_APP_INSTALLATION_TIMESTAMP";

        /// <summary>
        /// The flag is set only after RuntimeHelper.Init returns, so if that call throws, the flag
        /// stays false and the next Init retries.
        /// </summary>
        static bool mIsInitialized = false;

        public static void Init()
        {
            if (mIsInitialized)
            {
                return;
            }

            RuntimeHelper.Init();

            // The time of the first init stands for the installation time.
            if (!PlayerPrefs.HasKey(APP_INSTALLATION_TIMESTAMP_PPKEY))
            {
                // ToBinary keeps the DateTime kind, so FromBinary restores it as local time.
                PlayerPrefs.SetString(APP_INSTALLATION_TIMESTAMP_PPKEY, DateTime.Now.ToBinary().ToString());
            }

            mIsInitialized = true;
        }

        public static bool IsInitialized()
        {
            return mIsInitialized;
        }

        /// <summary>
        /// The time of the first Init, kept in PlayerPrefs; default(DateTime), i.e. DateTime.MinValue,
        /// before any Init.
        /// </summary>
        public static DateTime GetAppInstallationTimestamp()
        {
            if (PlayerPrefs.HasKey(APP_INSTALLATION_TIMESTAMP_PPKEY))
            {
                return DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(APP_INSTALLATION_TIMESTAMP_PPKEY)));
            }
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
