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

        public DisplayNodeGraphicsFactoryUpdateRequest(TypedPathedObject<IDisplayNode, IDisplayNode> displayNode, UpdateFlags flags)
            : base(displayNode)
        {
            Flags = flags;
        }

        public DisplayNodeGraphicsFactoryUpdateRequest(TypedPathedObject<IDisplayNode, IDisplayNode> displayNode, UpdateFlags flags, UpdateTiming timing)
            : this(displayNode, flags)
        {
            Timing = timing;
        }

        public DisplayNodeGraphicsFactoryUpdateRequest(TypedPathedObject<IDisplayNode, IDisplayNode> displayNode, UpdateFlags flags, uint customFlags)
            : this(displayNode, flags)
        {
            CustomFlags = customFlags;
        }

        public UpdateFlags Flags { get; private set; }

        /// <summary>Flags the object's own graphics factory defines.</summary>
        public uint CustomFlags { get; private set; }

        public UpdateTiming Timing { get; private set; }

        /// <summary>An update of the display node of the pathed object.</summary>
        public DisplayNodeGraphicsFactoryUpdateRequest(PathedObject pathedObject)
            : this(new TypedPathedObject<IDisplayNode, IDisplayNode>(pathedObject))
        {
        }

        public DisplayNodeGraphicsFactoryUpdateRequest(PathedObject pathedObject, UpdateFlags flags)
            : this(new TypedPathedObject<IDisplayNode, IDisplayNode>(pathedObject), flags)
        {
        }
    }
}
