// Namespaces the part imports without taking a type from them: the framework's overlay dialogs and
// its UI command layer, the framework interfaces' and the display's object namespaces, the modeller's UI
// command layer. Declared here, not in the shared stand-ins, where they could hide names
// other parts take from elsewhere.
namespace Autodesk.Catalyst.Components.OverlayControls.Dialogs
{
}

namespace Autodesk.Catalyst.UI.Common.CommandFramework
{
}

namespace Autodesk.Catalyst.Components.Interfaces.Framework.Objects
{
}

namespace Autodesk.Catalyst.Components.Display.Objects
{
}

namespace Autodesk.Catalyst.Freeway.UI.CommandFramework
{
}
