// Namespaces the part imports without taking a type from them. Declared here, not in the shared stand-ins,
// where they could hide names other parts take from elsewhere.
namespace Autodesk.Catalyst.Components.Core.Performance
{
}
