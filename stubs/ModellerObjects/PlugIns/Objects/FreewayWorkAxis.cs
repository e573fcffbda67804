// Stand-in for the modeller's object model: a work axis of a component; the browser shows it (a browser object).
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayWorkAxis : WorkAxis, IFreewayBrowserObject
    {
        /// <summary>The name the modeller shows for it.</summary>
        public string FreewayName { get; set; }

        public FreewayWorkAxis(FreewayComponent component, Line3d location)
        {
            Component = component;
            Location = location;
        }

        /// <summary>Puts the axis at the new place.</summary>
        public void SetNewGeometry(Line3d location)
        {
            Location = location;
        }

        /// <summary>Redraws the axis; there is no display here.</summary>
        public void Update()
        {
        }

        #region browser
        // a work axis node: its name, its own visibility, nothing under it
        string IFreewayBrowserObject.FreewayDisplayName { get { return FreewayName; } set { FreewayName = value; } }
        string IFreewayBrowserObject.FreewayEditableName { get { return FreewayName; } set { FreewayName = value; } }
        bool IFreewayBrowserObject.FreewayObjectVisible { get { return Visible; } set { Visible = value; } }
        void IFreewayBrowserObject.ToggleVisibility() { Visible = !Visible; }
        List<IFreewayBrowserObject> IFreewayBrowserObject.BrowseableObjects() { return new List<IFreewayBrowserObject>(); }
        PathedObject IFreewayBrowserObject.GetPathForBrowserNode(PathedObject browserOccurencePath) { return new PathedObject(new List<object>(browserOccurencePath) { this }); }
        Dictionary<string, string> IFreewayBrowserObject.Info() { return new Dictionary<string, string>(); }
        BrowserNodeType IFreewayBrowserObject.BrowserNodeType() { return BrowserNodeType.WorkAxis; }
        object IFreewayBrowserObject.BrowserParent() { return Component; }
        bool IFreewayBrowserObject.IsGroupNodeEmpty() { return false; }
        #endregion
    }
}
