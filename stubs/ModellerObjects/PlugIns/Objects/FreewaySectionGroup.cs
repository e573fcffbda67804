// Stand-in for the modeller's object model: the section planes of a component, shown in the browser as a
// group under the component (a browser object) while it holds a plane. A plane joins it when added and
// leaves it when removed or deleted (its storage state, as an undo leaves it), and comes back when restored;
// the section-plane events tell each (a plane leaving is still counted then). A plane is held once.
using System.Collections;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Model.Events;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySectionGroup : Autodesk.Catalyst.Components.Model.Objects.SectionGroup, IEnumerable<FreewaySectionPlane>, IFreewayBrowserObject
    {
        public override void Add(Autodesk.Catalyst.Components.Model.Objects.SectionPlane plane)
        {
            Add((FreewaySectionPlane)plane);
        }

        private readonly List<FreewaySectionPlane> mPlanes = new List<FreewaySectionPlane>();

        public void Add(FreewaySectionPlane plane)
        {
            plane.Group = this;
            if (mPlanes.Contains(plane))
                return;
            mPlanes.Add(plane);
            Fire(plane, true);
        }

        public bool Remove(FreewaySectionPlane plane)
        {
            if (mPlanes.Contains(plane))
                Fire(plane, false);
            return mPlanes.Remove(plane);
        }

        private void Fire(FreewaySectionPlane plane, bool added)
        {
            FreewayComponent owner = Owner as FreewayComponent;
            Autodesk.Catalyst.Components.Framework.Objects.Application application = owner == null ? null : owner.Application;
            SectionPlaneEvents events = application == null ? null : application.EventManager["Catalyst-Events-SectionPlane"] as SectionPlaneEvents;
            if (events != null)
                events.Fire(new SectionPlaneEventContexts(application) { Sender = this, Document = owner.Document, SectionPlane = plane }, added);
        }

        public IEnumerator<FreewaySectionPlane> GetEnumerator()
        {
            return mPlanes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        /// <summary>The component the section planes belong to.</summary>
        public object Owner { get; set; }

        public int Count
        {
            get { return mPlanes.Count; }
        }

        #region browser: the section group, holding the section planes
        public string FreewayDisplayName { get; set; } = "Section Planes";
        public bool FreewayObjectVisible { get; set; } = true;
        string IFreewayBrowserObject.FreewayEditableName { get { return FreewayDisplayName; } set { FreewayDisplayName = value; } }
        void IFreewayBrowserObject.ToggleVisibility() { FreewayObjectVisible = !FreewayObjectVisible; }
        List<IFreewayBrowserObject> IFreewayBrowserObject.BrowseableObjects() { return mPlanes.ConvertAll<IFreewayBrowserObject>(p => p); }
        Autodesk.Catalyst.Components.Core.Utility.PathedObject IFreewayBrowserObject.GetPathForBrowserNode(Autodesk.Catalyst.Components.Core.Utility.PathedObject browserOccurencePath) { return new Autodesk.Catalyst.Components.Core.Utility.PathedObject(new List<object>(browserOccurencePath) { this }); }
        Dictionary<string, string> IFreewayBrowserObject.Info() { return new Dictionary<string, string>(); }
        BrowserNodeType IFreewayBrowserObject.BrowserNodeType() { return BrowserNodeType.FeatureGroup; }
        object IFreewayBrowserObject.BrowserParent() { return Owner; }
        bool IFreewayBrowserObject.IsGroupNodeEmpty() { return mPlanes.Count == 0; }
        #endregion
    }
}
