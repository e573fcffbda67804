// Stand-in for the modelling framework: a request to delete display nodes.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public class DisplayNodeGraphicsFactoryDeleteRequest : DisplayNodeGraphicsFactoryRequest
    {
        public DisplayNodeGraphicsFactoryDeleteRequest(TypedPathedObject<IDisplayNode, IDisplayNode> displayNode)
            : base(displayNode)
        {
        }
    }
}
