// Stand-in for the drafting host's main window: a hidden frame whose handle owns the host's dialogs.
using System;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Window
    {
        private Form mFrame;

        public IntPtr Handle
        {
            get
            {
                if (mFrame == null)
                    mFrame = new Form { Text = "DraftingHost" };
                return mFrame.Handle;
            }
        }
    }
}
