/*
 * Base class for the data objects that FIFormSymmetryRequest.Execute hands control to; each
 * subclass overrides ExecuteRequest to run one symmetry step through the request's wrappers. The
 * public plane fields are shared working storage. Subclasses or callers fill mOrigin and mNormal,
 * and SetWorkPlane passes them boxed as ValueType while handing mU and mV by reference for the
 * controller to fill. mResetPlane, fixed at construction, is read by subclasses that derive a new
 * plane even when one exists.
 */
using System.Runtime;
using System.Runtime.InteropServices;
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
    public abstract class FIFormSymmetryRequestData
    {
        
        public FIFormSymmetryRequestData([MarshalAs(UnmanagedType.U1)] bool resetPlane)
        {
            this.mResetPlane = resetPlane;
        }
        
        public abstract bool ExecuteRequest(FIFormSymmetryRequest req);

        protected bool SetWorkPlane(FIFormSymmetryRequest req)
        {
            // A false result means the controller rejected the plane; the subclasses here then
            // return it or false without marking anything.
            return req.SetWorkPlaneByPlane(this.mOrigin, this.mNormal, ref this.mU, ref this.mV);
        }
        
        public Point3d mOrigin;
        
        public Vector3d mNormal;
        
        public Vector3d mU;
        
        public Vector3d mV;
        
        public bool mResetPlane;
    }
}
