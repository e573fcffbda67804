// Stand-in for the file server explorer's document framework: turns gathered versions into tree items.
using System.Collections.Generic;

namespace Connectivity.Explorer.Document
{
    public static class GathererHelper
    {
        public static List<EnhancedHierarchyItem> GetAllEnhanceHirarchyItemsFromGatherer(FileRelationshipGatherer gatherer)
        {
            return gatherer.Versions.ConvertAll(v => new EnhancedHierarchyItem(v));
        }
    }
}
