// Stand-in for the modelling framework: what changed on a display node, in an update request. The
// later names stand for the same changes as the earlier ones.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    [System.Flags]
    public enum UpdateFlags
    {
        None = 0,
        /// <summary>The object was shown or hidden.</summary>
        Visibility = 0x01,
        /// <summary>The object's material, as a style of the whole object, changed.</summary>
        Style = 0x02,
        /// <summary>The material or opacity of an element changed.</summary>
        Material = 0x04,
        /// <summary>The triangles of an element changed.</summary>
        TriangulationData = 0x08,
        /// <summary>The object is to be drawn again.</summary>
        Draw = 0x10,
        /// <summary>An adornment of the object is shown or hidden (an update adornment request).</summary>
        ShowAdornment = 0x20,
        /// <summary>The request's custom flags say what changed.</summary>
        CustomFlags = 0x40,
        /// <summary>The object was highlighted, or no longer is; selected, or no longer is.</summary>
        Highlight = 0x80,
        Unhighlight = 0x100,
        Select = 0x200,
        Unselect = 0x400,
        VisibilityData = Visibility,
        MaterialUpdated = Style,
        ElementBody = Material,
        GraphicsElement = TriangulationData,
        ADORNMENT = ShowAdornment,
        CoalescedRepresentation = CustomFlags,
        NoFlagsNecessary = None,
        MarkGraphicsPrototypeForUpdate = 0x800,
        UPDATE_DISPLAY_NODE_ONLY = 0x1000
    }
}
