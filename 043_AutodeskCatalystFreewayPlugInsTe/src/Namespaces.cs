// Namespaces the part imports without taking a type from them (the framework's old controls, commands,
// resources, selection and base namespaces). Declared here, not in the shared stand-ins, where they could
// hide names other parts take from elsewhere.
namespace Autodesk.Catalyst.Components.Controls.OLD.Common.Enums { }
namespace Autodesk.Catalyst.Components.Controls.OLD.Containers { }
namespace Autodesk.Catalyst.Components.Framework.Commands { }
namespace Autodesk.Catalyst.Components.Framework.Resources.Steps { }
namespace Autodesk.Catalyst.Components.Interfaces.Base.Attributes { }
namespace Autodesk.Catalyst.Components.Interfaces.Base.Constants { }
namespace Autodesk.Catalyst.Components.Interfaces.Base.Exceptions { }
namespace Autodesk.Catalyst.Components.Interfaces.Constants { }
namespace Autodesk.Catalyst.Components.Interfaces.Controls.OLD { }
namespace Autodesk.Catalyst.Components.Interfaces.Model.Objects { }
namespace Autodesk.Catalyst.Components.Interfaces.PartDoc { }
namespace Autodesk.Catalyst.Components.Model.Interfaces { }
namespace Autodesk.Catalyst.Components.Selection { }
namespace Autodesk.Catalyst.Freeway.Components.FIModeling.Selection.Modeling { }
namespace Autodesk.Catalyst.Freeway.Components.Requests.Selection { }
namespace Autodesk.Catalyst.Components.Framework.Interfaces { }
namespace Autodesk.Catalyst.Components.Interfaces.Selection.Commands.Modeling { }
