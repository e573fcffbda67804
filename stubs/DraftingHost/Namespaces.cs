// Stand-in: namespaces of the drafting host that the parts import but take no type from.
namespace Autodesk.AutoCAD.Windows.Media { internal static class Namespace { } }
namespace Autodesk.Windows { internal static class Namespace { } }
