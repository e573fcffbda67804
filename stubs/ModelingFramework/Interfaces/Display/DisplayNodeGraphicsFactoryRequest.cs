// Stand-in for the modelling framework: what a graphics factory is asked to do.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public class DisplayNodeGraphicsFactoryRequest
    {
        public DisplayNodeGraphicsFactoryRequest(TypedPathedObject<IDisplayNode, IDisplayNode> displayNode)
        {
            DisplayNode = displayNode;
        }

        /// <summary>The object asked about, with the path it was reached through.</summary>
        public TypedPathedObject<IDisplayNode, IDisplayNode> DisplayNode { get; private set; }
    }
}
