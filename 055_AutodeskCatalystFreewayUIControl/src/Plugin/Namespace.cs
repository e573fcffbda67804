// Namespaces the part imports without taking a type from them: the display's commands and transforms,
// the core commands, the common UI utilities and the interfaces' core utilities.
// Declared here, not in the shared stand-ins, where they could hide names other parts take from elsewhere.
namespace Autodesk.Catalyst.Components.Display.Commands
{
}

namespace Autodesk.Catalyst.Components.Display.Transforms
{
}

namespace Autodesk.Catalyst.Components.Core.Commands
{
}

namespace Autodesk.Catalyst.UI.Common.Utils
{
}

namespace Autodesk.Catalyst.Components.Interfaces.Core.Utility
{
}
