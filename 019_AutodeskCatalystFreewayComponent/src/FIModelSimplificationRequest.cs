/*
 * Collects faces to simplify, grouped by body, and keeps the base request's body set in step with
 * those groups. AddFace registers a body with the base on its first face, and RemoveFace
 * unregisters it when its last face goes. Through these methods a body stays registered while it
 * has a face list here, and Clear empties both sides together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    public class FIModelSimplificationRequest : FIMultiBodyModificationRequest
    {
        public FIModelSimplificationRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
        {
            bool constructed = false;
            try
            {
                // Capacity 5 is only the starting size; keys are matched through TagIdTypeComparer
                // rather than TagIdType's default equality.
                this.mgcFaceLists = new Dictionary<TagIdType, List<TagIdType>>(5, new TagIdTypeComparer());
                // Starts false.
                this.m_bCreateSurfaces = false;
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

        public void AddFace(TagIdType gcBodyId, FreewayBody gcFreewayBody, TagIdType faceID)
        {
            List<TagIdType> list = null;
            // Example: AddFace(B, body, f1) then AddFace(B, body, f2) creates one list [f1, f2]
            // and calls base.AddBody once; a face added twice is stored twice.
            if (!this.mgcFaceLists.TryGetValue(gcBodyId, out list))
            {
                list = new List<TagIdType>();
                this.mgcFaceLists.Add(gcBodyId, list);
                base.AddBody(gcBodyId, gcFreewayBody);
            }
            list.Add(faceID);
        }

        public void RemoveFace(TagIdType gcBodyId, FreewayBody gcFreewayBody, TagIdType faceID)
        {
            List<TagIdType> list = null;
            // Expects gcBodyId to have a list from AddFace; List.Remove drops only the first
            // matching face, so a face added twice needs two removals.
            this.mgcFaceLists.TryGetValue(gcBodyId, out list);
            list.Remove(faceID);
            // Example: with [f1, f2], removing f1 leaves a count of 1 and keeps the body; removing
            // f2 drops the count to 0, so the entry and the base registration both go.
            if (list.Count <= 0)
            {
                this.mgcFaceLists.Remove(gcBodyId);
                base.RemoveBody(gcBodyId, gcFreewayBody);
            }
        }
        
        public void Clear()
        {
            this.mgcFaceLists.Clear();
            base.Clear();
        }
        
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the base is called on the non-disposing path; the disposing path has nothing of
            // its own to release.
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

        private Dictionary<TagIdType, List<TagIdType>> mgcFaceLists;

        private bool m_bCreateSurfaces;
    }
}
