namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    using System;

    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties;

    using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

    /// <summary>
    /// Saves the active document to its drawing file; a document with none yet is handed to the save-as
    /// command, whose dialog then offers the drawing type only.
    /// </summary>
    public class FileSaveCommand : Command
    {
        public FileSaveCommand(Application application)
            : base(application)
        {
        }

        ~FileSaveCommand()
        {
        }

        public override string UniqueIdentifier
        {
            get
            {
                return "FreewayFileSaveCommand";
            }
        }

        /// <summary>The save dialog's filter.</summary>
        public string FileSaveFilter
        {
            get { return "DWG " + CommandFrameworkRes.IDS_FILES + "(*.dwg)|*.dwg"; }
        }

        /// <summary>The folder the save dialog starts in; empty for the dialog's own.</summary>
        public string InitialDirectory
        {
            get { return string.Empty; }
        }

        public override bool IsExclusive()
        {
            return true;
        }

        protected override void OnExecute()
        {
            Document document = Application.ActiveDocument;
            if (null == document)
            {
                return;
            }

            FileSaveAsCommand saveAs = (FileSaveAsCommand)Application.CommandManager.Commands["FreewayFileSaveAsCommand"];
            string fileName = document.Storage.Filename;
            if (string.IsNullOrEmpty(fileName) || !fileName.EndsWith(".dwg", StringComparison.OrdinalIgnoreCase))
            {
                saveAs.ExecuteContext = this;
                saveAs.Execute();
                return;
            }

            saveAs.SaveWithoutShowingDialog(fileName);
            if (saveAs.Successed)
            {
                document.ClearDirty();
            }
        }

        public override bool Enabled
        {
            get
            {
                return !(null == Application.ActiveDocument);
            }
        }
    }
}
