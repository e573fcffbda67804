// Namespaces the part imports without taking a type from them: framework namespaces no part or
// stand-in declares, and the request namespace of parts not in the build (032/033/038 FIRequests).
namespace Autodesk.Catalyst.Components.Interfaces.Types.Geometry
{
}

namespace Autodesk.Catalyst.Components.Interfaces.Properties
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
}
