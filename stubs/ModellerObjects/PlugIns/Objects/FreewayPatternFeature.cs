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

        private readonly Dictionary<int, FreewayPatternOccurrence> mOccurrenceDictionary = new Dictionary<int, FreewayPatternOccurrence>();

        /// <summary>The occurrences by their number.</summary>
        public Dictionary<int, FreewayPatternOccurrence> OccurrenceDictionary
        {
            get { return mOccurrenceDictionary; }
        }

        public void AddOccurrence(FreewayPatternOccurrence occurrence)
        {
            mOccurrences.Add(occurrence);
            mOccurrenceDictionary[occurrence.OccurrenceId] = occurrence;
        }

        /// <summary>The occurrence that holds the feature, or null.</summary>
        public FreewayPatternOccurrence GetChildFeatureOccurrence(int featureId)
        {
            foreach (FreewayPatternOccurrence occurrence in mOccurrences)
            {
                if (occurrence.Features.Exists(f => f.FeatureId == featureId))
                {
                    return occurrence;
                }
            }
            return null;
        }

        /// <summary>The id of the occurrence the pattern copies.</summary>
        public int OriginalOccurrenceId { get; set; }
    }
}
