// Stand-in for the ribbon library's task dialog while it is shown.
using System;

namespace Autodesk.Windows
{
    public class ActiveTaskDialog
    {
        internal ActiveTaskDialog(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }
    }
}
