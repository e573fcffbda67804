// Stand-in for the ribbon library: namespaces the parts import without taking a type from them.
namespace Autodesk.Ribbon.Commands { internal static class Namespace { } }
namespace Autodesk.Ribbon.Util { internal static class Namespace { } }
namespace Autodesk.Ribbon.FlowRibbon.Extensions { internal static class Namespace { } }
