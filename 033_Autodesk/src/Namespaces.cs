// Namespaces the part imports without taking a type from them. Declared here, not in the shared stand-ins,
// where they could hide names other parts take from elsewhere.
namespace Autodesk.Catalyst.Freeway.Components.Framework { internal static class Namespace { } }
namespace Autodesk.Catalyst.Freeway.Components.Core { internal static class Namespace { } }
namespace Autodesk.Catalyst.Freeway.Components.Requests { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Core.Interfaces { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Core.Rendering { internal static class Namespace { } }
