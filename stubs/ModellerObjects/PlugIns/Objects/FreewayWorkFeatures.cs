// Stand-in for the modeller's object model: a folder of a component's work features (its work
// planes, axes and points, or those of its origin), shown or hidden together. A work feature added to
// or removed from the component's own folder is told to the browser (the object events); the origin's
// folder is a browser object, which the browser always shows under the component.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayWorkFeatures : System.Collections.IEnumerable, IFreewayBrowserObject
    {
        private bool mVisible = true;
        private readonly System.Collections.Generic.List<object> mFeatures = new System.Collections.Generic.List<object>();

        /// <summary>The component whose work features these are (none for its origin's).</summary>
        public FreewayComponent Owner { get; set; }

        public void Add(object feature)
        {
            mFeatures.Add(feature);
            if (Owner != null)
                Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectAddEvent(Owner.Document, feature, Owner);
        }

        /// <summary>Whether the folder holds the work feature.</summary>
        public bool Find(object feature)
        {
            return mFeatures.Contains(feature);
        }

        public bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; }
        }

        public bool Remove(object feature)
        {
            if (!mFeatures.Remove(feature))
                return false;
            if (Owner != null)
                Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectRemoveEvent(Owner.Document, feature, Owner);
            return true;
        }

        /// <summary>The work features, in the order they were added.</summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return mFeatures.GetEnumerator();
        }

        #region browser: the origin folder, holding the origin's work features
        public string FreewayDisplayName { get; set; } = "Origin";
        string IFreewayBrowserObject.FreewayEditableName { get { return FreewayDisplayName; } set { FreewayDisplayName = value; } }
        bool IFreewayBrowserObject.FreewayObjectVisible { get { return Visible; } set { Visible = value; } }
        void IFreewayBrowserObject.ToggleVisibility() { Visible = !Visible; }
        List<IFreewayBrowserObject> IFreewayBrowserObject.BrowseableObjects() { return mFeatures.OfType<IFreewayBrowserObject>().ToList(); }
        Autodesk.Catalyst.Components.Core.Utility.PathedObject IFreewayBrowserObject.GetPathForBrowserNode(Autodesk.Catalyst.Components.Core.Utility.PathedObject browserOccurencePath) { return new Autodesk.Catalyst.Components.Core.Utility.PathedObject(new List<object>(browserOccurencePath) { this }); }
        Dictionary<string, string> IFreewayBrowserObject.Info() { return new Dictionary<string, string>(); }
        BrowserNodeType IFreewayBrowserObject.BrowserNodeType() { return BrowserNodeType.OriginFolder; }
        object IFreewayBrowserObject.BrowserParent() { return Owner; }
        bool IFreewayBrowserObject.IsGroupNodeEmpty() { return false; }
        #endregion
    }
}
