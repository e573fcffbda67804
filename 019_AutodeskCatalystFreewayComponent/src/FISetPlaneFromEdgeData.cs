/*
 * Derives a mirror plane from the edge mEd and installs it. GetCandidatePlaneFromEdge writes
 * origin and normal into the inherited fields, and only when it succeeds does SetWorkPlane pass
 * them to the controller. Unlike the marking classes, it replaces the plane whether or not one
 * exists and ignores mResetPlane.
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
    public partial class FISetPlaneFromEdgeData : FIFormSymmetryRequestData
    {
        public override bool ExecuteRequest(FIFormSymmetryRequest req)
        {
            // A false result from the query returns before SetWorkPlane, so the controller is
            // never handed a plane from a failed query.
            if (!req.GetCandidatePlaneFromEdge(this.mEd, ref this.mOrigin, ref this.mNormal))
            {
                return false;
            }
            return this.SetWorkPlane(req);
        }
        
        public TagIdType mEd;
    }
}
