// Stand-in for the modelling framework's Win32 wrappers: PostMessage over Windows Forms. The
// message is queued to the window's own thread and handed to its WndProc there (a close to a
// disabled form once it is enabled again).
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Autodesk.Catalyst.Components.Core.Win32
{
    public static class User32
    {
        private static readonly MethodInfo sWndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>Brings the window's form to the front.</summary>
        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            Form form = Control.FromHandle(hWnd) as Form;
            if (form == null)
                return false;
            form.Activate();
            return true;
        }

        /// <summary>The window's parent window; zero for a top-level window.</summary>
        public static IntPtr GetParent(IntPtr hWnd)
        {
            Control control = Control.FromHandle(hWnd);
            return control == null || control.Parent == null ? IntPtr.Zero : control.Parent.Handle;
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool OpenClipboard(IntPtr hWndNewOwner);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool CloseClipboard();

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern uint EnumClipboardFormats(uint format);

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int GetClipboardFormatName(uint format, System.Text.StringBuilder formatName, int maxCount);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern IntPtr GetClipboardData(uint format);

        public static bool PostMessage(IntPtr hWnd, uint msg, int wParam, int lParam)
        {
            Control control = Control.FromHandle(hWnd);
            if (control == null)
                return false;
            Message message = Message.Create(hWnd, (int)msg, new IntPtr(wParam), new IntPtr(lParam));
            Action deliver = () => sWndProc.Invoke(control, new object[] { message });
            // Mono's Form ignores WM_CLOSE while it is disabled, as a modal box leaves it, where Windows closes it:
            // the close then waits until the form is enabled again (the box gone).
            EventHandler enabled = null;
            enabled = (sender, e) =>
            {
                if (!control.Enabled)
                    return;
                control.EnabledChanged -= enabled;
                control.BeginInvoke(deliver);
            };
            control.BeginInvoke(new Action(() =>
            {
                if (msg == 0x0010 && control is Form && !control.Enabled)
                    control.EnabledChanged += enabled;
                else
                    deliver();
            }));
            return true;
        }
    }
}
