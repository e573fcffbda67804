// Namespaces the part imports without taking a type from them (the framework's and the modeller's
// controls, display, inferencing, resources and utility namespaces). Declared here, not in the shared
// stand-ins, where they could hide names other parts take from elsewhere.
namespace Autodesk.Catalyst.Components.Controls.Common
{
}

namespace Autodesk.Catalyst.Components.Controls.CustomControls.Framework
{
}

namespace Autodesk.Catalyst.Components.Core.Types
{
}

namespace Autodesk.Catalyst.Components.Display.Overlay
{
}

namespace Autodesk.Catalyst.Components.Display.Support
{
}

namespace Autodesk.Catalyst.Components.Framework.Constants
{
}

namespace Autodesk.Catalyst.Freeway.CommandFramework.CustomControls
{
}

namespace Autodesk.Catalyst.Freeway.Components.Controls
{
}

namespace Autodesk.Catalyst.Freeway.Components.Controls.Ribbon
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIColors
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIDisplay.CommandTools
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIDisplay.Inferencing
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIModeling.CommandTools
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIModeling.InferenceTools
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIModeling.Inferencing
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIModelingTransactions
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIResources
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIWorkGeometryRequests
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.FreewaySupport
{
}

namespace Autodesk.Catalyst.Freeway.Components.Interfaces
{
}

namespace Autodesk.Catalyst.Freeway.Components.Tpl.Interfaces
{
}

namespace Autodesk.Catalyst.Freeway.Components.Utility
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.Commands
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.GraphicsXml.Resources
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.ObjectBase
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.Rendering
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.Utility
{
}
