// Stand-in for the freeform (alias) kernel's utilities: the alias server does not start here and no
// body has periodic faces.
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIFreeformCommonModel
{
    public static class FIAliasUtility
    {
        /// <summary>Whether periodic (closed) faces meet at the tagged edge; none here.</summary>
        public static bool HasPeriodicFacesConnected(TagIdType edgeTag)
        {
            return false;
        }

        /// <summary>Splits the periodic faces at the tagged edge; false, as there is no kernel here.</summary>
        public static bool SplitPeriodicFacesConnected(TagIdType edgeTag)
        {
            return false;
        }
    }
}
