// A namespace the part imports without taking a type from it (the core support helpers).
// Declared here, not in the shared stand-ins, where it could hide names other parts take from elsewhere.
namespace Autodesk.Catalyst.Components.Core.Support
{
}
