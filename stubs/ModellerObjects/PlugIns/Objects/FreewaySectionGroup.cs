// Stand-in for the modeller's object model: the section planes of a component.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySectionGroup : Autodesk.Catalyst.Components.Model.Objects.SectionGroup, IEnumerable<FreewaySectionPlane>
    {
        public override void Add(Autodesk.Catalyst.Components.Model.Objects.SectionPlane plane)
        {
            Add((FreewaySectionPlane)plane);
        }

        private readonly List<FreewaySectionPlane> mPlanes = new List<FreewaySectionPlane>();

        public void Add(FreewaySectionPlane plane)
        {
            mPlanes.Add(plane);
            plane.Group = this;
        }

        public bool Remove(FreewaySectionPlane plane)
        {
            return mPlanes.Remove(plane);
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
    }
}
