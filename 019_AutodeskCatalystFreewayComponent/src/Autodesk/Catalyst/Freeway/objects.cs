using Autodesk.Catalyst.Freeway.Components.FIRequests;

using Autodesk.Catalyst.Freeway.Components.FITag;

using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.Components.FIFreeformCommonModel;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;

namespace Autodesk.Catalyst.Freeway
{
}

namespace Autodesk.Catalyst.Freeway.Missions.ModelCleaner
{
}
