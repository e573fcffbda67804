// Stand-in for the modeller's object model: FreewaySectionPlane.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySectionPlane
    {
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
