// Stand-in for the modelling framework: a request to detach display nodes.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public class DisplayNodeGraphicsFactoryDetachRequest : DisplayNodeGraphicsFactoryRequest
    {
        public DisplayNodeGraphicsFactoryDetachRequest(TypedPathedObject<IDisplayNode, IDisplayNode> displayNode, TypedPathedObject<IDisplayNode, IDisplayNode> displayNodeChild)
            : base(displayNode)
        {
            DisplayNodeChild = displayNodeChild;
        }

        /// <summary>The child attached to or detached from the object.</summary>
        public TypedPathedObject<IDisplayNode, IDisplayNode> DisplayNodeChild { get; private set; }
    }
}
