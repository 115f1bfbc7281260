using UnityEngine;

namespace EasyMobile
{
    /// <summary>
    /// Media API.
    /// </summary>
    public static class Media
    {
        private static IDeviceCamera sCameraClient;
        private static IDeviceGallery sGalleryClient;

        public static IDeviceCamera Camera
        {
            get
            {
                return GetCamera();
            }
        }

        public static IDeviceGallery Gallery
        {
            get
            {
                return GetGallery();
            }
        }

        private static IDeviceCamera GetCamera()
        {
#if UNITY_EDITOR
            Debug.LogWarning("Sorry, Camera is not currently available in Editor. Please test it on an actual device.");
            return null;

#elif EM_UIAP_CLIENT_MOCK
            if (sCameraClient == null)
                sCameraClient = new MockDeviceCameraClient();
            return sCameraClient;

#elif UNITY_ANDROID
            if (sCameraClient == null)
                sCameraClient = new AndroidDeviceCameraClient();
            return sCameraClient;

#elif UNITY_IOS
            if (sCameraClient == null)
                sCameraClient = new IOSDeviceCameraClient();
            return sCameraClient;

#else
            Debug.LogWarning("Camera API is not available on the current platform. Using mock API instead.");
            if (sCameraClient == null)
                sCameraClient = new MockDeviceCameraClient();
            return sCameraClient;
#endif
        }

        private static IDeviceGallery GetGallery()
        {
#if UNITY_EDITOR
            Debug.LogWarning("Sorry, Gallery is not currently available in Editor. Please test it on an actual device.");
            return null;

#elif EM_UIAP_CLIENT_MOCK
            if (sGalleryClient == null)
                sGalleryClient = new MockDeviceGalleryClient();
            return sGalleryClient;

#elif UNITY_ANDROID
            if (sGalleryClient == null)
                sGalleryClient = new AndroidDeviceGalleryClient();
            return sGalleryClient;

#elif UNITY_IOS
            if (sGalleryClient == null)
                sGalleryClient = new IOSDeviceGalleryClient();
            return sGalleryClient;

#else
            Debug.LogWarning("Gallery API is not available on the current platform. Using mock API instead.");
            if (sGalleryClient == null)
                sGalleryClient = new MockDeviceGalleryClient();
            return sGalleryClient;
#endif
        }
    }
}
