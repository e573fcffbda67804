// Stand-in for the modeller's object model: the count of the faces a feature made, shown under the
// feature in the browser (and kept in favourites).
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayFaceCount : IFreewayBrowserObject
    {
        public FreewayFaceCount(FreewayFeature feature)
        {
            Feature = feature;
        }

        public FreewayFeature Feature { get; private set; }

        /// <summary>Whether the feature still has faces.</summary>
        public bool AreFacesValid()
        {
            List<object> faces = Feature == null ? null : Feature.GetFeatureFaces();
            return faces != null && faces.Count > 0;
        }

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
            return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.BrowserNodeType.FaceCount;
        }

        public object BrowserParent()
        {
            return Feature;
        }

        public bool IsGroupNodeEmpty()
        {
            return false;
        }
    }
}
