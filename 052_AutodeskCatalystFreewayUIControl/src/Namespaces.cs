// Namespaces 052 imports without taking a type from them (no part defines them); declared in the part, as 037 does.
namespace Autodesk.Catalyst.Freeway.FreewayResources.Utility { internal static class Namespace { } }
namespace Autodesk.Catalyst.Freeway.Components.FreewayObjects { internal static class Namespace { } }
