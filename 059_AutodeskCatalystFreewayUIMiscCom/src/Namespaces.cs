// Namespaces the part imports without taking a type from them (the modeller's logging, request,
// exchange, UI core/utility/dialog namespaces, the display's visuals and the controls' tag
// namespace). Declared here, not in the shared stand-ins, where they could hide names other parts
// take from elsewhere.
namespace Autodesk.Catalyst.Freeway.Components.Logging
{
}

namespace Autodesk.Catalyst.Freeway.Components.Requests
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.Exchange
{
}

namespace Autodesk.Catalyst.Freeway.UI.Core
{
}

namespace Autodesk.Catalyst.Freeway.UI.Utility
{
}

namespace Autodesk.Catalyst.Freeway.UI.Dialogs.InputAssist.InputObjects
{
}

namespace Autodesk.Catalyst.Components.Display.Objects.Visuals
{
}

namespace Autodesk.Catalyst.Components.Controls.Objects.Tag
{
}
