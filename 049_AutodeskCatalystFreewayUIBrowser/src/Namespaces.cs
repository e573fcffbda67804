// Namespaces the part imports without taking a type from them (the framework's plug-in and utility
// namespaces, the modeller's common, request, tag and browser-UI namespaces). Declared here, not in
// the shared stand-ins, where they could hide names other parts take from elsewhere.
namespace Autodesk.Catalyst.Components.Framework.PlugIn
{
}

namespace Autodesk.Catalyst.Utils
{
}

namespace Autodesk.Catalyst.Freeway.Common
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests
{
}

namespace Autodesk.Catalyst.Freeway.Components.Requests
{
}

namespace Autodesk.Catalyst.Freeway.Components.FITag.CommandFramework
{
}

namespace Autodesk.Catalyst.Freeway.Components.FITag.UI.CDV
{
}

namespace Autodesk.Catalyst.Freeway.Components.FITag.Requests
{
}

namespace Autodesk.Catalyst.Freeway.Components.Browser.UI.BrowserControl
{
}

namespace Autodesk.Catalyst.Freeway.Components.Browser.UI.CDV
{
}

namespace Autodesk.Catalyst.Freeway.Components.Browser.UI.Properties
{
}
