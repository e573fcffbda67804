// Namespaces the part imports without taking a type from them: framework and modeller namespaces no
// part or stand-in declares (or declared by parts 038 does not otherwise need).
namespace Autodesk.Catalyst.Components.Core.IO.Enhanced { }
namespace Autodesk.Catalyst.Components.Framework.Utility { }
namespace Autodesk.Catalyst.Components.Math { }
namespace Autodesk.Catalyst.Components.ModelTransaction.Objects { }
namespace Autodesk.Catalyst.Freeway.Components.FIAnimationModel { }
namespace Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests { }
namespace Autodesk.Catalyst.Freeway.Components.FICleanupRequests { }
namespace Autodesk.Catalyst.Freeway.Components.FICommonTools { }
namespace Autodesk.Catalyst.Freeway.Components.FICommonUtility { }
namespace Autodesk.Catalyst.Freeway.Components.FIConstraints { }
namespace Autodesk.Catalyst.Freeway.Components.FIDWF { }
namespace Autodesk.Catalyst.Freeway.Components.FIDWG { }
namespace Autodesk.Catalyst.Freeway.Components.FIExportOptions { }
namespace Autodesk.Catalyst.Freeway.Components.FIFeatures { }
namespace Autodesk.Catalyst.Freeway.Components.FIFrame { }
namespace Autodesk.Catalyst.Freeway.Components.FIJoints { }
namespace Autodesk.Catalyst.Freeway.Components.FIReconstructionExportOptions { }
namespace Autodesk.Catalyst.Freeway.Components.FIReconstructionOptions { }
namespace Autodesk.Catalyst.Freeway.Components.FIWeldment { }
namespace Autodesk.Catalyst.Freeway.PlugIns.CustomBodies { }
namespace Autodesk.Catalyst.Freeway.PlugIns.CustomComponents { }
namespace Autodesk.Catalyst.Freeway.PlugIns.CustomFeatures { }
namespace Autodesk.Catalyst.Freeway.PlugIns.CustomProperties { }
namespace Autodesk.Catalyst.Freeway.PlugIns.FreewayUtility { }
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayExceptions { }
