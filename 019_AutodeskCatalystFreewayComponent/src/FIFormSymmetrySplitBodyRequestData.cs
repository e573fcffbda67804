/*
 * Carries the edge and body tags for a split step and, when run, hands itself back to
 * FIFormSymmetryRequest.ExecuteSplitBody. That method splits periodic faces connected to mEd1 and,
 * if set, mEd2, then refreshes the controller for mBodyId.
 */
using System.Runtime;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Properties;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.Components.FIExternalDatabaseInfo;
using Autodesk.Catalyst.Freeway.Components.FIFreeformCommonModel;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Utils;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public partial class FIFormSymmetrySplitBodyRequestData : FIFormSymmetryRequestData
    {
        public override bool ExecuteRequest(FIFormSymmetryRequest req)
        {
            return req.ExecuteSplitBody(this);
        }
        
        public TagIdType mEd1;
        
        /// <summary>
        /// May be null; the split step then deals only with mEd1's faces and creates no tracker.
        /// </summary>
        public TagIdType mEd2;
        
        /// <summary>
        /// Given to the controller's OnUndoRedo only when neither split path returned early.
        /// </summary>
        public TagIdType mBodyId;
    }
}
