// The modeller's names (Names.Commands, Names.Glyphs ...) are a namespace in the stand-in
// (stubs/ModellerObjects); the files name them as "Names." under the FreewayInterfaces import.
global using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

// Namespaces the part imports without taking a type from them. Declared here, not in the shared stand-ins,
// where they could hide names other parts take from elsewhere.
namespace Autodesk.Catalyst.Components.Adorners.Objects
{
}

namespace Autodesk.Catalyst.Components.Adorners.Utility
{
}

namespace Autodesk.Catalyst.Components.Body.Utility
{
}

namespace Autodesk.Catalyst.Components.Controls.Common
{
}

namespace Autodesk.Catalyst.Components.Controls.Common.Blocks
{
}

namespace Autodesk.Catalyst.Components.Controls.Interfaces
{
}

namespace Autodesk.Catalyst.Components.Controls.TreeView
{
}

namespace Autodesk.Catalyst.Components.Core.DM.FIAssemblyUtil
{
}

namespace Autodesk.Catalyst.Components.Core.Diagnostics
{
}

namespace Autodesk.Catalyst.Components.Core.Exceptions
{
}

namespace Autodesk.Catalyst.Components.Core.Geometry
{
}

namespace Autodesk.Catalyst.Components.Display.Adorners
{
}

namespace Autodesk.Catalyst.Components.Display.Common.Blocks
{
}

namespace Autodesk.Catalyst.Components.Display.Common.PathedObjects
{
}

namespace Autodesk.Catalyst.Components.Display.DrawingObjects
{
}

namespace Autodesk.Catalyst.Components.Display.Objects
{
}

namespace Autodesk.Catalyst.Components.Display.Rendering
{
}

namespace Autodesk.Catalyst.Components.Display.Styles
{
}

namespace Autodesk.Catalyst.Components.Framework.Events.ModelEvents
{
}

namespace Autodesk.Catalyst.Components.Framework.Helper
{
}

namespace Autodesk.Catalyst.Components.Framework.Modifiers
{
}

namespace Autodesk.Catalyst.Components.Framework.Objects.Tracker
{
}

namespace Autodesk.Catalyst.Components.Geometry.Common.Pathed
{
}

namespace Autodesk.Catalyst.Components.Model.Enumerators
{
}

namespace Autodesk.Catalyst.Components.UI.Controls.Common
{
}

namespace Autodesk.Catalyst.Freeway.Components.ChangeRequestNameSpace.Requests
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIAssemblyRequests
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests.Requests
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIComponentRequests
{
}

namespace Autodesk.Catalyst.Freeway.Components.FrameworkRequests
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Browser
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayManagers
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayPlugInAdapter
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayPopups
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayResources
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewaySelection
{
}

namespace Autodesk.Catalyst.Freeway.Components.FreewayUI
{
}

namespace Autodesk.Catalyst.Freeway.Components.Interfaces
{
}

namespace Autodesk.Catalyst.Freeway.Components.Requests
{
}

namespace Autodesk.Catalyst.Freeway.DocumentationManager.Interfaces
{
}

namespace Autodesk.Catalyst.Freeway.FreewayResources.Color
{
}

namespace Autodesk.Catalyst.Freeway.FreewayResources.Extensions
{
}

namespace Autodesk.Catalyst.Freeway.FreewayResources.Properties
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.Entities.PartsListLabel.Requests
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.Entities.Text.Requests
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.Facades
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Objects
{
}

namespace Autodesk.Catalyst.Freeway.PlugIns.QueryInternal
{
}

namespace Autodesk.Catalyst.Freeway.Requests
{
}

namespace Autodesk.Catalyst.Freeway.Requests.Components
{
}

namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
}

namespace Autodesk.Catalyst.Freeway.UI.CommandFramework.Interfaces
{
}

namespace Autodesk.Catalyst.Freeway.UI.CommandFramework.UserTagCmdStates
{
}

namespace Autodesk.Catalyst.Freeway.UI.ContextMenus
{
}

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Views.WorldView.Behavior
{
}

namespace Autodesk.Catalyst.Freeway.UI.Controls.CommonControls
{
}

namespace Autodesk.Catalyst.Freeway.UI.Controls.CommonControls.Tabs
{
}

namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.DataModels
{
}

namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Items
{
}

namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Utility
{
}

namespace Autodesk.Catalyst.UI.Controls.Common.Blocks
{
}

namespace Autodesk.Catalyst.UI.Controls.ContextMenu
{
}

namespace Autodesk.Catalyst.UI.Controls.Glyph
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIAssemblyRequests.ComponentRequests.Requests
{
}

namespace Autodesk.Catalyst.Freeway.Components.FIRequests.Requests
{
}
