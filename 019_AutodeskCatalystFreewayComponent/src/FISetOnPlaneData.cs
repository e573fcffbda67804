/*
 * Marks the edge mEd as lying on the mirror plane. When the controller has no plane yet, or
 * mResetPlane is set, it first derives a candidate plane from that edge into the inherited mOrigin
 * and mNormal and installs it through SetWorkPlane. A failure at either step returns false and
 * nothing is marked.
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
    public partial class FISetOnPlaneData : FIFormSymmetryRequestData
    {
        public override bool ExecuteRequest(FIFormSymmetryRequest req)
        {
            // Example: a plane is present and mResetPlane is false, so the edge is marked against
            // the existing plane without any candidate query.
            if (!req.HasMirrorPlane() || this.mResetPlane)
            {
                // Uses the on-plane variant of the candidate query, where the self-symmetry data
                // uses GetCandidatePlaneFromEdge.
                if (!req.GetCandidatePlaneFromEdgeOnPlane(this.mEd, ref this.mOrigin, ref this.mNormal))
                {
                    return false;
                }
                if (!base.SetWorkPlane(req))
                {
                    return false;
                }
            }
            return req.SetOnPlane(this.mEd);
        }
        
        public TagIdType mEd;
    }
}
