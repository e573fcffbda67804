// Stand-in for the modeller's object model: FreewaySectionPlane.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySectionPlane : Autodesk.Catalyst.Components.Model.Objects.SectionPlane
    {
        public FreewaySectionPlane()
        {
        }

        /// <summary>A plane of the component through the position, kept side away from the normal, caps in the material.</summary>
        public FreewaySectionPlane(Autodesk.Catalyst.Components.Model.Objects.ComponentDefinition owner, Autodesk.Catalyst.Components.Core.Math.Point3d position, Autodesk.Catalyst.Components.Core.Math.Vector3d normal, object capMaterial)
            : base(owner._StorageProvider)
        {
            Owner = owner;
            Position = position;
            Normal = normal;
            CapMaterial = capMaterial;
        }

        /// <summary>The material of the cut faces.</summary>
        public object CapMaterial { get; set; }

        /// <summary>The name the browser shows.</summary>
        public string FreewayDisplayName { get; set; }

        /// <summary>Whether the plane cuts the view.</summary>
        public bool Visible { get; set; } = true;

        /// <summary>The component the section plane belongs to.</summary>
        public Autodesk.Catalyst.Components.Model.Objects.ComponentDefinition Owner { get; set; }
        /// <summary>The section group the plane is in.</summary>
        public FreewaySectionGroup Group { get; set; }

        public object BrowserParent()
        {
            return Group;
        }
    }
}
