// Stand-in for the modeller's kernel utilities: a cached copy of a set of a body's faces (and the
// features on them) for the clipboard. The kernel copied the faces; this stand-in keeps no B-rep, so
// it holds the face ids it was made from and what the callers set on it.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIUtility
{
    public class FIFaceSetCache
    {
        private readonly List<TagIdType> mFaceIds;
        private List<object> mSelectedFeatures = new List<object>();

        private FIFaceSetCache(FreewayDocument document, List<TagIdType> faceIds, TagIdType bodyTag, bool isCopy)
        {
            Document = document;
            mFaceIds = new List<TagIdType>(faceIds);
            BodyTag = bodyTag;
            mIsCopy = isCopy;
        }

        private readonly bool mIsCopy;

        /// <summary>Whether the faces were copied (not cut).</summary>
        public bool IsCopy()
        {
            return mIsCopy;
        }

        public Plane GetSrcPlane()
        {
            return SrcPlane;
        }

        /// <summary>The features on the cached faces.</summary>
        public List<object> GetRelativeFeatures()
        {
            return mSelectedFeatures;
        }

        /// <summary>A copy of the cache for the document (its faces, plane, features and cut state).</summary>
        public FIFaceSetCache Clone(FreewayDocument document)
        {
            FIFaceSetCache clone = new FIFaceSetCache(document, mFaceIds, BodyTag, mIsCopy);
            clone.SrcPlane = SrcPlane;
            clone.IsCut = IsCut;
            clone.mSelectedFeatures = new List<object>(mSelectedFeatures);
            return clone;
        }

        public static FIFaceSetCache MakeCachedFaceSet(FreewayDocument document, List<TagIdType> faceIds, TagIdType bodyTag, bool isCopy)
        {
            return new FIFaceSetCache(document, faceIds, bodyTag, isCopy);
        }

        public FreewayDocument Document { get; private set; }

        public TagIdType BodyTag { get; private set; }

        public bool IsCut { get; private set; }

        public Plane SrcPlane { get; private set; }

        public List<object> SelectedFeatures
        {
            get { return mSelectedFeatures; }
        }

        public void SetIsCut(bool isCut)
        {
            IsCut = isCut;
        }

        public void SetSelectedFeatures(List<object> features)
        {
            mSelectedFeatures = features;
        }

        public void SetSrcPlane(Plane plane)
        {
            SrcPlane = plane;
        }

        /// <summary>The kernel removed the pattern attributes of a feature from the cached faces; none here.</summary>
        public void StripPatternAttributes(int parentFeatureId)
        {
        }

        /// <summary>The cached faces a pattern occurrence made (kernel attributes; none here).</summary>
        public List<TagIdType> GetOccurrenceFaceIds(int featureId, int occurrenceId)
        {
            return new List<TagIdType>();
        }

        /// <summary>The cached faces a feature made (kernel attributes; none here).</summary>
        public List<TagIdType> GetFacesByFeatureId(int featureId, bool isPattern)
        {
            return new List<TagIdType>();
        }

        public void Clear()
        {
            mFaceIds.Clear();
            mSelectedFeatures.Clear();
        }
    }
}
