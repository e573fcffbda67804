// Stand-in for the modeller's kernel faces: namespaces the parts import without taking a type from them.
namespace Autodesk.Catalyst.Freeway.Components.FIUtility { internal static class Namespace { } }
