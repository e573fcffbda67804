// Stand-in for the modeller's object model: a feature on a component's timeline.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayFeature : Autodesk.Catalyst.Components.Interfaces.Storage.StorageObject, Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject, Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayFeatureObject
    {
        public FreewayFeature()
            : base((Autodesk.Catalyst.Components.Interfaces.Storage.IStorageProvider)null)
        {
        }

        public FreewayFeatureType FeatureType { get; set; }
    
        /// <summary>The feature's number in its component.</summary>
        public int FeatureId { get; set; }

        public FreewayFeature Clone()
        {
            return (FreewayFeature)MemberwiseClone();
        }

        /// <summary>Writes this feature's state onto the other feature.</summary>
        public void CopyTo(FreewayFeature feature)
        {
            feature.FeatureType = FeatureType;
            feature.FeatureId = FeatureId;
        }

        private readonly System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> mFaces = new System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>();

        /// <summary>The component the feature is in.</summary>
        public FreewayComponent Component { get; set; }

        /// <summary>The number of the feature this one was made from; 0 for none.</summary>
        public int ParentId { get; set; }

        /// <summary>The faces the feature made.</summary>
        public System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> Faces
        {
            get { return mFaces; }
        }

        public void AddFace(Autodesk.Catalyst.Freeway.Components.FITag.TagIdType face)
        {
            if (!mFaces.Contains(face))
                mFaces.Add(face);
        }

        public void RemoveFace(Autodesk.Catalyst.Freeway.Components.FITag.TagIdType face)
        {
            mFaces.Remove(face);
        }

        /// <summary>The feature's face of the tag, or null.</summary>
        public Autodesk.Catalyst.Freeway.Components.FITag.TagIdType GetFaceFromId(Autodesk.Catalyst.Freeway.Components.FITag.TagIdType face)
        {
            return mFaces.Contains(face) ? face : null;
        }

        /// <summary>A text dump of the feature for debugging.</summary>
        public string DebugDump()
        {
            return "Feature " + FeatureId + " (" + FeatureType + "), parent " + ParentId + ", " + mFaces.Count + " faces";
        }
        #region browser
        private FreewayFaceCount mFaceCount;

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

        /// <summary>Under a feature the browser shows the count of its faces.</summary>
        public System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject> BrowseableObjects()
        {
            if (mFaceCount == null)
                mFaceCount = new FreewayFaceCount(this);
            return new System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject> { mFaceCount };
        }

        public Autodesk.Catalyst.Components.Core.Utility.PathedObject GetPathForBrowserNode(Autodesk.Catalyst.Components.Core.Utility.PathedObject browserOccurencePath)
        {
            return new Autodesk.Catalyst.Components.Core.Utility.PathedObject(new System.Collections.Generic.List<object>(browserOccurencePath) { this });
        }

        public System.Collections.Generic.Dictionary<string, string> Info()
        {
            return new System.Collections.Generic.Dictionary<string, string>();
        }

        public Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.BrowserNodeType BrowserNodeType()
        {
            return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.BrowserNodeType.Feature;
        }

        public object BrowserParent()
        {
            return Component;
        }

        public bool IsGroupNodeEmpty()
        {
            return false;
        }
        #endregion

        #region feature
        /// <summary>The faces of the component's bodies that carry the feature's face tags.</summary>
        public System.Collections.Generic.List<object> GetFeatureFaces()
        {
            System.Collections.Generic.List<object> faces = new System.Collections.Generic.List<object>();
            if (Component == null)
                return faces;
            foreach (object body in Component.Bodies)
            {
                FreewayBody freewayBody = body as FreewayBody;
                if (freewayBody == null)
                    continue;
                foreach (Autodesk.Catalyst.Freeway.Components.FITag.TagIdType tag in mFaces)
                {
                    FreewayFace face = freewayBody.GetFaceFromTag(tag);
                    if (face != null)
                        faces.Add(face);
                }
            }
            return faces;
        }

        public bool ContainsFace(Autodesk.Catalyst.Components.Body.Objects.Face face)
        {
            return GetFeatureFaces().Contains(face);
        }

        public int GetFaceCount()
        {
            return GetFeatureFaces().Count;
        }

        /// <summary>The modeller's feature knows its edit command; the stand-in names none.</summary>
        public bool IsSmartEditableFeature(out string commandId)
        {
            commandId = null;
            return false;
        }

        /// <summary>The modeller's feature knows its copy command; the stand-in names none.</summary>
        public bool IsCopyable(out string commandId)
        {
            commandId = null;
            return false;
        }

        /// <summary>Whether the feature only records surfaces.</summary>
        public bool IsWeak { get; set; }

        /// <summary>Whether the feature made surfaces rather than solids.</summary>
        public bool IsSurfaceFeature { get; set; }

        /// <summary>Editing runs the feature's command in the modeller's UI, which is not here.</summary>
        public void Edit()
        {
        }
        #endregion

        /// <summary>The pattern the feature is repeated by, or null.</summary>
        public FreewayFeature Parent { get; set; }

        public string ExternalName { get; set; }

        private readonly System.Collections.Generic.List<FreewayRelationship> mInternalConstraints = new System.Collections.Generic.List<FreewayRelationship>();

        /// <summary>The relationships the feature keeps among its own faces.</summary>
        public System.Collections.Generic.List<FreewayRelationship> InternalConstraints
        {
            get { return mInternalConstraints; }
        }

        /// <summary>Works out the feature's own relationships from its geometry (the kernel's; none here).</summary>
        public void PopulateInternalConstraints()
        {
        }
    }
}
