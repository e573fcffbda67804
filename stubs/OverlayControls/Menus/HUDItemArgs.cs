// Stand-in for the framework's overlay controls: what happened to an item of a graphical menu
// (the pointer came over it, a left button went down on it, it was clicked).
using System;

namespace Autodesk.Catalyst.Components.OverlayControls.Menus
{
    public class HUDItemArgs : EventArgs
    {
        public enum Context
        {
            MouseEnter,
            MouseLeave,
            MouseButtonDownLeft,
            HandleMouseClick,
        }

        public HUDItemArgs(Context eventContext)
        {
            EventContext = eventContext;
        }

        public Context EventContext { get; private set; }
    }
}
