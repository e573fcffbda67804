using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIRequests;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
}
