// Stand-in for the modelling framework's user interface layer: the import (insert) file dialog, an open
// dialog for the translators that can import into a document.
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

namespace Autodesk.Catalyst.UI.Controls.Dialog
{
    public class ImportDialog : OpenDialog
    {
        public ImportDialog(Application application)
            : base(application)
        {
        }

        public override TranslatorCapabilities TranslatorCapabilityFilter
        {
            get { return TranslatorCapabilities.CanImport; }
        }
    }
}
