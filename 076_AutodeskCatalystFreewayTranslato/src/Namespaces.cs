// Namespaces the part imports without taking a type from them: framework utility namespaces no part
// or stand-in declares, the modeller's instances namespace, and the request namespaces of parts not
// in the build (031 FIDynamicRequests, 032/033 FIRequests).
namespace Autodesk.Catalyst.Components.Core.Utility.Localization
{
}

namespace Autodesk.Catalyst.Components.Core.Utility.OS
{
}

namespace Autodesk.Catalyst.Components.Core.Utility.Logging
{
}

namespace Autodesk.Catalyst.Components.Interfaces.Security
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.Instances
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIDynamicRequests
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
}
