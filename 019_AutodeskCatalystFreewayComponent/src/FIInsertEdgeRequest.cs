/*
 * Holds the inputs of an edge-insertion edit on a target face: the component, the body and face
 * tags with their occurrence path, and either a bounded plane or a line segment as the tool. The
 * constructor starts every input at null and turns on SMI-managed history in the base request. The
 * setters then fill the inputs one group at a time, each call replacing what an earlier call
 * stored. Dispose adds no cleanup, forwarding both paths to the base.
 */
using System.Runtime;
using System.Runtime.ExceptionServices;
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
    public class FIInsertEdgeRequest : FIMultiBodyModificationRequest
    {
        public FIInsertEdgeRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
        {
            // Explicit nulls match the field defaults, so an input no setter provided reads as
            // null rather than as a value left from elsewhere.
            this.mgcTargetComponent = null;
            this.mgcTargetBodyId = null;
            this.mgcTargetFaceId = null;
            this.mgcOccurrence = null;
            this.mgcToolPlane = null;
            this.mgcToolWire = null;
            this.mBodiesForEdgesPreview = null;
            this.mNodeForEdgesPreview = null;
            // Stays false if SetSMIManagedHistory throws; the finally then disposes the base
            // before the exception reaches the caller.
            bool constructed = false;
            try
            {
                base.SetSMIManagedHistory(true);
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
        
        public void SetTargetComponent(FreewayComponent comp)
        {
            this.mgcTargetComponent = comp;
        }
        
        public void SetToolPlane(BoundedPlane plane, Matrix3d traf)
        {
            this.mgcToolPlane = plane;
        }
        
        public void SetToolWire(LineSeg3d wire, Matrix3d transf)
        {
            this.mgcToolWire = wire;
        }
        
        /// <summary>
        /// Overwrites the body tag, face tag and occurrence path together, so one call replaces a
        /// previous target face as a whole.
        /// </summary>
        public void SetTargetFace(TagIdType gcBodyId, FreewayBody gcFreewayBody, TagIdType faceId, FreewayOccurrencePath occPath)
        {
            this.mgcTargetBodyId = gcBodyId;
            this.mgcTargetFaceId = faceId;
            this.mgcOccurrence = occPath;
        }
        
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // On the non-disposing path only the base is called; on the disposing path the empty
            // try leaves base.Dispose(true) as the single step.
            if (!disposing)
            {
                base.Dispose(false);
                return;
            }
            try
            {
            }
            finally
            {
                base.Dispose(true);
            }
        }

        private FreewayComponent mgcTargetComponent;

        private TagIdType mgcTargetBodyId;

        private TagIdType mgcTargetFaceId;

        private FreewayOccurrencePath mgcOccurrence;

        private BoundedPlane mgcToolPlane;

        private LineSeg3d mgcToolWire;

        private FreewayPreviewBodies mBodiesForEdgesPreview;

        private Autodesk.Catalyst.Components.Display.Scene.Node mNodeForEdgesPreview;
    }
}
