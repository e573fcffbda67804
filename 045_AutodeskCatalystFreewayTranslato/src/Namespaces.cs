// Namespaces the part imports without taking a type from them: framework and request namespaces no
// part or stand-in declares.
// The framework's name for a definition's body collection: the modeller's ComponentDefinition.Bodies is
// 126's Bodies (the one collection of bodies in the build); the two translators name it two ways.
global using ModelBodyCollection = Autodesk.Catalyst.Components.Body.Objects.Bodies;
global using BodyCollection = Autodesk.Catalyst.Components.Body.Objects.Bodies;

namespace Autodesk.Catalyst.Freeway.Components.FITranslatorRequests
{
}

namespace Autodesk.Catalyst.Components.Framework.Workflow
{
}
