/*
 * Imports a recently used file, picked from the application menu, into the active document.
 * OnExecute takes the menu item from the execute context and warns if the file is missing. It then
 * finds a translator through a file recognizer, builds import options that target the active
 * document, and runs the import while the status bar shows progress. Only a successful import puts
 * the path back in the MRU list and flags that list for a refresh. Each lookup that yields null
 * ends the command quietly, without a dialog.
 */
namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    using System.Linq;

    using Autodesk.Catalyst.Components.Controls.Objects;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Framework;
    using Autodesk.Catalyst.Components.UI.Controls.Utility;

    using IO = System.IO;

    public class FileInsertFromMRUCommand : Command
    {
        public FileInsertFromMRUCommand(Application application)
            : base(application)
        {
        }

        ~FileInsertFromMRUCommand()
        {
        }


        public override string UniqueIdentifier
        {
            get
            {
                return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.FileInsertFromMRUCommand;
            }
        }


        public override bool IsExclusive()
        {
            return false;
        }

        /// <summary>
        /// 'Override AFC method
        /// </summary>
        protected override void OnExecute()
        {
            // Get MRU doucment that was selected from Application Menu
            ApplicationMenuDocuemntItem item = ExecuteContext as ApplicationMenuDocuemntItem;
            // Only a menu document item carries a file path, so any other context, including null,
            // ends the command here.
            if (null == item)
            {
                return;
            }

            // Check existance of file
            if (!IO.File.Exists(item.FullName))
            {
                // A missing file shows a warning naming the path and stops before any translator
                // lookup or status bar change.
                TaskDialog taskDialog = new TaskDialog("FileNotFoundTaskDialog");
                taskDialog.AllowDialogCancellation = true;
                taskDialog.WindowTitle = this.Application.ApplicationInformation.Name;
                taskDialog.CommonButtons = TaskDialogCommonButtons.OK;
                taskDialog.MainIcon = TaskDialogIcon.ICON_WARNING;
                taskDialog.MainInstruction = string.Format(Properties.Resources.FileNotFound, item.FullName);
                taskDialog.Show();
                return;
            }

            // Find translator
            Translator translator = GetTranslator(item.FullName);
            // With no translator recognized for the path, the command ends without telling the
            // user.
            if (null == translator)
            {
                return;
            }

            // Get translator import options
            TranslatorImportOptions options = GetTranslatorImportOptions(translator, item.FullName);
            if (null == options)
            {
                return;
            }
            // GetTranslatorImportOptions has already set FileName to this same path, so this line
            // assigns the same value again.
            options.FileName = item.FullName;

            // import it
            Application.StatusBarText = string.Format(Properties.Resources.Opening, options.FileName);
            TranslatorImportResults result = translator.Import(options);
            Application.StatusBarText = Properties.Resources.Ready;

            // add to mru if succeeded
            if (result.Succeeded)
            {
                // Failed imports leave the MRU list alone; the flag asks the application menu to
                // rebuild its shown list.
                this.Application.ApplicationMenu.MostRecentlyUsed.AddMRUEntry(item.FullName);
                this.Application.ApplicationMenu.FreshMRUListRequired = true;
            }
        }

        public override bool Enabled
        {
            get
            {
                // The result is the same as null != Application, so the command is enabled once it
                // was built with an application.
                return (null != Application) ? true : false;
            }
        }

        private Translator GetTranslator(string fileName)
        {
            // Each call builds a new recognizer and runs Recognize on it, so every lookup scans
            // again; the capability value is a fixed cast.
            TranslatorFileRecognizer recognizer =
                new TranslatorFileRecognizer((TranslatorCapabilities)1092);
            recognizer.Recognize();
            return recognizer.GetTranslator(fileName);
        }

        private TranslatorImportOptions GetTranslatorImportOptions(Translator translator, string fileName)
        {
            TranslatorImportOptions importOption = null;
            if (null != translator)
            {
                importOption = translator.CreateImportOptions();
                // The options name the active document as their target, and the cast requires that
                // document to implement IDocument.
                importOption.Target = (IDocument)Application.ActiveDocument;
                translator.ReadImportOptions(importOption);
            }
            // importOption is null only when no translator was passed in or CreateImportOptions
            // returned null; then the caller stops.
            if (null != importOption)
            {
                importOption.FileName = fileName;
            }
            return importOption;
        }
    }
}
