// Namespaces the part imports without taking a type from them (the modeller's browser and objects
// namespaces and the framework's interfaces). Declared here, not in the shared stand-ins, where they
// could hide names other parts take from elsewhere.
namespace Autodesk.Catalyst.Freeway.Browser
{
}

namespace Autodesk.Catalyst.Freeway.Objects
{
}

namespace Autodesk.Catalyst.Components.Framework.Interfaces
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.PlugIns.Framework.Objects
{
}
