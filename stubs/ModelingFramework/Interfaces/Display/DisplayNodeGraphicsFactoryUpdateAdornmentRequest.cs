// Stand-in for the modelling framework: a request to show or hide adornments of display nodes.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public class DisplayNodeGraphicsFactoryUpdateAdornmentRequest : DisplayNodeGraphicsFactoryUpdateRequest
    {
        public DisplayNodeGraphicsFactoryUpdateAdornmentRequest(TypedPathedObject<IDisplayNode, IDisplayNode> displayNode, AdornmentFlags adornmentFlags)
            : base(displayNode, UpdateFlags.ShowAdornment)
        {
            AdornmentFlags = adornmentFlags;
        }

        public AdornmentFlags AdornmentFlags { get; private set; }

        /// <summary>The curve and vertex adornments, under their request names.</summary>
        public static class Flag
        {
            public const AdornmentFlags SHOW_VERTICES = AdornmentFlags.ShowVertices;
            public const AdornmentFlags SHOW_CURVE = AdornmentFlags.ShowCurve;
            public const AdornmentFlags HIDE_VERTICES = AdornmentFlags.HideVertices;
            public const AdornmentFlags HIDE_CURVE = AdornmentFlags.HideCurve;
        }
    }
}
