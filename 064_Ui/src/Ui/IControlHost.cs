using System.Drawing;

namespace Ui
{
    /// <summary>
    /// The overlay control that hosts a toolkit control: it tells where it sits on the canvas, so
    /// canvas positions can be made local to it (ControlInterop.ConvertToLocalCoordinates).
    /// </summary>
    public interface IControlHost
    {
        /// <summary>The host's top-left point in canvas coordinates.</summary>
        Point GetLocation();
    }
}
