// Stand-in for the parts of EasyMobile that src/EasyMobile does not carry: a plain stand-in. The
// camera and gallery are the mock clients Media picks on this platform, a device with neither; no
// line of src calls a method on them, so they declare none. The rest are the types the shop and the
// Media settings name.
using System;

namespace EasyMobile
{
    public interface IDeviceCamera
    {
    }

    public interface IDeviceGallery
    {
    }

    public class MockDeviceCameraClient : IDeviceCamera
    {
    }

    public class MockDeviceGalleryClient : IDeviceGallery
    {
    }

    [Serializable]
    public abstract class CrossPlatformId
    {
        public abstract string IosId { get; }
        public abstract string AndroidId { get; }
    }

    public interface IAndroidPermissionRequired
    {
    }

    public interface IIOSInfoItemRequired
    {
    }

    [Serializable]
    public class AndroidPermission
    {
    }

    [Serializable]
    public class iOSInfoPlistItem
    {
    }

    // A product the shop lists: its id and the store's item behind it (null while the store has none).
    [Serializable]
    public class IAPProduct
    {
        public string id;
        public object iapItem;
    }
}
