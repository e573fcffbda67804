// Namespaces the part imports without taking a type from them (the framework's model, transaction,
// selection, drag and visualization namespaces; the modeller's sheet/sketch/part models). Declared here,
// not in the shared stand-ins, where they could hide names other parts take from elsewhere.
namespace Autodesk.Catalyst.Components.AnnotationCreation.Models { }
namespace Autodesk.Catalyst.Components.Controls.Drag { }
namespace Autodesk.Catalyst.Components.Controls.Types { }
namespace Autodesk.Catalyst.Components.Controls.Types.Common { }
namespace Autodesk.Catalyst.Components.Core.Model { }
namespace Autodesk.Catalyst.Components.Framework.Models { }
namespace Autodesk.Catalyst.Components.Framework.Objects.Graphics { }
namespace Autodesk.Catalyst.Components.Framework.PayloadsSurface { }
namespace Autodesk.Catalyst.Components.Framework.TransactionManagerModel.Models { }
namespace Autodesk.Catalyst.Components.Framework.TransactionManagerModel.Objects { }
namespace Autodesk.Catalyst.Components.Framework.TransactionManagerModel.Requests { }
namespace Autodesk.Catalyst.Components.Framework.Visualization { }
namespace Autodesk.Catalyst.Components.Geometry.Objects { }
namespace Autodesk.Catalyst.Components.Interfaces.Framework.Objects { }
namespace Autodesk.Catalyst.Components.Selection { }
namespace Autodesk.Catalyst.Components.SelectionPointFilter { }
namespace Autodesk.Catalyst.Freeway.Components.FIAnnotationRequests { }
namespace Autodesk.Catalyst.Freeway.Components.Framework.PayloadsSurface { }
namespace Autodesk.Catalyst.Freeway.Components.Freeway2DSheet.Models { }
namespace Autodesk.Catalyst.Freeway.Components.Freeway3DModel.Models { }
namespace Autodesk.Catalyst.Freeway.Components.Freeway3DModel.PayloadsSurface { }
namespace Autodesk.Catalyst.Freeway.Components.Freeway3DSketch.Models { }
namespace Autodesk.Catalyst.Freeway.Components.FreewayPart.Models { }
