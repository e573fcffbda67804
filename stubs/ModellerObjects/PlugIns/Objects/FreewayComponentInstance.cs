// Stand-in for the modeller's object model: a placement of a component, with its name and its
// transform into the parent component.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayComponentInstance : ComponentInstance, Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserContextForComponentInstance
    {
        public string FreewayDisplayName { get; set; }

        /// <summary>Places the instance in its parent (for a preview as well: the preview shows the placement).</summary>
        public void SetChildToParentTransform(Matrix3d transform, bool preview)
        {
            ChildToParentTransform = transform;
        }

        /// <summary>The material the instance overrides its component's with, or null.</summary>

        public ProteinMaterialResolution ProteinMaterialResolution { get; set; }

        public bool IsGrounded()
        {
            return Grounded;
        }

        /// <summary>Grounds or releases the instance (the second flag is passed true by callers; for a
        /// preview as well).</summary>
        public void SetGround(bool ground, bool flag, bool preview)
        {
            Grounded = ground;
        }

        /// <summary>The occurrence paths of the instance, as its last move found them.</summary>
        public System.Collections.Generic.List<FreewayOccurrencePath> OccPathList { get; set; }
    
        /// <summary>The material (style) the instance shows.</summary>
        public Material Material { get; set; }

        public MaterialResolution MaterialResolution { get; set; }

        public double Opacity { get; set; } = 1.0;
    }
}
