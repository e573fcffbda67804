// Namespaces the part imports without taking a type from them (the framework's loaders, interfaces and
// common UI, the modeller's interface namespaces). Declared here, not in the shared stand-ins, where they
// could hide names other parts take from elsewhere.
namespace Autodesk.Catalyst.Components.Framework.Loaders
{
}

namespace Autodesk.Catalyst.Components.Framework.Interfaces
{
}

namespace Autodesk.Catalyst.Components.Body.Objects.Operations
{
}

namespace Autodesk.Catalyst.Components.Interfaces.Geometricus
{
}

namespace Autodesk.Catalyst.Components.Interfaces.Metafiles
{
}

namespace Autodesk.Catalyst.Components.Interfaces.ApplicationCommands
{
}

namespace Autodesk.Catalyst.UI.Common.Objects
{
}

namespace Autodesk.Catalyst.Freeway.Bases.Commands
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Output
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Application
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Chooser
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Ordinals
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Ordinals.View
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Ordinals.File
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Ordinals.Book
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Models
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Browser
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Canvas
{
}

