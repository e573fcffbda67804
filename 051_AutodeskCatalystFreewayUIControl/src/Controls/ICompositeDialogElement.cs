using System.Linq;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    /// <summary>
    /// Composite element that can recognise an equal element so duplicates can be removed from the
    /// dialog.
    /// </summary>
    public interface ICompositeDialogElement : Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls.IDialogElement
    {
        // Determines whether two dialog elements are equal and can be removed from the dialog
        bool IsEqual(Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls.IDialogElement control);
    }
}
