/*
 * Runs one form-symmetry edit on a body through a symmetry controller that the constructor
 * creates. A caller attaches a request-data object with SetRequestData and may call
 * SetReadyToWrite. Execute lets that data object call back into this request's public wrappers,
 * which forward each plane query or edge marking to the controller. It then writes the body only
 * when that step succeeded and the write flag is set, keeps the outcome for WroteSuccess, and adds
 * an error code to the caller's status on failure. TRACE is defined so the Trace.WriteLine in
 * Execute's handler is compiled in.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.Diagnostics;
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
    public class FIFormSymmetryRequest : FIMultiBodyModificationRequest
    {
        public FIFormSymmetryRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] bool bPreview)
            : base(gcDocument, gcComponent, bPreview)
        {
            // Stays false if an assignment below throws; the finally then calls
            // base.Dispose(true), so a half-built base request is released before the exception
            // reaches the caller.
            bool constructed = false;
            try
            {
                this.mCtrl = new FISymmetryController();
                // Starts false, so Execute writes nothing until SetReadyToWrite(true) is called;
                // mSuccess starts true, so WroteSuccess reports success before any Execute.
                this.mReadyToWrite = false;
                this.mSuccess = true;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }
        
        public static bool StartupAliasServer()
        {
            return FIFreeformCommonModel.FICurveNetController.StartupAliasServer();
        }
        
        public override void Execute(ref FreewayStatus status)
        {
            // Starts true, so with no controller or no data attached Execute reports success and
            // adds no error code.
            bool succeeded = true;
            try
            {
                try
                {
                    if (this.mCtrl != null)
                    {
                        FIFormSymmetryRequestData fiformSymmetryRequestData = this.mData;
                        if (fiformSymmetryRequestData != null)
                        {
                            succeeded = fiformSymmetryRequestData.ExecuteRequest(this);
                        }
                        // Example: the data step returns true and the flag is set, so WriteBody
                        // runs; if WriteBody returns false, succeeded becomes false and the
                        // finally adds the error code. If the data step returns false, nothing is
                        // written.
                        if (succeeded && this.mReadyToWrite)
                        {
                            succeeded = this.mCtrl.WriteBody(true);
                            // Cleared after each write attempt, so a later Execute writes again
                            // only after another SetReadyToWrite(true).
                            this.mReadyToWrite = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    string format = "compute failed (FormSymmetry) unhandled exception: {0}";
                    Trace.WriteLine(string.Format(format, ex.Message));
                    // An exception from the data step or the write is logged and turned into a
                    // failed result instead of leaving Execute; the write flag is cleared as after
                    // a write.
                    succeeded = false;
                    this.mReadyToWrite = false;
                }
            }
            finally
            {
                // Runs on both paths, so mSuccess matches this call's outcome whether or not an
                // exception was caught.
                if (!succeeded)
                {
                    status.AddStatusCode(new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_EDIT_EDGE_GENERIC));
                }
                this.mSuccess = succeeded;
            }
        }

        public void SetPlane(ValueType origin, ValueType normal, ValueType u, ValueType v)
        {
            this.mCtrl.SetPlane(origin, normal, u, v);
        }
        
        /// <summary>
        /// The controller fills u and v by reference; the return value tells whether it accepted
        /// the plane.
        /// </summary>
        public bool SetWorkPlaneByPlane(ValueType origin, ValueType normal, ref Vector3d u, ref Vector3d v)
        {
            return this.mCtrl.SetWorkPlaneByPlane(origin, normal, ref u, ref v);
        }

        public void DetectSymmetry(ref List<TagIdType> haveSiblings, ref List<TagIdType> selfSymmetric, ref List<TagIdType> onPlane, ref List<TagIdType> notSymmetric)
        {
            this.mCtrl.DetectSymmetry(ref haveSiblings, ref selfSymmetric, ref onPlane, ref notSymmetric);
        }
        
        public bool GetCandidatePlaneFromEdge(TagIdType edgeId, ref Point3d origin, ref Vector3d normal)
        {
            return this.mCtrl.GetCandidatePlaneFromEdge(edgeId, ref origin, ref normal);
        }
        
        public void GetCandidatePlanes(List<Point3d> origins, List<Vector3d> normals)
        {
            this.mCtrl.GetCandidatePlanes(origins, normals);
        }

        public bool GetCandidatePlaneFromEdgeOnPlane(TagIdType edgeId, ref Point3d origin, ref Vector3d normal)
        {
            return this.mCtrl.GetCandidatePlaneFromEdgeOnPlane(edgeId, ref origin, ref normal);
        }
        
        public bool GetCandidatePlaneBetweenEdges(TagIdType ed1, TagIdType ed2, ref Point3d origin, ref Vector3d normal)
        {
            return this.mCtrl.GetCandidatePlaneBetweenEdges(ed1, ed2, ref origin, ref normal);
        }
        
        public bool GetPlaneBoundary(Point3d origin, Vector3d normal, ref Point3d pt0, ref Point3d pt1, ref Point3d pt2, ref Point3d pt3)
        {
            return this.mCtrl.GetPlaneBoundary(origin, normal, ref pt0, ref pt1, ref pt2, ref pt3);
        }
        
        /// <summary>
        /// Takes no plane, so the controller answers from the plane it already holds.
        /// </summary>
        public bool GetPlaneBoundary(ref Point3d pt0, ref Point3d pt1, ref Point3d pt2, ref Point3d pt3)
        {
            return this.mCtrl.GetPlaneBoundary(ref pt0, ref pt1, ref pt2, ref pt3);
        }

        public bool HasMirrorPlane()
        {
            return this.mCtrl.HasMirrorPlane();
        }

        public void GetMirrorPlane(ref Point3d origin, ref Vector3d normal, ref Vector3d u, ref Vector3d v)
        {
            this.mCtrl.GetMirrorPlane(ref origin, ref normal, ref u, ref v);
        }
        
        public bool CrossesPlane(TagIdType e)
        {
            return this.mCtrl.CrossesPlane(e);
        }
        
        public bool LegalToTwinSymmetric(TagIdType thisEdge, TagIdType thatEdge)
        {
            return this.mCtrl.LegalToTwinSymmetric(thisEdge, thatEdge);
        }
        
        public bool SetSymmetric(TagIdType ed1, TagIdType ed2)
        {
            return this.mCtrl.SetSymmetric(ed1, ed2);
        }
        
        public bool SetSelfSymmetric(TagIdType ed)
        {
            return this.mCtrl.SetSelfSymmetric(ed);
        }
        
        public bool SetOnPlane(TagIdType ed)
        {
            return this.mCtrl.SetOnPlane(ed);
        }
        
        public bool ForceFaceSymmetry(TagIdType f1, TagIdType f2)
        {
            return this.mCtrl.ForceFaceSymmetry(f1, f2);
        }
        
        public void SetEditBody(FreewayBody body)
        {
            this.mCtrl.SetFreewayBody(body);
        }
        
        /// <summary>
        /// Only sets the flag; the write happens at the end of the next Execute.
        /// </summary>
        public void SetReadyToWrite([MarshalAs(UnmanagedType.U1)] bool b)
        {
            this.mReadyToWrite = b;
        }
        
        public bool WroteSuccess()
        {
            return this.mSuccess;
        }

        public FICurveNetController GetCurveNetController()
        {
            return this.mCtrl;
        }

        public FIFormSymmetryRequestData GetRequestData()
        {
            return this.mData;
        }

        public void SetRequestData(FIFormSymmetryRequestData data)
        {
            this.mData = data;
        }

        /// <summary>
        /// Splits periodic faces connected to mEd1 and, if given, mEd2, then lets the controller
        /// refresh for mBodyId. When mEd1 has such faces, mEd2 is tracked through that split;
        /// otherwise only mEd2 is considered.
        /// </summary>
        public bool ExecuteSplitBody(FIFormSymmetrySplitBodyRequestData data)
        {
            if (FIAliasUtility.HasPeriodicFacesConnected(data.mEd1))
            {
                FreewayDocument gcDocument = base.GetFreewayDocument();
                EntitiesTracker entitiesTracker = null;
                if (data.mEd2 != null)
                {
                    // Tracking starts before the split, so the tracker can report a new tag for
                    // mEd2 if the split replaces it.
                    entitiesTracker = new EntitiesTracker(gcDocument);
                    entitiesTracker.CreateTrackInstEnt(data.mEd2);
                }
                // A failed split of mEd1's faces returns false before mEd2 is checked and before
                // the controller refresh.
                if (!FIAliasUtility.SplitPeriodicFacesConnected(data.mEd1))
                {
                    return false;
                }
                if (entitiesTracker != null)
                {
                    TagIdType updatedTagId = entitiesTracker.GetUpdatedTagId(data.mEd2);
                    if (updatedTagId == null)
                    {
                        updatedTagId = data.mEd2;
                    }
                    if (FIAliasUtility.HasPeriodicFacesConnected(updatedTagId))
                    {
                        // This second split's result is not checked; the method goes on to the
                        // refresh and returns true.
                        FIAliasUtility.SplitPeriodicFacesConnected(updatedTagId);
                    }
                }
            }
            else
            {
                if (data.mEd2 != null && FIAliasUtility.HasPeriodicFacesConnected(data.mEd2))
                {
                    // This branch returns the split result directly, so OnUndoRedo is not called
                    // for mBodyId on this path.
                    return FIAliasUtility.SplitPeriodicFacesConnected(data.mEd2);
                }
            }
            FISymmetryController fisymmetryController = this.mCtrl;
            if (fisymmetryController != null)
            {
                // Reached when mEd1's faces split, or when neither edge has periodic faces
                // connected.
                fisymmetryController.OnUndoRedo(data.mBodyId);
            }
            return true;
        }
        
        public void OnUndoRedo(TagIdType idTxnBody)
        {
            // A null body tag is ignored and the controller is not told.
            if (idTxnBody != null)
            {
                this.mCtrl.OnUndoRedo(idTxnBody);
            }
        }
        
        private FIFreeformCommonModel.FISymmetryController mCtrl;
        
        private bool mReadyToWrite;
        
        private bool mSuccess;
        
        private FIFormSymmetryRequestData mData;
    }
}
