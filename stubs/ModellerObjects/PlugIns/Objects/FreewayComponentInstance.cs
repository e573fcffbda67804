// Stand-in for the modeller's object model: a placement of a component, with its name and its
// transform into the parent component.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayComponentInstance : ComponentInstance
    {
        public string FreewayDisplayName { get; set; }

        public Matrix3d ChildToParentTransform { get; set; }

        /// <summary>The material the instance overrides its component's with, or null.</summary>
        public ProteinMaterial ProteinMaterial { get; set; }

        public ProteinMaterialResolution ProteinMaterialResolution { get; set; }
    }
}
