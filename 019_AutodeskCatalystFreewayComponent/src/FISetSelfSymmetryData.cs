/*
 * Marks the edge mEd as symmetric with itself about the mirror plane. When the controller has no
 * plane yet, or mResetPlane is set, it first derives a candidate plane from that edge into mOrigin
 * and mNormal and installs it through SetWorkPlane. A failure at either step returns false before
 * SetSelfSymmetric runs.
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
    public partial class FISetSelfSymmetryData : FIFormSymmetryRequestData
    {
        public override bool ExecuteRequest(FIFormSymmetryRequest req)
        {
            // Example: no plane yet and mResetPlane false still takes this branch, because either
            // condition alone is enough.
            if (!req.HasMirrorPlane() || this.mResetPlane)
            {
                if (!req.GetCandidatePlaneFromEdge(this.mEd, ref this.mOrigin, ref this.mNormal))
                {
                    return false;
                }
                if (!base.SetWorkPlane(req))
                {
                    return false;
                }
            }
            return req.SetSelfSymmetric(this.mEd);
        }
        
        public TagIdType mEd;
    }
}
