// Namespaces the part imports without taking a type from them (the framework's, the modeller's and the
// modeller's UI core). Declared here, not in the shared stand-ins, where they could hide names other
// parts take from elsewhere.
namespace Autodesk.Catalyst.Components.Body.BodyModification
{
}

namespace Autodesk.Catalyst.Components.Body.Objects.Topology
{
}

namespace Autodesk.Catalyst.Components.Body.Scan
{
}

namespace Autodesk.Catalyst.Components.Body.Util
{
}

namespace Autodesk.Catalyst.Components.Body.Utility
{
}

namespace Autodesk.Catalyst.Components.Controls.Shared
{
}

namespace Autodesk.Catalyst.Components.Core.Data
{
}

namespace Autodesk.Catalyst.Components.Display.Context
{
}

namespace Autodesk.Catalyst.Components.Display.Data
{
}

namespace Autodesk.Catalyst.Components.Display.Utilities
{
}

namespace Autodesk.Catalyst.Components.FieldTags
{
}

namespace Autodesk.Catalyst.Components.Framework.Interfaces
{
}

namespace Autodesk.Catalyst.Components.Framework.Objects.Utility
{
}

namespace Autodesk.Catalyst.Components.Framework.Utility
{
}

namespace Autodesk.Catalyst.Components.FreewayInterfaces
{
}

namespace Autodesk.Catalyst.Components.Interfaces.Signals
{
}

namespace Autodesk.Catalyst.Components.Model.PlugInImplementation
{
}

namespace Autodesk.Catalyst.Freeway.AppInfo
{
}

namespace Autodesk.Catalyst.Freeway.BodyModificationCommands
{
}

namespace Autodesk.Catalyst.Freeway.CommandFramework.OverlayControls
{
}

namespace Autodesk.Catalyst.Freeway.Components.BodyModificationComponent
{
}

namespace Autodesk.Catalyst.Freeway.Components.BodyModificationRequests
{
}

namespace Autodesk.Catalyst.Freeway.Components.ComponentUtility.Change
{
}

namespace Autodesk.Catalyst.Freeway.Components.Display
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIFeatureRequests
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIMiscRequests
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIRequests.FIRequestUtil
{
}

namespace Autodesk.Catalyst.Freeway.Components.FISurfaceRequests
{
}

namespace Autodesk.Catalyst.Freeway.Components.FITypes
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Events
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.SurfaceData
{
}

namespace Autodesk.Catalyst.Freeway.Components.Interfaces
{
}

namespace Autodesk.Catalyst.Freeway.Components.Requests
{
}

namespace Autodesk.Catalyst.Freeway.Filleting
{
}

namespace Autodesk.Catalyst.Freeway.FreewayObjects
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.BodyModificationCommands
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.ExternalControls
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.ExternalDataAccess
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects.HistoryBase
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.PartEditor
{
}

namespace Autodesk.Catalyst.Freeway.UI.BodyModificationCommands
{
}

namespace Autodesk.Catalyst.Freeway.UI.Controls.CommonWpf
{
}

namespace Autodesk.Catalyst.Freeway.UI.Core.Common.Selection
{
}

namespace Autodesk.Catalyst.Freeway.UI.Core.Filleting
{
}

namespace Autodesk.Catalyst.Freeway.UI.Core.MKSelector
{
}

namespace Autodesk.Catalyst.Freeway.UI.Core.Models
{
}

namespace Autodesk.Catalyst.Freeway.UI.Core.ProgressUtility
{
}

namespace Autodesk.Catalyst.Freeway.UI.FeatureCommands
{
}

namespace Autodesk.Catalyst.Freeway.UI.Parametric
{
}

namespace Autodesk.Catalyst.Freeway.UI.Core.Common.Draw3D
{
}

namespace Autodesk.Catalyst.Freeway.UI.Controls.CommonWpf.Draw3D.Behaviors
{
}

namespace Autodesk.Catalyst.Freeway.UI.FeatureCommands.MoldedPart
{
}

namespace Autodesk.Catalyst.Freeway.UI.FeatureCommands.PlugIn
{
}

