// Stand-in for the host's renderer: a plain renderer for one window; it draws nothing.
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class HostRenderer : IRenderer
    {
        public HostRenderer(IWindow window)
        {
            Window = window;
        }

        /// <summary>The window the renderer is for.</summary>
        public IWindow Window { get; private set; }
    }
}
