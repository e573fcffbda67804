// The framework's name for a definition's body collection: the modeller's ComponentDefinition.Bodies is
// 126's Bodies (the one collection of bodies in the build).
global using ModelBodyCollection = Autodesk.Catalyst.Components.Body.Objects.Bodies;

// Namespaces the part imports without taking a type from them: framework namespaces no part or
// stand-in declares.
namespace Autodesk.Catalyst.Components.Core.Type
{
}

namespace Autodesk.Catalyst.Components.Core.UI
{
}
