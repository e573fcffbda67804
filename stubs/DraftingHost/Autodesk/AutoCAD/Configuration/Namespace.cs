// Stand-in: the drafting host's configuration namespace, imported by 097, which takes no type from it.
namespace Autodesk.AutoCAD.Configuration { internal static class Namespace { } }
