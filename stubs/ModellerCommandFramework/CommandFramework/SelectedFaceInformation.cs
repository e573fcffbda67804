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
            mFace = pathedObject == null ? null : pathedObject.Object as Autodesk.Catalyst.Components.Body.Objects.Face;
            mComponent = pathedObject == null ? null : new Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath(pathedObject).LeafFreewayComponent;
            if (mComponent == null && mFace != null && mFace.Body != null)
                mComponent = mFace.Body.Owner as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent;
            mBody = mFace == null || mFace.Payload == null ? null : mFace.Body as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayBody;
            mBodyId = mBody == null ? null : mBody.Tag;
        }

        /// <summary>The picked face, and the component whose body it is on.</summary>
        public Autodesk.Catalyst.Components.Body.Objects.Face mFace;

        public Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent mComponent;

        public TagIdType mFaceId;

        /// <summary>The body of the face and its kernel tag (null when the face is on no body).</summary>
        public Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayBody mBody;

        public TagIdType mBodyId;

        /// <summary>The same tag; the callers spell it both ways.</summary>
        public TagIdType mFaceID
        {
            get { return mFaceId; }
        }
    }
}
