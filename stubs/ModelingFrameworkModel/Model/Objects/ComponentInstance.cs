// Stand-in for the modelling framework's model layer: one placement of a component definition.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ComponentInstance
    {
        /// <summary>The definition placed.</summary>
        public ComponentDefinition Child { get; set; }

        /// <summary>A grounded instance stays where it is when assembly constraints are solved.</summary>
        public bool Grounded { get; set; }

        /// <summary>Whether the instance is shown.</summary>
        public bool Visible { get; set; }

        /// <summary>The definition the instance is placed in (set when it is added there), or null.</summary>
        public ComponentDefinition Parent { get; set; }

        private Autodesk.Catalyst.Components.Core.Math.Matrix3d mChildToParentTransform = new Autodesk.Catalyst.Components.Core.Math.Matrix3d();

        /// <summary>The placement in the parent; a copy, so changing it changes nothing until it is set.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Matrix3d ChildToParentTransform
        {
            get { return Autodesk.Catalyst.Components.Core.Math.Matrix3d.Identity * mChildToParentTransform; }
            set { mChildToParentTransform = Autodesk.Catalyst.Components.Core.Math.Matrix3d.Identity * value; }
        }
    }
}
