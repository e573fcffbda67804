// Stand-in for the modeller's command layer: a picked face and its kernel tag.
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class SelectedFaceInformation : SelectedEntityInformation
    {
        public SelectedFaceInformation(PathedObject pathedObject, TagIdType faceId)
            : base(pathedObject)
        {
            mFaceId = faceId;
        }

        public TagIdType mFaceId;

        /// <summary>The same tag; the callers spell it both ways.</summary>
        public TagIdType mFaceID
        {
            get { return mFaceId; }
        }
    }
}
