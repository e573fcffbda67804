// Stand-in for the modeller's object model: a body of the design; its tag comes from the provider
// information the modeller keeps on it; the browser shows it (a browser object), under its surface group
// while the group holds it.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayBody : Body, IFreewayBrowserObject
    {
        public FreewayBody(Bodies bodies)
            : base(bodies)
        {
        }

        public TagIdType Tag
        {
            get
            {
                FreewayProviderInformationForBody info = ProviderInformation as FreewayProviderInformationForBody;
                return info != null ? info.mBodyID : null;
            }
        }

        public FreewayBodyType BodyType { get; set; }

        /// <summary>The body's name in the modeller's browser.</summary>
        public string FreewayName { get; set; }

        /// <summary>The name shown for the body (its browser name).</summary>
        public string FreewayDisplayName
        {
            get { return FreewayName; }
        }
    
        /// <summary>The kernel's kind of the body.</summary>
        public FreewayASMBodyType ASMBodyType { get; set; }

        /// <summary>The surface group the body is in, or null.</summary>
        public FreewaySurfaceGroup Group { get; set; }

        public Autodesk.Catalyst.Components.Interfaces.Core.PhysicalProperty PhysicalProperty { get; set; }

        public Autodesk.Catalyst.Components.Interfaces.Core.ProteinMaterial ProteinMaterial { get; set; }

        public Autodesk.Catalyst.Components.Interfaces.Core.Material Material { get; set; }

        /// <summary>Gives the body the physical property and the material it shows.</summary>
        public void ApplyPhysicalProperty(Autodesk.Catalyst.Components.Interfaces.Core.PhysicalProperty property, Autodesk.Catalyst.Components.Interfaces.Core.Material material)
        {
            PhysicalProperty = property;
            Material = material;
        }

        /// <summary>Gives the body the physical property and the library material it shows.</summary>
        public void ApplyProteinPhysicalProperty(Autodesk.Catalyst.Components.Interfaces.Core.PhysicalProperty property, Autodesk.Catalyst.Components.Interfaces.Core.ProteinMaterial material)
        {
            PhysicalProperty = property;
            ProteinMaterial = material;
        }

        /// <summary>The body's face of the tag, or null (the kernel holds no faces here).</summary>
        public FreewayFace GetFaceFromTag(TagIdType tag)
        {
            return null;
        }

        /// <summary>The body's edge of the tag, or null (the kernel holds no edges here).</summary>
        public Autodesk.Catalyst.Components.Body.Objects.Edge GetEdgeFromTag(TagIdType tag)
        {
            return null;
        }
        /// <summary>Whether the body is a quilt (stitched surfaces, not a solid).</summary>
        public bool IsQuilt()
        {
            return BodyType == FreewayBodyType.Sheet || BodyType == FreewayBodyType.SheetBody;
        }

        /// <summary>Whether it is a surface body (an open sheet), not a solid.</summary>
        public override bool IsSurface()
        {
            return IsQuilt();
        }

        /// <summary>Whether it is a solid (encloses a volume): a sheet body is not.</summary>
        public override bool IsSolid()
        {
            return !IsQuilt();
        }

        /// <summary>Whether the kernel holds a body for it (a body being made has none yet).</summary>
        public bool HasASMBody()
        {
            return ASMBodyMade;
        }

        public bool ASMBodyMade { get; set; } = true;

        /// <summary>True for a surface body whose faces are not stitched together (the kernel's answer; no kernel here).</summary>
        public bool IsUnstitchedSurface()
        {
            return false;
        }

        #region browser
        // a body node: its name, its own visibility, nothing under it; under the surface group holding it, else its component
        string IFreewayBrowserObject.FreewayDisplayName { get { return FreewayName; } set { FreewayName = value; } }
        string IFreewayBrowserObject.FreewayEditableName { get { return FreewayName; } set { FreewayName = value; } }
        bool IFreewayBrowserObject.FreewayObjectVisible { get { return Visible; } set { Visible = value; } }
        void IFreewayBrowserObject.ToggleVisibility() { Visible = !Visible; }
        List<IFreewayBrowserObject> IFreewayBrowserObject.BrowseableObjects() { return new List<IFreewayBrowserObject>(); }
        PathedObject IFreewayBrowserObject.GetPathForBrowserNode(PathedObject browserOccurencePath) { return new PathedObject(new List<object>(browserOccurencePath) { this }); }
        Dictionary<string, string> IFreewayBrowserObject.Info() { return new Dictionary<string, string>(); }
        BrowserNodeType IFreewayBrowserObject.BrowserNodeType() { return BrowserNodeType.Body; }
        object IFreewayBrowserObject.BrowserParent() { return Group != null && System.Linq.Enumerable.Contains(Group.Bodies, this) ? (object)Group : Owner; }
        bool IFreewayBrowserObject.IsGroupNodeEmpty() { return false; }
        #endregion
    }
}
