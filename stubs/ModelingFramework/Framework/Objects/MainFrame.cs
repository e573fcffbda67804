// Stand-in for the modelling framework: the application's main (MDI parent) frame. Its window is
// created on first use, on the calling thread.
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class MainFrame
    {
        private readonly Application mApplication;
        private Form mWindow;

        public MainFrame(Application application)
        {
            mApplication = application;
        }

        /// <summary>Where the main window is on the screen, and its size.</summary>
        public System.Drawing.Point Location
        {
            get { return Window.Location; }
        }

        public System.Drawing.Size Size
        {
            get { return Window.Size; }
        }

        /// <summary>The host UI layer behind the ribbon, menus and bars; none unless a host sets it.</summary>
        public IControlSupport ControlSupport { get; set; }

        public Form Window
        {
            get
            {
                if (mWindow == null)
                {
                    mWindow = new MainFrameWindow(mApplication);
                    mWindow.CreateControl();
                }
                return mWindow;
            }
        }
    }
}
