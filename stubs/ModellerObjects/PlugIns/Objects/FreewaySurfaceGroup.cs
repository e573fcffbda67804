// Stand-in for the modeller's object model: FreewaySurfaceGroup, a group of a component's
// surfaces, at the top level of the component or nested in another group.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySurfaceGroup
    {
        private readonly List<FreewaySurfaceGroup> mGroups = new List<FreewaySurfaceGroup>();
        internal bool mIsDefault;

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
        }

        public bool Remove(FreewaySurfaceGroup group)
        {
            return mGroups.Remove(group);
        }

        /// <summary>Whether it is the component's default group.</summary>
        public bool IsDefaultGroup()
        {
            return mIsDefault;
        }
    }
}
