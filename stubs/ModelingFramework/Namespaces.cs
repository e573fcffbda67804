// Stand-in for the modelling framework: namespaces the parts import without taking a type from them.
namespace Autodesk.Catalyst.Components.OverlayControls { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Core.Objects { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Framework.Interaction { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Framework.Utilities { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Interfaces.Messaging { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.UI.Controls.Utility { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Display.Render { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Interfaces.Body { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Framework.UI { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Interfaces.Input { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Interfaces.State { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Interfaces.State.Edit { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Interfaces.State.Display { internal static class Namespace { } }
namespace Autodesk.Catalyst.Types { internal static class Namespace { } }
