// Stand-in for the modeller's object model: the section planes of a component. A plane held but
// deleted (its storage state, as an undo leaves it) is not listed; a plane is held once.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Interfaces.Storage;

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
            if (!mPlanes.Contains(plane))
                mPlanes.Add(plane);
            plane.Group = this;
        }

        public bool Remove(FreewaySectionPlane plane)
        {
            return mPlanes.Remove(plane);
        }

        public IEnumerator<FreewaySectionPlane> GetEnumerator()
        {
            return mPlanes.Where(p => p._StorageState != StorageObjectStates.Deleted).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        /// <summary>The component the section planes belong to.</summary>
        public object Owner { get; set; }

        public int Count
        {
            get { return mPlanes.Count(p => p._StorageState != StorageObjectStates.Deleted); }
        }
    }
}
