/*
 * Holds the settings for an enclosure request built from a list of tool objects and owns two
 * cached native preview bodies, the cells and the shape. Callers add or remove tools and set
 * options; any change that can alter a preview frees the cached body it affects, and freeing a
 * preview also drops the stored last error. IsValidInput decides whether the request can go ahead,
 * either from the tools or from an existing cells preview. Dispose frees any remaining previews
 * before the base class is disposed.
 */
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIEnclosureRequest : FIMultiBodyModificationRequest
    {
        /// <summary>
        /// Only stored and returned by SplitResult; changing it clears no preview.
        /// </summary>
        private Boolean mbSplitResult;
        private List<PathedObject> mTools;
        /// <summary>
        /// Native body of the computed cells preview; null when not computed or after a change that
        /// invalidates it.
        /// </summary>
        private FIBody mPreviewCells;
        /// <summary>
        /// Native body of the computed shape preview; it depends on more options than the cells, so
        /// more setters clear it.
        /// </summary>
        private FIBody mPreviewShape;
        private TagIdType mNewEmptyBody;
        private FreewayOccurrencePath mTargetComponent;
        private Boolean mbCompOuter;
        private Double mdOffset;
        private EnclosureType mEnclosureType;
        private EnclosureDirType mDirType;
        private Boolean mbFlipDir;
        /// <summary>
        /// Error reported by IsValidInput on failure; cleared whenever a preview body is freed.
        /// </summary>
        private FreewayStatusCode mLastErr;

        public FIEnclosureRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] Boolean bPreview) : base(gcDocument, gcComponent, bPreview)
        {
            // Stays false if any assignment throws, so the finally block disposes the base object
            // instead of leaving it half-built.
            var constructed = false;
            try
            {
                mTools = new List<PathedObject>();
                mNewEmptyBody = null;
                mTargetComponent = null;
                mbCompOuter = true;
                mbFlipDir = false;
                SplitResult = false;                
                mdOffset = 0;
                mPreviewCells = null;
                mPreviewShape = null;
                mEnclosureType = EnclosureType.Box;
                mDirType = EnclosureDirType.ZAxis;
                mLastErr = null;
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

        private void ClearPreviews()
        {
            ClearPreviewCells();
            ClearPreviewShape();
        }

        public override void PostExecute(ref FreewayStatus status)
        {
            base.PostExecute(ref status);
        }

        /// <summary>
        /// Clears both previews first, because a new tool changes the cells and the shape built
        /// from them.
        /// </summary>
        public void AddTool(PathedObject id)
        {
            ClearPreviewCells();
            ClearPreviewShape();
            mTools.Add(id);
        }

        public void RemoveTool(PathedObject id)
        {
            ClearPreviewCells();
            ClearPreviewShape();
            mTools.Remove(id);
        }

        public void SetTargetComponentPath(FreewayOccurrencePath obj)
        {
            mTargetComponent = obj;
        }
        public void SetEmptyBody(TagIdType emptyBodyId)
        {
            mNewEmptyBody = emptyBodyId;
        }

        /// <summary>
        /// Only the shape preview is cleared; the cells are kept. Setting the same type again frees
        /// nothing.
        /// </summary>
        public void SetEnclosureType(EnclosureType type)
        {
            if (mEnclosureType != type)
            {
                ClearPreviewShape();
                mEnclosureType = type;
            }
        }

        public void SetShapeDirection(EnclosureDirType type)
        {
            if (mDirType != type)
            {
                ClearPreviewShape();
                mDirType = type;
            }
        }       

        /// <summary>
        /// Setting a new value clears both previews; setting the current value keeps them.
        /// </summary>
        public bool ComputeOuter
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mbCompOuter;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (mbCompOuter != value)
                {
                    ClearPreviewCells();
                    ClearPreviewShape();
                    mbCompOuter = value;
                }
            }
        }

        /// <summary>
        /// For example, changing from false to true frees the shape but keeps the cells, and
        /// setting true again does nothing.
        /// </summary>
        public bool FlipShapeDirection
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mbFlipDir;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (mbFlipDir != value)
                {
                    ClearPreviewShape();
                    mbFlipDir = value;
                }
            }
        }

        public bool SplitResult
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mbSplitResult;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mbSplitResult = value;
            }
        }

        /// <summary>
        /// Compared with exact equality, so any new value, even a tiny change, discards the shape
        /// preview.
        /// </summary>
        public Double OuterOffset
        {
            get
            {
                return this.mdOffset;
            }
            set
            {
                if (this.mdOffset != value)
                {
                    ClearPreviewShape();
                    this.mdOffset = value;
                }
            }
        }

        /// <summary>
        /// In preview mode, returns true as soon as one tool is a solid FreewayBody. Otherwise,
        /// returns true only if a cells preview exists. If neither holds, the stored last error is
        /// appended to status when both are non-null, and false is returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsValidInput([MarshalAs(UnmanagedType.U1)] bool bPreview, ref FreewayStatus status)
        {
            if (bPreview)
            {
                foreach (var typedPathedObject in mTools)
                {
                    var body = typedPathedObject.Object as FreewayBody;
                    if ((body != null) && body.IsSolid())
                        return true;
                }
            }
            else if (mPreviewCells != null)
            {
                return true;
            }
            var freewayStatus = status;
            if (freewayStatus != null)
            {
                var freewayStatusCode = mLastErr;
                if (freewayStatusCode != null)
                {
                    freewayStatus.AddStatusCode(freewayStatusCode);
                }
            }
            return false;
        }

        /// <summary>
        /// Frees the native body through Module1.FreeBody and nulls the field, so a second call
        /// does nothing.
        /// </summary>
        private unsafe void ClearPreviewCells()
        {
            var body = mPreviewCells;
            if (body != null)
            {
                Module1.FreeBody((BODY*)body.GetBody());
                mPreviewCells = null;
                mLastErr = null;
            }
        }

        private unsafe void ClearPreviewShape()
        {
            var body = mPreviewShape;
            if (body != null)
            {
                Module1.FreeBody((BODY*)body.GetBody());
                mPreviewShape = null;
                mLastErr = null;
            }
        }

        /// <summary>
        /// The attribute lets this method handle corrupted-state exceptions, such as access
        /// violations, that can come from freeing native bodies.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally block ensures the base is disposed even if freeing a preview body
                // throws.
                try
                {
                    ClearPreviews();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path, only the base cleanup runs; the native previews are not
                // freed here.
                base.Dispose(false);
            }
        }
    }
}
