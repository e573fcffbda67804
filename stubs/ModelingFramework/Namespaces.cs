// Stand-in for the modelling framework: namespaces the parts import without taking a type from them.
namespace Autodesk.Catalyst.Components.OverlayControls { internal static class Namespace { } }
