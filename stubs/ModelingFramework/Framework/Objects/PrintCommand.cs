// Stand-in for the modelling framework: its own Print, Print Preview and Print Setup commands. They
// print the active document's view (its window's image, fitted to the page) with the page settings
// Print Setup chose.
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class PrintCommand : Command
    {
        private static readonly PageSettings sPageSettings = new PageSettings();
        private readonly string mName;

        /// <param name="name">CommandPrint, CommandPrintPreview or CommandPrintSetup.</param>
        public PrintCommand(Application application, string name)
            : base(application)
        {
            mName = name;
        }

        public override string UniqueIdentifier
        {
            get { return mName; }
        }

        public override bool Enabled
        {
            get { return mName == Interfaces.Names.Commands.CommandPrintSetup || Application.ActiveDocument != null; }
        }

        protected override void OnExecute()
        {
            if (mName == Interfaces.Names.Commands.CommandPrintSetup)
            {
                using (PageSetupDialog dialog = new PageSetupDialog { PageSettings = sPageSettings })
                    dialog.ShowDialog();
                return;
            }
            Document document = Application.ActiveDocument;
            if (document == null || document.DefaultWindow == null)
                return;
            using (PrintDocument page = new PrintDocument { DocumentName = document.DisplayName, DefaultPageSettings = sPageSettings })
            {
                page.PrintPage += (sender, e) =>
                {
                    using (Bitmap view = document.DefaultWindow.DrawImage(e.MarginBounds.Width, e.MarginBounds.Height, Interfaces.Framework.DrawImageFlags.None))
                        e.Graphics.DrawImage(view, e.MarginBounds);
                };
                if (mName == Interfaces.Names.Commands.CommandPrintPreview)
                {
                    using (PrintPreviewDialog preview = new PrintPreviewDialog { Document = page })
                        preview.ShowDialog();
                }
                else
                {
                    using (PrintDialog dialog = new PrintDialog { Document = page })
                        if (dialog.ShowDialog() == DialogResult.OK)
                            page.Print();
                }
            }
        }
    }
}
