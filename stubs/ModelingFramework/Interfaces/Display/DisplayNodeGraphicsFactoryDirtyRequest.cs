// Stand-in for the modelling framework: a request to mark display nodes out of date.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public class DisplayNodeGraphicsFactoryDirtyRequest : DisplayNodeGraphicsFactoryRequest
    {
        public DisplayNodeGraphicsFactoryDirtyRequest(TypedPathedObject<IDisplayNode, IDisplayNode> displayNode)
            : base(displayNode)
        {
        }
    }
}
