// Stand-in for the modelling framework: a request to update display nodes.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public class DisplayNodeGraphicsFactoryUpdateRequest : DisplayNodeGraphicsFactoryRequest
    {
        public DisplayNodeGraphicsFactoryUpdateRequest(TypedPathedObject<IDisplayNode, IDisplayNode> displayNode)
            : base(displayNode)
        {
        }
    }
}
