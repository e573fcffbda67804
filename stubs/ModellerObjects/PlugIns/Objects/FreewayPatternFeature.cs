// Stand-in for the modeller's object model: a pattern feature and its occurrences.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayPatternFeature : FreewayFeature
    {
        private readonly List<FreewayPatternOccurrence> mOccurrences = new List<FreewayPatternOccurrence>();

        public List<FreewayPatternOccurrence> Occurrences
        {
            get { return mOccurrences; }
        }
    }
}
