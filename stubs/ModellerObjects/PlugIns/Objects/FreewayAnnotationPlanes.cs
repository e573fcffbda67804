// Stand-in for the modeller's object model: the annotation planes of a component.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayAnnotationPlanes : IEnumerable
    {
        private readonly List<FreewayAnnotationPlane> mPlanes = new List<FreewayAnnotationPlane>();

        public void Add(FreewayAnnotationPlane plane)
        {
            mPlanes.Add(plane);
        }

        public IEnumerator GetEnumerator()
        {
            return mPlanes.GetEnumerator();
        }
    }
}
