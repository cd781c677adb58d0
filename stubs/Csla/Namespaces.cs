// Stand-in for the CSLA framework (see Core.cs). Library files name these namespaces in using
// lines without using any of their types; one internal type each makes the namespace exist.
namespace Csla.Security { internal static class NamespaceMarker { } }
namespace Csla.Serialization { internal static class NamespaceMarker { } }
namespace Csla.Serialization.Mobile { internal static class NamespaceMarker { } }
namespace Csla.DataPortalClient { internal static class NamespaceMarker { } }
namespace Csla.Properties { internal static class NamespaceMarker { } }
namespace Csla.Reflection { internal static class NamespaceMarker { } }
namespace Csla.Rules { internal static class NamespaceMarker { } }
namespace Csla.Rules.CommonRules { internal static class NamespaceMarker { } }
