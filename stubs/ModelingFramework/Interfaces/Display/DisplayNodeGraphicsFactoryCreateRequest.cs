// Stand-in for the modelling framework: a request to create display nodes.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public class DisplayNodeGraphicsFactoryCreateRequest : DisplayNodeGraphicsFactoryRequest
    {
        public DisplayNodeGraphicsFactoryCreateRequest(TypedPathedObject<IDisplayNode, IDisplayNode> displayNode)
            : base(displayNode)
        {
        }

        /// <summary>The scene node the factory created.</summary>
        public object Result { get; set; }
    }
}
