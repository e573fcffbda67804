// Stand-in for the modelling framework's Win32 wrappers: PostMessage over Windows Forms. The
// message is queued to the window's own thread and handed to its WndProc there.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Autodesk.Catalyst.Components.Core.Win32
{
    public static class User32
    {
        private static readonly MethodInfo sWndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        public static bool PostMessage(IntPtr hWnd, uint msg, int wParam, int lParam)
        {
            Control control = Control.FromHandle(hWnd);
            if (control == null)
                return false;
            Message message = Message.Create(hWnd, (int)msg, new IntPtr(wParam), new IntPtr(lParam));
            control.BeginInvoke(new Action(() => sWndProc.Invoke(control, new object[] { message })));
            return true;
        }
    }
}
