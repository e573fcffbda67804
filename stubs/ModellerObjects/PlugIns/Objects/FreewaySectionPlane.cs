// Stand-in for the modeller's object model: FreewaySectionPlane, shown in the browser under its section
// group (a browser object); deleted (its storage state, as an undo leaves it) it leaves the group, restored
// it comes back.
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySectionPlane : Autodesk.Catalyst.Components.Model.Objects.SectionPlane, IFreewayBrowserObject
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

        protected override void _StorageStateChangedToDeleted()
        {
            if (Group != null)
                Group.Remove(this);
        }

        protected override void _StorageStateChangedFromDeleted()
        {
            if (Group != null)
                Group.Add(this);
        }

        #region browser: a section plane, holding nothing
        bool IFreewayBrowserObject.FreewayObjectVisible { get { return Visible; } set { Visible = value; } }
        string IFreewayBrowserObject.FreewayEditableName { get { return FreewayDisplayName; } set { FreewayDisplayName = value; } }
        void IFreewayBrowserObject.ToggleVisibility() { Visible = !Visible; }
        List<IFreewayBrowserObject> IFreewayBrowserObject.BrowseableObjects() { return new List<IFreewayBrowserObject>(); }
        Autodesk.Catalyst.Components.Core.Utility.PathedObject IFreewayBrowserObject.GetPathForBrowserNode(Autodesk.Catalyst.Components.Core.Utility.PathedObject browserOccurencePath) { return new Autodesk.Catalyst.Components.Core.Utility.PathedObject(new List<object>(browserOccurencePath) { this }); }
        Dictionary<string, string> IFreewayBrowserObject.Info() { return new Dictionary<string, string>(); }
        BrowserNodeType IFreewayBrowserObject.BrowserNodeType() { return BrowserNodeType.SectionPlane; }
        bool IFreewayBrowserObject.IsGroupNodeEmpty() { return false; }
        #endregion
    }
}
