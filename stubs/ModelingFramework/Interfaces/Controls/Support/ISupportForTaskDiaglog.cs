// Stand-in for the modelling framework: what the host UI layer does for a control object (implemented by the host).
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using System;
using System.Windows.Forms;

namespace Autodesk.Catalyst.Components.Interfaces.Controls.Support
{
    public interface ISupportForTaskDiaglog : ISupportForControl
    {
        int Show(ITaskDialog dialog);
        int Show(ITaskDialog dialog, IWin32Window owner);
        int Show(ITaskDialog dialog, IntPtr window);
        int Show(ITaskDialog dialog, IntPtr window, out bool verificationMarkChecked, out int radioButtonResult);
    }
}
