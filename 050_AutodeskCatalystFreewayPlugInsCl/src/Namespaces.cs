// Namespaces the part imports without taking a type from them. Declared here, not in the shared stand-ins,
// where they could hide names other parts take from elsewhere.
namespace Autodesk.Catalyst.Components.Model.Types { internal static class Namespace { } }
namespace Autodesk.Catalyst.Freeway.Controls.SelectOther { internal static class Namespace { } }
namespace Autodesk.Catalyst.Freeway.PlugIns.ContextMenu { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Interfaces.EventManagement { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Inferencing.InferItems { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Interfaces.Math { internal static class Namespace { } }
namespace Autodesk.Catalyst.Freeway.Components.FIExternalInterface { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Core.Display { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Core.Tagging { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Display.Manipulation { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Display.Manipulation.ControlItems { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Display.Markers { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Model.PlugInImplementation { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Display.Control { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Core.Collections { internal static class Namespace { } }
namespace Autodesk.Catalyst.Components.Core.Structures { internal static class Namespace { } }
