// Stand-in for the modeller's plug-in layer: namespaces the parts import without taking a type from them.
namespace Autodesk.Catalyst.Freeway.FreewayResources { internal static class Namespace { } }
namespace Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Geometry { internal static class Namespace { } }
namespace Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Interfaces { internal static class Namespace { } }
namespace Autodesk.Catalyst.Freeway.Services { internal static class Namespace { } }
namespace Autodesk.Catalyst.Freeway.PlugIns.Common.Input.PartInput { internal static class Namespace { } }
