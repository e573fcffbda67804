// Stand-in for the modeller's object model: the annotation planes of a component.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayAnnotationPlanes : IEnumerable<FreewayAnnotationPlane>
    {
        private readonly List<FreewayAnnotationPlane> mPlanes = new List<FreewayAnnotationPlane>();

        public void Add(FreewayAnnotationPlane plane)
        {
            mPlanes.Add(plane);
        }

        public bool Remove(FreewayAnnotationPlane plane)
        {
            return mPlanes.Remove(plane);
        }

        public IEnumerator<FreewayAnnotationPlane> GetEnumerator()
        {
            return mPlanes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return mPlanes.GetEnumerator();
        }

        /// <summary>The plane new annotations go on, or null.</summary>
        public FreewayAnnotationPlane ActiveAnnotationPlane { get; set; }
    }
}
