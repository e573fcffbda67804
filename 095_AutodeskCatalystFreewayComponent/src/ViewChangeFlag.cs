using System;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// The drawing view values a ModifyDrawingViewRequest has changed since its last preview, one bit each
    /// </summary>
    [Flags]
    public enum ViewChangeFlag
    {
        None = 0,
        PositionChange = 1,
        XOffsetChange = 2,
        YOffsetChange = 4,
        SizeChange = 8,
        ScaleChange = 16,
        NamedViewChange = 32,
        ViewModeChange = 64
    }
}
