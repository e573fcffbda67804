// Stand-in for the modeller's object model: the top-level surface groups of a component.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySurfaceGroups : IEnumerable<FreewaySurfaceGroup>
    {
        /// <summary>The name the browser shows for the component's surface groups.</summary>
        public string FreewayDisplayName { get; set; }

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

        /// <summary>Adds the component's default group.</summary>
        public void Add(FreewaySurfaceGroup group)
        {
            Add(group, false);
        }

        /// <summary>Adds a group at the top level of the component (it has no parent group);
        /// isNonDefault is false for the component's default group.</summary>
        public void Add(FreewaySurfaceGroup group, bool isNonDefault)
        {
            mGroups.Add(group);
            group.FreewayComponent = mComponent;
            group.Parent = null;
            group.mIsDefault = !isNonDefault;
        }

        public bool Remove(FreewaySurfaceGroup group)
        {
            return mGroups.Remove(group);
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
    }
}
