// Namespaces the part imports without taking a type from them (the framework's undo, drawing,
// editing, context, model-command and rendering namespaces). Declared here, not in the shared
// stand-ins, where they could hide names other parts take from elsewhere.
namespace Autodesk.Catalyst.Components.Core.Undo
{
}

namespace Autodesk.Catalyst.Components.Interfaces.Draw.Objects
{
}

namespace Autodesk.Catalyst.Components.Interfaces.Editing.Objects
{
}

namespace Autodesk.Catalyst.Components.Interfaces.Framework.Context
{
}

namespace Autodesk.Catalyst.Components.Interfaces.Framework.Objects
{
}

namespace Autodesk.Catalyst.Components.Model.Commands
{
}

namespace Autodesk.Catalyst.Components.Model.Context.Gestures
{
}

namespace Autodesk.Catalyst.Components.Model.OffsetsControl
{
}

namespace Autodesk.Catalyst.Components.Model.Rendering
{
}

namespace Autodesk.Catalyst.Components.Model.Utility
{
}

namespace Autodesk.Catalyst.Components.Framework.Editing
{
}
