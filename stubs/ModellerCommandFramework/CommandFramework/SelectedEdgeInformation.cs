// Stand-in for the modeller's command layer: a picked edge and its kernel tag.
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class SelectedEdgeInformation : SelectedEntityInformation
    {
        public SelectedEdgeInformation(PathedObject pathedObject, TagIdType edgeId)
            : base(pathedObject)
        {
            mEdgeId = edgeId;
        }

        public TagIdType mEdgeId;

        /// <summary>The same tag; the callers spell it both ways.</summary>
        public TagIdType mEdgeID
        {
            get { return mEdgeId; }
        }
    }
}
