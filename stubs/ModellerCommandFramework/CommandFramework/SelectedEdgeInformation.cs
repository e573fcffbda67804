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
            Autodesk.Catalyst.Components.Body.Objects.Edge edge = pathedObject == null ? null : pathedObject.Object as Autodesk.Catalyst.Components.Body.Objects.Edge;
            mBody = edge == null || edge.Payload == null ? null : edge.Body as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayBody;
            mBodyId = mBody == null ? null : mBody.Tag;
            mComponent = pathedObject == null ? null : new Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath(pathedObject).LeafFreewayComponent;
            if (mComponent == null && mBody != null)
                mComponent = mBody.Owner as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent;
        }

        public TagIdType mEdgeId;

        /// <summary>The body of the edge, its kernel tag, and the component the body is in.</summary>
        public Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayBody mBody;

        public TagIdType mBodyId;

        public Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent mComponent;

        /// <summary>The same tag; the callers spell it both ways.</summary>
        public TagIdType mEdgeID
        {
            get { return mEdgeId; }
        }
    }
}
