// Stand-in for the modelling framework: a WinForms control as the window a renderer draws into.
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public class RenderTargetForControl : IWindow, IRenderTarget
    {
        private readonly Control mControl;

        public RenderTargetForControl(Control control)
        {
            mControl = control;
        }

        public Size Size
        {
            get { return mControl.Size; }
        }
    }
}
