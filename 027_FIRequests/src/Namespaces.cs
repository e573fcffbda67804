// Namespaces the part imports without taking a type from them (the modeller kernel's UC* interfaces, the
// body-modification requests' assembly name). Declared here, not in the shared stand-ins, where they could
// hide names other parts take from elsewhere.
namespace Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests
{
}

namespace Autodesk.Catalyst.Freeway.Components.UCBodyModification
{
}

namespace Autodesk.Catalyst.Freeway.Components.UCBodyUtil
{
}

namespace Autodesk.Catalyst.Freeway.Components.UCDownloadInterface
{
}

namespace Autodesk.Catalyst.Freeway.Components.UCPluginInterface
{
}

namespace Autodesk.Catalyst.Freeway.Components.UCRCCPluginSupport
{
}

namespace Autodesk.Catalyst.Freeway.Components.UCRequestInterface
{
}

namespace Autodesk.Catalyst.Freeway.Components.UCTaggingInterface
{
}

namespace Autodesk.Catalyst.Freeway.Components.UCTransactionInterface
{
}

namespace Autodesk.Catalyst.Freeway.Components.U_FEATURE
{
}
