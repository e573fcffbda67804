// Namespaces the part imports without taking a type from them (the modeller's translator request and
// utility namespaces, the model's assembly namespace, the UI utilities). Declared here, not in the
// shared stand-ins, where they could hide names other parts take from elsewhere.
namespace Autodesk.Catalyst.Freeway.Components.FITranslatorRequests
{
}

namespace Autodesk.Catalyst.Freeway.Components.FITranslatorUtility
{
}

namespace Autodesk.Catalyst.Components.Model.Assembly
{
}

namespace Autodesk.Catalyst.UI.Common.Utilities
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Services
{
}

namespace Autodesk.Catalyst.Freeway.UI.Controls.Dialog
{
}
