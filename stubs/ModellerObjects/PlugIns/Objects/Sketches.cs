// Stand-in for the modeller's object model: the sketches of a component; the browser shows them in a
// sketches group under the component (a browser object), told by the sketch events.
using System.Collections;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Events;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Sketches : IEnumerable, IFreewayBrowserObject
    {
        private readonly List<Sketch> mSketches = new List<Sketch>();

        public void Add(Sketch sketch)
        {
            mSketches.Add(sketch);
            Fire(sketch, true);
        }

        /// <summary>The sketch events say the sketch goes (it is still counted then), and it is taken out.</summary>
        public void Remove(Sketch sketch)
        {
            if (mSketches.Contains(sketch))
                Fire(sketch, false);
            mSketches.Remove(sketch);
        }

        private void Fire(Sketch sketch, bool added)
        {
            FreewayComponent owner = Owner as FreewayComponent;
            Autodesk.Catalyst.Components.Framework.Objects.Application application = owner == null ? null : owner.Application;
            SketchEvents events = application == null ? null : application.EventManager["Freeway-Sketch-Events-Sketch"] as SketchEvents;
            if (events != null)
                events.Fire(new SketchEventContext(application) { Sender = this, Document = owner.Document, Sketch = sketch }, added);
        }

        public int Count
        {
            get { return mSketches.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return mSketches.GetEnumerator();
        }
        /// <summary>The component the sketches belong to.</summary>
        public object Owner { get; set; }

        #region browser: the sketches group, holding the sketches
        public string FreewayDisplayName { get; set; } = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources.SketchesGroupName;
        public bool FreewayObjectVisible { get; set; } = true;
        string IFreewayBrowserObject.FreewayEditableName { get { return FreewayDisplayName; } set { FreewayDisplayName = value; } }
        void IFreewayBrowserObject.ToggleVisibility() { FreewayObjectVisible = !FreewayObjectVisible; }
        List<IFreewayBrowserObject> IFreewayBrowserObject.BrowseableObjects() { return mSketches.ConvertAll<IFreewayBrowserObject>(s => s); }
        Autodesk.Catalyst.Components.Core.Utility.PathedObject IFreewayBrowserObject.GetPathForBrowserNode(Autodesk.Catalyst.Components.Core.Utility.PathedObject browserOccurencePath) { return new Autodesk.Catalyst.Components.Core.Utility.PathedObject(new List<object>(browserOccurencePath) { this }); }
        Dictionary<string, string> IFreewayBrowserObject.Info() { return new Dictionary<string, string>(); }
        BrowserNodeType IFreewayBrowserObject.BrowserNodeType() { return BrowserNodeType.SketchGroup; }
        object IFreewayBrowserObject.BrowserParent() { return Owner; }
        bool IFreewayBrowserObject.IsGroupNodeEmpty() { return mSketches.Count == 0; }
        #endregion
    }
}
