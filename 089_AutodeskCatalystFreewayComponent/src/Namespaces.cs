// Namespaces the files import without taking a type from them (no part or stand-in defines them).
namespace Autodesk.Catalyst.Components.Body.SubEntities { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Body.Utility { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Common { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Display.SE { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Framework.AD { internal static class Namespace { } }
namespace Autodesk.Catalyst.Freeway.Components.FIDWF { internal static class Namespace { } }
