// Stand-in for the modeller's object model: the top-level surface groups of a component, shown in the
// browser as the surfaces node under the component (a browser object, its path the occurrence's, the
// component and itself) while it holds a group; a group added or removed is told through the
// browser-object events (the first brings the surfaces node, the last takes it away).
using System.Collections;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySurfaceGroups : IEnumerable<FreewaySurfaceGroup>, IFreewayBrowserObject
    {
        /// <summary>The name the browser shows for the component's surface groups.</summary>
        public string FreewayDisplayName { get; set; } = "Surfaces";

        private readonly List<FreewaySurfaceGroup> mGroups = new List<FreewaySurfaceGroup>();
        private readonly FreewayComponent mComponent;

        public FreewaySurfaceGroups(FreewayComponent component)
        {
            mComponent = component;
        }

        public int Count
        {
            get { return mGroups.Count; }
        }

        /// <summary>Adds a group at the top level: a group put back keeps its kind, one never placed is the
        /// component's default group.</summary>
        public void Add(FreewaySurfaceGroup group)
        {
            Add(group, group.mIsDefault == false);
        }

        /// <summary>Adds a group at the top level of the component (it has no parent group);
        /// isNonDefault is false for the component's default group.</summary>
        public void Add(FreewaySurfaceGroup group, bool isNonDefault)
        {
            mGroups.Add(group);
            group.FreewayComponent = mComponent;
            group.Parent = null;
            group.mIsDefault = !isNonDefault;
            if (mGroups.Count == 1)
                Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectAddEvent(mComponent.Document, this, mComponent);
            else
                Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectAddEvent(mComponent.Document, group, this);
        }

        public bool Remove(FreewaySurfaceGroup group)
        {
            if (!mGroups.Remove(group))
                return false;
            Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectRemoveEvent(mComponent.Document, group, this);
            if (mGroups.Count == 0)
                Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectRemoveEvent(mComponent.Document, this, mComponent);
            return true;
        }

        public IEnumerator<FreewaySurfaceGroup> GetEnumerator()
        {
            return mGroups.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    
        /// <summary>The component the groups belong to.</summary>
        public FreewayComponent FreewayComponent
        {
            get { return mComponent; }
        }
        /// <summary>The bodies of all the top-level groups.</summary>
        public IEnumerable<FreewayBody> Bodies
        {
            get
            {
                foreach (FreewaySurfaceGroup group in mGroups)
                    foreach (FreewayBody body in group.Bodies)
                        yield return body;
            }
        }

        /// <summary>The group of the given kind under the parent group (null: at the top level), or null.</summary>
        public FreewaySurfaceGroup GetSpecialSurfaceGroup(FreewaySurfaceGroup parent, SurfaceGroupType type)
        {
            if (parent != null)
                return parent.GetSpecialSurfaceGroup(type);
            foreach (FreewaySurfaceGroup group in mGroups)
            {
                if (group.SurfaceGroupType == type)
                    return group;
            }
            return null;
        }

        /// <summary>The component's default group, or null.</summary>
        public FreewaySurfaceGroup GetDefaultGroup()
        {
            foreach (FreewaySurfaceGroup group in mGroups)
            {
                if (group.IsDefaultGroup())
                {
                    return group;
                }
            }
            return null;
        }
    
        #region browser: the surfaces node, holding the top-level groups
        public bool FreewayObjectVisible { get; set; } = true;
        string IFreewayBrowserObject.FreewayEditableName { get { return FreewayDisplayName; } set { FreewayDisplayName = value; } }
        void IFreewayBrowserObject.ToggleVisibility() { FreewayObjectVisible = !FreewayObjectVisible; }
        List<IFreewayBrowserObject> IFreewayBrowserObject.BrowseableObjects() { return mGroups.ConvertAll<IFreewayBrowserObject>(g => g); }
        Autodesk.Catalyst.Components.Core.Utility.PathedObject IFreewayBrowserObject.GetPathForBrowserNode(Autodesk.Catalyst.Components.Core.Utility.PathedObject browserOccurencePath) { return new Autodesk.Catalyst.Components.Core.Utility.PathedObject(new List<object>(browserOccurencePath) { mComponent, this }); }
        Dictionary<string, string> IFreewayBrowserObject.Info() { return new Dictionary<string, string>(); }
        BrowserNodeType IFreewayBrowserObject.BrowserNodeType() { return BrowserNodeType.Surfaces; }
        object IFreewayBrowserObject.BrowserParent() { return mComponent; }
        bool IFreewayBrowserObject.IsGroupNodeEmpty() { return mGroups.Count == 0; }
        #endregion
    }
}
