// Stand-in for the modeller's object model: the features of a component, in timeline order.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayFeatures : IEnumerable
    {
        private readonly List<FreewayFeature> mFeatures = new List<FreewayFeature>();

        public void Add(FreewayFeature feature)
        {
            mFeatures.Add(feature);
        }

        public IEnumerator GetEnumerator()
        {
            return mFeatures.GetEnumerator();
        }
    
        private readonly List<FreewayFeature> mModified = new List<FreewayFeature>();

        public void Remove(FreewayFeature feature)
        {
            mFeatures.Remove(feature);
        }

        /// <summary>The feature with the number, or null.</summary>
        public FreewayFeature GetFeatureFromId(int featureId)
        {
            return mFeatures.Find(f => f.FeatureId == featureId);
        }

        /// <summary>Marks the feature as changed, to be recomputed.</summary>
        public void SetModified(FreewayFeature feature)
        {
            if (!mModified.Contains(feature))
                mModified.Add(feature);
        }

        /// <summary>The features marked as changed.</summary>
        public List<FreewayFeature> Modified
        {
            get { return mModified; }
        }

        /// <summary>Refreshes the features' nodes in the browser (the host's tree; none here).</summary>
        public void UpdateBrowser(bool expand)
        {
        }

        /// <summary>The features that made any of the faces.</summary>
        public List<FreewayFeature> GetInferenceFeatures(List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> faces)
        {
            return mFeatures.FindAll(f => f.Faces.Exists(faces.Contains));
        }
    }
}
