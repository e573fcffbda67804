// Stand-in for the modeller's object model: a work plane of a component; the browser shows it (a browser object).
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayWorkPlane : WorkPlane, IFreewayBrowserObject
    {
        /// <summary>The name the modeller shows for it.</summary>
        public string FreewayName { get; set; }

        /// <summary>The name shown for the work plane (its browser name).</summary>
        public string FreewayDisplayName
        {
            get { return FreewayName; }
        }

        public FreewayWorkPlane(FreewayComponent component, BoundedPlane location)
        {
            Component = component;
            Location = location;
        }

        /// <summary>An origin plane: it stays where it is.</summary>
        public bool Fixed { get; set; }

        /// <summary>Puts the plane at the new place.</summary>
        public void SetNewGeometry(BoundedPlane location)
        {
            Location = location;
        }

        /// <summary>The work-geometry group the plane is listed under, or null.</summary>
        public FreewayWorkGeometries WorkGeometries { get; set; }

        /// <summary>The work-geometry group, or (in none) the component the browser lists the plane under.</summary>
        public object BrowserParent()
        {
            return (object)WorkGeometries ?? Component;
        }

        #region browser
        // a work plane node: its name, its own visibility, nothing under it
        string IFreewayBrowserObject.FreewayDisplayName { get { return FreewayName; } set { FreewayName = value; } }
        string IFreewayBrowserObject.FreewayEditableName { get { return FreewayName; } set { FreewayName = value; } }
        bool IFreewayBrowserObject.FreewayObjectVisible { get { return Visible; } set { Visible = value; } }
        void IFreewayBrowserObject.ToggleVisibility() { Visible = !Visible; }
        List<IFreewayBrowserObject> IFreewayBrowserObject.BrowseableObjects() { return new List<IFreewayBrowserObject>(); }
        PathedObject IFreewayBrowserObject.GetPathForBrowserNode(PathedObject browserOccurencePath) { return new PathedObject(new List<object>(browserOccurencePath) { this }); }
        Dictionary<string, string> IFreewayBrowserObject.Info() { return new Dictionary<string, string>(); }
        BrowserNodeType IFreewayBrowserObject.BrowserNodeType() { return BrowserNodeType.WorkPlane; }
        bool IFreewayBrowserObject.IsGroupNodeEmpty() { return false; }
        #endregion
    }
}
