// Stand-in for the modeller's object model: a set of faces kept together (in favourites).
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayFaceSet : IFreewayBrowserObject
    {
        private readonly List<FreewayFace> mFaces = new List<FreewayFace>();

        public List<FreewayFace> GetFreewayFaces()
        {
            return mFaces;
        }

        /// <summary>Whether every face of the set still lies on a body.</summary>
        public bool AreFacesValid()
        {
            if (mFaces.Count == 0)
                return false;
            foreach (FreewayFace face in mFaces)
                if (face.Payload == null || face.Payload.Body == null)
                    return false;
            return true;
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
            return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.BrowserNodeType.FaceSet;
        }

        public object BrowserParent()
        {
            return null;
        }

        public bool IsGroupNodeEmpty()
        {
            return false;
        }
    
        public FreewayFaceSet()
        {
        }

        /// <summary>A face set of the document kept under the owner (a favourites folder or a pattern occurrence).</summary>
        public FreewayFaceSet(FreewayDocument document, object owner)
        {
            Document = document;
            Owner = owner;
        }

        public FreewayDocument Document { get; private set; }

        /// <summary>What the set is kept under.</summary>
        public object Owner { get; private set; }

        private readonly List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> mFaceIds = new List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>();

        /// <summary>The tags of the set's faces.</summary>
        public List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> Faces
        {
            get { return mFaceIds; }
        }

        public void AddFace(Autodesk.Catalyst.Freeway.Components.FITag.TagIdType face)
        {
            if (!mFaceIds.Contains(face))
                mFaceIds.Add(face);
        }
    }
}
