/*
 * Stores the Android permissions and iOS Info.plist entries that the media features declare, as
 * serialized lists read back through the two interface getters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EasyMobile
{
    /// <summary>
    /// Media API settings.
    /// </summary>
    [Serializable]
    public class MediaApiSettings : IAndroidPermissionRequired, IIOSInfoItemRequired
    {
        [SerializeField]
        private List<AndroidPermission> mAndroidPermissions;

        [SerializeField]
        private List<iOSInfoPlistItem> mIOSInfoPlistKeys;

        /// <summary>
        /// Returns the stored list itself rather than a copy, so a caller's changes alter these
        /// settings.
        /// </summary>
        public List<AndroidPermission> GetAndroidPermissions()
        {
            return mAndroidPermissions;
        }

        public List<iOSInfoPlistItem> GetIOSInfoPlistKeys()
        {
            return mIOSInfoPlistKeys;
        }
    }
}
