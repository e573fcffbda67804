// Stand-in for the modeller's object model: one occurrence of a pattern feature.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayPatternOccurrence : IFreewayBrowserObject, IFreewayPatternOccurrenceObject
    {
        public FreewayPatternOccurrence(FreewayPatternFeature pattern)
        {
            Pattern = pattern;
        }

        public FreewayPatternFeature Pattern { get; private set; }

        public string FreewayDisplayName { get; set; }

        public bool FreewayObjectVisible { get; set; }

        public string FreewayEditableName
        {
            get { return FreewayDisplayName; }
            set { FreewayDisplayName = value; }
        }

        public void ToggleVisibility()
        {
            FreewayObjectVisible = !FreewayObjectVisible;
        }

        public List<IFreewayBrowserObject> BrowseableObjects()
        {
            return new List<IFreewayBrowserObject>();
        }

        public PathedObject GetPathForBrowserNode(PathedObject browserOccurencePath)
        {
            return new PathedObject(new List<object>(browserOccurencePath) { this });
        }

        public Dictionary<string, string> Info()
        {
            return new Dictionary<string, string>();
        }

        public BrowserNodeType BrowserNodeType()
        {
            return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.BrowserNodeType.PatternOccurrence;
        }

        public object BrowserParent()
        {
            return Pattern;
        }

        public bool IsGroupNodeEmpty()
        {
            return false;
        }
    
        private readonly List<FreewayFeature> mFeatures = new List<FreewayFeature>();

        /// <summary>The features the occurrence repeats.</summary>
        public List<FreewayFeature> Features
        {
            get { return mFeatures; }
        }

        /// <summary>The occurrence's number in its pattern.</summary>
        public int OccurrenceId { get; set; }

        /// <summary>The faces the occurrence made, or null.</summary>
        public FreewayFaceSet FaceSet { get; set; }

        public string OccurrenceName { get; set; }

        private readonly List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> mFaces = new List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>();

        /// <summary>The faces of the occurrence's face set.</summary>
        public List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> Faces
        {
            get { return mFaces; }
        }

        public void AddFeature(FreewayFeature feature)
        {
            mFeatures.Add(feature);
        }

        public void RemoveFeature(int featureId)
        {
            mFeatures.RemoveAll(f => f.FeatureId == featureId);
        }

        public void AddFaceToFaceSet(Autodesk.Catalyst.Freeway.Components.FITag.TagIdType face)
        {
            mFaces.Add(face);
        }

        public void AddFacesToFaceSet(List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> faces)
        {
            mFaces.AddRange(faces);
        }

        public bool IsSuppressed { get; set; }
    }
}
