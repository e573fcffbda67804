// Namespaces the part imports without taking a type from them: its own Utility namespace (none of
// its classes is in it) and the modeller's FreewayObjects components namespace. The latter
// is declared here, not in the modeller stand-in, where it would hide Freeway.PlugIns.FreewayObjects
// from the Freeway.Components parts.
namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Utility
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayObjects
{
}
