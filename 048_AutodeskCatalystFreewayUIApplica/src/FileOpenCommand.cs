namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    using System.Windows.Forms;

    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Framework;
    using Autodesk.Catalyst.Freeway.CommandFramework.Measure;

    using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

    /// <summary>
    /// The command that opens a document the user picks in the open dialog.
    /// </summary>
    public class FileOpenCommand : Command
    {
        public FileOpenCommand(Application application)
            : base(application)
        {
        }

        ~FileOpenCommand()
        {
        }

        public override string UniqueIdentifier
        {
            get
            {
                return "FreewayFileOpenCommand";
            }
        }

        public override bool IsExclusive()
        {
            return false;
        }

        protected override void OnExecute()
        {
            // switch to normal mouse mode
            FreewaySimpleMeasureMode.DeActivateMeasureMode();

            FreewayOpenFileDialog openDialog = new FreewayOpenFileDialog(Application);
            if (DialogResult.OK != openDialog.ShowDialog())
            {
                return;
            }
            string fileName = openDialog.TranslatorOptions.FileName;

            // Find translator for this file, as the open from the recent list does
            TranslatorSelecter selecter = new TranslatorSelecter(Application);
            Translator translator = selecter.GetTranslator(fileName);
            TranslatorOpenOptions options = selecter.GetTranslatorOpenOptions(fileName);
            if (null == options || null == translator)
            {
                return;
            }
            options.OpenVisibly = true;

            // open it
            Application.StatusBarText = string.Format(Properties.Resources.Opening, fileName);
            TranslatorOpenResults result = translator.Open(options);
            Application.StatusBarText = Properties.Resources.Ready;

            // add to mru if succeeded
            if (result.Succeeded)
            {
                this.Application.ApplicationMenu.MostRecentlyUsed.AddMRUEntry(fileName);
                this.Application.ApplicationMenu.FreshMRUListRequired = true;
            }
        }

        public override bool Enabled
        {
            get
            {
                return (null != Application) ? true : false;
            }
        }
    }
}
