// Stand-in for the namespaces the sources import and use nothing from (the maker's SDK, helper
// libraries, parts of Unity): each is only declared, with an internal marker class, so the
// `using` compiles.
namespace DragonU3DSDK { internal static class NamespaceMarker { } }
namespace DragonU3DSDK.Storage { internal static class NamespaceMarker { } }
namespace DragonU3DSDK.Network.API { internal static class NamespaceMarker { } }
namespace DragonU3DSDK.Network.API.ILProtocol { internal static class NamespaceMarker { } }
namespace DragonU3DSDK.Asset { internal static class NamespaceMarker { } }
namespace Garvovia { internal static class NamespaceMarker { } }
namespace WelriRio { internal static class NamespaceMarker { } }
namespace AutoResources { internal static class NamespaceMarker { } }
namespace Sinbad { internal static class NamespaceMarker { } }
namespace Security { internal static class NamespaceMarker { } }
namespace Stores { internal static class NamespaceMarker { } }
namespace Mirror.Scenario { internal static class NamespaceMarker { } }
namespace Google.MiniJSON { internal static class NamespaceMarker { } }
namespace Coffee.UIExtensions { internal static class NamespaceMarker { } }
namespace UnityEngine.UI.Extensions { internal static class NamespaceMarker { } }
namespace UnityEngine.EventSystems { internal static class NamespaceMarker { } }
namespace UnityEngine.Audio { internal static class NamespaceMarker { } }
namespace UnityEngine.Networking { internal static class NamespaceMarker { } }
namespace UnityEngine.Rendering { internal static class NamespaceMarker { } }
namespace UnityEngine.Serialization { internal static class NamespaceMarker { } }
namespace UnityEngine.Purchasing { internal static class NamespaceMarker { } }
