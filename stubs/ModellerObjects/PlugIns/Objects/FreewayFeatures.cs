// Stand-in for the modeller's object model: the features of a component, in timeline order.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayFeatures : IEnumerable
    {
        private readonly List<FreewayFeature> mFeatures = new List<FreewayFeature>();

        public void Add(FreewayFeature feature)
        {
            mFeatures.Add(feature);
        }

        public IEnumerator GetEnumerator()
        {
            return mFeatures.GetEnumerator();
        }
    }
}
