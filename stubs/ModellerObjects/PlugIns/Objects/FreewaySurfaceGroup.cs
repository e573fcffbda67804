// Stand-in for the modeller's object model: FreewaySurfaceGroup, a group of a component's
// surfaces, at the top level of the component or nested in another group; shown in the browser (a
// browser object, its path its parent's and itself) under its parent group or the component's surfaces
// node, holding its groups and its bodies. A group nested or taken out, and a body put in or taken out,
// are told through the browser-object events (a body taken out but kept by its component goes back under
// the component).
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySurfaceGroup : Autodesk.Catalyst.Components.Interfaces.Cloning.IPasteContainer, IFreewayBrowserObject
    {
        /// <summary>The name the modeller shows for it.</summary>
        public string FreewayName { get; set; }

        private readonly List<FreewaySurfaceGroup> mGroups = new List<FreewaySurfaceGroup>();
        internal bool? mIsDefault; // its kind, from its first placing at the top level of its component

        public FreewaySurfaceGroup()
        {
        }

        public FreewaySurfaceGroup(FreewayComponent component)
        {
            FreewayComponent = component;
        }

        /// <summary>The component the group belongs to.</summary>
        public FreewayComponent FreewayComponent { get; set; }

        /// <summary>The group it is nested in; null at the top level of the component.</summary>
        public FreewaySurfaceGroup Parent { get; set; }

        /// <summary>Nests a group in this one.</summary>
        public void Add(FreewaySurfaceGroup group)
        {
            mGroups.Add(group);
            group.Parent = this;
            group.FreewayComponent = FreewayComponent;
            if (FreewayComponent != null)
                Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectAddEvent(FreewayComponent.Document, group, this);
        }

        public bool Remove(FreewaySurfaceGroup group)
        {
            if (!mGroups.Remove(group))
                return false;
            if (FreewayComponent != null)
                Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectRemoveEvent(FreewayComponent.Document, group, this);
            return true;
        }

        /// <summary>Whether the group may be dropped: it holds no bodies and no groups and is not the default group.</summary>
        public bool IsPurgeable()
        {
            return BodyCount == 0 && mGroups.Count == 0 && !IsDefaultGroup();
        }

        /// <summary>Whether it is the component's default group.</summary>
        public bool IsDefaultGroup()
        {
            return mIsDefault == true;
        }
    
        private readonly List<FreewayBody> mBodies = new List<FreewayBody>();

        /// <summary>Whether the group is shown.</summary>
        public bool Visible { get; set; } = true;

        /// <summary>The kind of group.</summary>
        public SurfaceGroupType SurfaceGroupType { get; set; }

        /// <summary>The bodies in the group itself.</summary>
        public int BodyCount
        {
            get { return mBodies.Count; }
        }

        /// <summary>The groups nested in this one, at any depth.</summary>
        public int TotalGroupCount
        {
            get
            {
                int count = mGroups.Count;
                foreach (FreewaySurfaceGroup group in mGroups)
                    count += group.TotalGroupCount;
                return count;
            }
        }

        /// <summary>The group of the kind nested directly in this one, or null.</summary>
        public FreewaySurfaceGroup GetSpecialSurfaceGroup(SurfaceGroupType type)
        {
            return mGroups.Find(g => g.SurfaceGroupType == type);
        }

        /// <summary>Puts the body in the group, before or after the reference body (at the end when there is none).</summary>
        public void Add(FreewayBody body, FreewayBody reference, Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition position)
        {
            if (body.Group != null && body.Group != this)
                body.Group.mBodies.Remove(body);
            mBodies.Remove(body);
            int index = reference == null ? -1 : mBodies.IndexOf(reference);
            bool before = position == Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition.eBefore
                || position == Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition.Before;
            if (index < 0)
                mBodies.Add(body);
            else
                mBodies.Insert(before ? index : index + 1, body);
            body.Group = this;
            Moved(body);
        }
    
        /// <summary>Takes the body out of the group.</summary>
        public bool Remove(FreewayBody body)
        {
            bool removed = mBodies.Remove(body);
            if (removed && body.Group == this)
                body.Group = null;
            if (removed)
                Moved(body);
            return removed;
        }

        /// <summary>Tells the browser the body moved: its node leaves where it was and, while its component keeps
        /// it, comes back under the group holding it (or the component).</summary>
        private void Moved(FreewayBody body)
        {
            if (FreewayComponent == null)
                return;
            Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectRemoveEvent(FreewayComponent.Document, body, this);
            Autodesk.Catalyst.Components.Model.Objects.ComponentDefinition owner = body.Owner as Autodesk.Catalyst.Components.Model.Objects.ComponentDefinition;
            if (owner != null && System.Linq.Enumerable.Contains(owner.Bodies, body))
                Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectAddEvent(FreewayComponent.Document, body, ((IFreewayBrowserObject)body).BrowserParent());
        }

        /// <summary>Takes in the pasted bodies, the cloning service's latest copies: its component takes them (with
        /// what was pasted with them), and each goes into the group.</summary>
        public void Paste(Autodesk.Catalyst.Components.Interfaces.Cloning.PasteContainerContext context)
        {
            FreewayComponent.Paste(context);
            foreach (object pasted in Autodesk.Catalyst.Components.Framework.Utilities.CloneManager.Instance.ClonedObjects)
                if (pasted is FreewayBody)
                    Add((FreewayBody)pasted, null, Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition.None);
        }
        /// <summary>The bodies in the group itself.</summary>
        public IEnumerable<FreewayBody> Bodies
        {
            get { return mBodies; }
        }

        #region browser: a surface group, holding its groups and its bodies
        string IFreewayBrowserObject.FreewayDisplayName { get { return FreewayName; } set { FreewayName = value; } }
        bool IFreewayBrowserObject.FreewayObjectVisible { get { return Visible; } set { Visible = value; } }
        string IFreewayBrowserObject.FreewayEditableName { get { return FreewayName; } set { FreewayName = value; } }
        void IFreewayBrowserObject.ToggleVisibility() { Visible = !Visible; }
        List<IFreewayBrowserObject> IFreewayBrowserObject.BrowseableObjects()
        {
            List<IFreewayBrowserObject> objects = mGroups.ConvertAll<IFreewayBrowserObject>(g => g);
            objects.AddRange(mBodies.ConvertAll<IFreewayBrowserObject>(b => b));
            return objects;
        }
        Autodesk.Catalyst.Components.Core.Utility.PathedObject IFreewayBrowserObject.GetPathForBrowserNode(Autodesk.Catalyst.Components.Core.Utility.PathedObject browserOccurencePath) { return new Autodesk.Catalyst.Components.Core.Utility.PathedObject(new List<object>(((IFreewayBrowserObject)((IFreewayBrowserObject)this).BrowserParent()).GetPathForBrowserNode(browserOccurencePath)) { this }); }
        Dictionary<string, string> IFreewayBrowserObject.Info() { return new Dictionary<string, string>(); }
        BrowserNodeType IFreewayBrowserObject.BrowserNodeType() { return BrowserNodeType.SurfaceGroup; }
        object IFreewayBrowserObject.BrowserParent() { return Parent != null ? (object)Parent : FreewayComponent.FreewaySurfaceGroups; }
        bool IFreewayBrowserObject.IsGroupNodeEmpty() { return false; }
        #endregion
    }
}
