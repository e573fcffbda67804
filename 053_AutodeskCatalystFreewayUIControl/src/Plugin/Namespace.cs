// Namespaces the part imports without taking a type from them: the display's objects, the modeller's
// UI interfaces and body utilities, the common controls' events and this part's glyph commands.
// Declared here, not in the shared stand-ins, where they could hide names other parts take from elsewhere.
namespace Autodesk.Catalyst.Components.Display.Objects
{
}

namespace Autodesk.Catalyst.Freeway.Components.Interfaces.UI
{
}

namespace Autodesk.Catalyst.Freeway.Components.BodyUtil
{
}

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Events
{
}

namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls.Commands
{
}
