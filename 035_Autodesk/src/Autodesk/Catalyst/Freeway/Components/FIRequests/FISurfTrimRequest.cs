/*
 * Holds the tool and blank-body settings for a surface trim request and builds a preview of the
 * trim tool. Each tool setter records one tool kind (body, face, work plane or wire curves)
 * together with the net transform of its occurrence path. Blank bodies arrive in two stages: a
 * first-stage map copied into mBodyPathMap and a second-stage map used for membership tests,
 * alongside face signatures keyed by point. CreatePreviewToolBody builds a native tool body for
 * plane and wire tools only, hands a faceted copy to the caller's preview collection and frees the
 * native body at once. Disposing with true runs the clearing path before base disposal.
 */
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Components.Core.Math;

using Autodesk.Catalyst.Freeway.Components.UCModelingInterface;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public partial class FISurfTrimRequest : FIMultiBodyModificationRequest
    {
        /// <summary>
        /// Gates CreatePreviewToolBody: while false, that method returns OK without building the
        /// tool body or adding any preview.
        /// </summary>
        public bool ComputeFirstStep;
        public unsafe Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayStatusCode CreatePreviewToolBody(FreewayPreviewBodies gcBodies)
        {
            // Starts as OK and is returned unchanged on every path except the build failure, so an
            // unhandled tool type also reports OK.
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayStatusCode freewayStatusCode = new FreewayInfoCode(FreewayStatusCodes.FWY_INFO_OK);

            if (ComputeFirstStep)
            {
                TrimToolType toolType = mToolType;

                // Only plane and wire-body tools get a generated preview here; face and body tools
                // fall through and return OK with nothing added to gcBodies.
                if (toolType == TrimToolType.kTrimWithPlane || 
                    toolType == TrimToolType.kTrimWithWireBody)
                {
                    // A tool body still held from an earlier call is reused; otherwise
                    // BuildTrimToolBody creates it and its status decides whether to go on.
                    if (this.mToolBody == null)
                    {
                        FreewayStatus gcStatus = new FreewayStatus();
                        BuildTrimToolBody(ref gcStatus);
                        if(!gcStatus.IsOK())
                        {
                            // If the tool body cannot be built, this error is returned and no
                            // preview body is added.
                            return new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_SURF_TRIM_NO_BLANK);
                        }
                    }

                    // The faceted preview is made from the native tool body, so it must be created
                    // before that body is deleted below.
                    Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayBody gcPreviewBody = FIModelingUtil.CreateFacetedBodyForPreview(GetFreewayDocument(), this.mToolBody,
                        gcBodies, false);

                    gcBodies.Add(gcPreviewBody);

                    // Delete the Tool body
 
                    unsafe
                    {
                        // Frees the native tool body right after the preview is made and nulls the
                        // field, so the next preview call finds null and builds a fresh one.
                        global::BODY* tempVar0 = this.mToolBody;
                        if (tempVar0 != null)
                        {
                            CSFreewayFeatureModifier.DeleteBodyFromMemoryDB(tempVar0);
                            mToolBody = null;
                        }
                    }
                }
            }

            return freewayStatusCode;
        }
 
        /// <summary>
        /// Cleanup hook used by Dispose; it only forwards to ClearAllData.
        /// </summary>
        void ClearAllCachedDB()
        {
            ClearAllData();
        }

        /// <summary>
        /// Clears tool data first, then empties the second-stage blank map and the face signatures.
        /// Both collections are held by reference from their setters, so this empties the caller's
        /// dictionaries as well.
        /// </summary>
        public void ClearAllData()
        {
            ClearToolData();

            this.mBlankBodiesToConsider.Clear();
            mFaceSignatures.Clear();
        }

        /// <summary>
        /// Same clearing as ClearAllData except that ClearToolData is skipped, so the tool type,
        /// transform and tool geometry stay set.
        /// </summary>
        public void ClearAllButToolData()
        {
            this.mBlankBodiesToConsider.Clear();
            mFaceSignatures.Clear();
        }


        //
        // Set Tool Body to trim
        //
        public void SetToolBody(Autodesk.Catalyst.Freeway.Components.FITag.TagIdType bodyTag, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath __unnamed001)
        {
            // Every tool setter overwrites mToolType, so only the last setter called decides which
            // tool is used. From the occurrence path, only its NetTransformation is kept.
            mToolType = TrimToolType.kTrimWithBody;
            Autodesk.Catalyst.Components.Core.Math.Matrix3d NetTransformation = __unnamed001.NetTransformation;
            mToolTransform = NetTransformation;
            mToolSurfaceBody = bodyTag;
        }

        //
        // Set Tool Face to trim
        //
        public void SetToolFace(Autodesk.Catalyst.Freeway.Components.FITag.TagIdType faceTag, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath __unnamed001)
        {
            mToolType = TrimToolType.kTrimWithFace;
            Autodesk.Catalyst.Components.Core.Math.Matrix3d NetTransformation = __unnamed001.NetTransformation; 
            mToolTransform = NetTransformation;
            mToolFace = faceTag;
        }

        //
        // Set WorkPlane as tool to trim
        //
        public void SetToolWorkplane(Autodesk.Catalyst.Components.Core.Math.BoundedPlane plane, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath path)
        {
            mToolType = TrimToolType.kTrimWithPlane;
            Autodesk.Catalyst.Components.Core.Math.Matrix3d NetTransformation = path.NetTransformation;
            mToolTransform = NetTransformation;
            mToolPlane = plane;

        }

        //
        // Set the wirebody in external assembly as tool to trim
        //
        public void SetToolCurves(List<Autodesk.Catalyst.Components.Core.Math.Curve3d> toolCurves,
            System.ValueType toolNormalDirection, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath path, [MarshalAs(UnmanagedType.U1)] bool isClosed)
        { 
            // Curves are appended to mToolCurves, not swapped in, so repeated calls add up. The
            // closed flag and the boxed normal direction are overwritten each time.
            mToolType = TrimToolType.kTrimWithWireBody;

            Autodesk.Catalyst.Components.Core.Math.Matrix3d NetTransformation = path.NetTransformation;
            mToolTransform = NetTransformation;

            Autodesk.Catalyst.Components.Core.Math.Curve3d iter;
            foreach (Autodesk.Catalyst.Components.Core.Math.Curve3d item in toolCurves)
            {
                iter = item;
                mToolCurves.Add(iter);
            }

            mToolCurvesClosed = isClosed;
            mToolNormalDirection = toolNormalDirection;
        }

        /// <summary>
        /// Copies each entry into mBodyPathMap with Dictionary.Add, so a key that is already
        /// present there throws ArgumentException. The indexer lookup yields the same value as the
        /// pair's own Value.
        /// </summary>
        public void SetBlankBodiesForFirstStage(Dictionary<TagIdType, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath> BlankBodiesMap)
        {
            KeyValuePair<TagIdType, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath> _iter;

            foreach (KeyValuePair<TagIdType, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath> item in BlankBodiesMap)
            {
                _iter = item;
                mBodyPathMap.Add(_iter.Key, BlankBodiesMap[_iter.Key]);
            }
        }

        public void SetBlankBodiesForSecondStage(Dictionary<TagIdType, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath> BlankBodiesMap)
        {
            // Stores the caller's dictionary itself rather than a copy, so the caller's later
            // edits show up here and ClearAllData clears that same dictionary.
            mBlankBodiesToConsider = BlankBodiesMap;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DoesBodyBelongToImprintedBodies(TagIdType bodyId)
        {
            // Tests only the second-stage map; bodies given for the first stage in mBodyPathMap
            // are not consulted.
            return mBlankBodiesToConsider.ContainsKey(bodyId);
        }

        public void AddSignatures(Dictionary<Autodesk.Catalyst.Components.Core.Math.Point3d, TagIdType> sigs)
        {        
            // Replaces any earlier signature map with the caller's dictionary, keeping no copy.
            mFaceSignatures = sigs;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            // On explicit disposal the cached collections are cleared first, and the finally still
            // passes disposal to the base if clearing throws. The false path skips the managed
            // collections.
            if (b == true)
            {
                try
                {
                    ClearAllCachedDB();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }


        /// <summary>
        /// Second-stage blank bodies keyed by body tag, set by SetBlankBodiesForSecondStage and
        /// read by DoesBodyBelongToImprintedBodies.
        /// </summary>
        Dictionary<TagIdType, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath> mBlankBodiesToConsider;
        
        TrimToolType mToolType;
        Dictionary<Autodesk.Catalyst.Components.Core.Math.Point3d, TagIdType> mFaceSignatures;

        // Values for tools.

        Autodesk.Catalyst.Components.Core.Math.Matrix3d mToolTransform;
        /// <summary>
        /// Native body built for plane and wire tools; it is non-null only between
        /// BuildTrimToolBody and the delete after the preview.
        /// </summary>
        unsafe global::BODY* mToolBody;
        TagIdType mToolSurfaceBody;
        TagIdType mToolFace;
        List<Autodesk.Catalyst.Components.Core.Math.Curve3d> mToolCurves;
        Autodesk.Catalyst.Components.Core.Math.BoundedPlane mToolPlane;
        /// <summary>
        /// First-stage blank bodies with their occurrence paths, filled entry by entry by
        /// SetBlankBodiesForFirstStage.
        /// </summary>
        Dictionary<TagIdType, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath> mBodyPathMap;
        System.ValueType mToolNormalDirection;
        bool mToolCurvesClosed;
        unsafe Autodesk.Catalyst.Freeway.Components.UCModelingInterface.UCSurfTrim* mSurfTrim;

    }
}
