using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.UI.CommandFramework;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    using Autodesk.Catalyst.Components.Interfaces.Framework;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.UI.Controls.Dialog;
    using System.ComponentModel;
    using System.Windows.Forms;
    using CommandFramework.Properties;
    using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

    /// <summary>
    /// Save As command
    /// </summary>
    internal class ComponentSaveAsCommand : FreewayCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSaveAsCommand"/> class.
        /// </summary>
        /// <param name="application">
        /// Application object
        /// </param>
        public ComponentSaveAsCommand(Application application)
            : base(application)
        {
            IsInteractorBased = false;
        }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        public override string UniqueIdentifier
        {
            get { return Names.Commands.ComponentSaveAsCommand; }
        }

        /// <summary>
        /// Sets the CommandType, specific to each command.
        /// </summary>
        protected override void SetCommandType()
        {
            mCommandType = CommandType.Container;
        }

        /// <summary>
        /// Saves the component of the target instance as a file of its own: the file dialog asks for
        /// the name (a name passed as the third argument, from the browser's test tag, skips it),
        /// the request copies the component into a new document, the translator of the name
        /// exports it, and the new document is closed.
        /// </summary>
        /// <param name="status">The status.</param>
        protected override void ExecuteCommand(ref FreewayStatus status)
        {
            // The browser passes the document, the instance's path and the test tag; otherwise the
            // single selected instance of the active document is saved.
            FreewayDocument document = Application.ActiveDocument as FreewayDocument;
            PathedObject target = null;
            string fileName = null;
            object[] args = ExecuteContext as object[];
            ExecuteContext = null;
            if (args != null)
            {
                document = args[0] as FreewayDocument;
                target = args[1] as PathedObject;
                fileName = args.Length > 2 ? args[2] as string : null;
            }
            else if (document != null && document.SelectionSet.Count == 1)
            {
                target = document.SelectionSet[0];
            }

            ComponentInstance instance = target == null ? null : target.Object as ComponentInstance;
            if (document == null || instance == null)
            {
                AbortCommand();
                return;
            }

            FreewayComponent component = instance.Child as FreewayComponent;
            ComponentSaveAsFileDialog dialog = new ComponentSaveAsFileDialog(Application, component == null ? null : component.FreewayDisplayName);
            dialog.DefaultTranslator = Autodesk.Catalyst.Components.Interfaces.Names.Translators.RealDWG.UniqueIdentifier;
            if (string.IsNullOrEmpty(fileName))
            {
                if (DialogResult.OK != dialog.ShowDialog())
                {
                    AbortCommand();
                    return;
                }
            }
            else
            {
                dialog.Dialog.FileName = fileName;
                dialog.TranslatorOptions.FileName = fileName;
            }

            Translator translator = dialog.Translator;
            if (translator == null)
            {
                AbortCommand();
                return;
            }

            Autodesk.Catalyst.Freeway.Components.ComponentRequests.ComponentSaveAsRequest request =
                new Autodesk.Catalyst.Freeway.Components.ComponentRequests.ComponentSaveAsRequest(document, target);
            document.ProcessChangeRequest(request, ref status);
            Document newDocument = request.NewlySavedDocument;
            if (newDocument == null)
            {
                AbortCommand();
                return;
            }

            TranslatorExportOptions options = dialog.TranslatorOptions;
            options.Application = Application;
            options.Document = newDocument;
            GetDwgVersion(dialog);
            TranslatorExportResults results = translator.Export(options);
            // The new document was made only to be saved; it is closed whatever the outcome.
            newDocument.Close();
            if (results.Succeeded)
            {
                EndCommand();
            }
            else
            {
                AbortCommand();
            }
        }

        /// <summary>
        /// Get Selection Criteria For Context Invocation
        /// </summary>
        /// <returns>
        /// List of selection state info
        /// </returns>
        protected override System.Collections.Generic.List<Autodesk.Catalyst.Freeway.CommandFramework.SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            System.Collections.Generic.List<Autodesk.Catalyst.Freeway.CommandFramework.SelectionStateInfo>
                selectionCriteria = new System.Collections.Generic.List
                        <Autodesk.Catalyst.Freeway.CommandFramework.SelectionStateInfo>();

            var filter =
                Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.
                SelCmdStateFilter_Components;

            var excludeBodyType =
                Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState.
                SelectionCmdStateBodyTypeFilter.SelCmdStateBodyTypeFilter_None;

            selectionCriteria.Add(
                new Autodesk.Catalyst.Freeway.CommandFramework.SelectionStateInfo(
                    filter,
                    excludeBodyType,
                    true));

            return selectionCriteria;
        }

        /// <summary>
        /// Handles the 'OnCtxMenuQuery' event during context menu creation.
        /// </summary>
        /// <param name="queryCtx">Context menu query object</param>
        protected override void OnCtxMenuQuery(CtxMenuCmdQuery queryCtx)
        {
            // The menu entry is offered only for exactly one selected item that is a component
            // instance.
            SelectionSet sel = Application.ActiveDocument.SelectionSet;
            if (sel.Count != 1)
            {
                return;
            }

            var component = sel[0].Object as ComponentInstance;

            if (component == null)
            {
                return;
            }

            var fdocument = Application.ActiveDocument as FreewayDocument;
            var modelSheet3D = fdocument.ActiveModelSheet as ModelSheet3D;
            var model = modelSheet3D.Model;
            var instance = model.ComponentInstance as FreewayComponentInstance;

            // The model's own top-level component is excluded, so only a component inside the
            // model can be saved on its own.
            if (instance == component)
            {
                return;
            }

            // Registering interest here is what makes the entry appear in the context menu.
            queryCtx.AddInterest(new CtxMenuCmdInfo(UniqueIdentifier, (int)mCommandType));
        }

        /// <summary>
        /// Gets the DWG version number
        /// </summary>
        /// <param name="dlg">The dialog</param>
        internal void GetDwgVersion(ComponentSaveAsFileDialog dlg)
        {
            // Only DWG targets get a version suffix; any other name is left as it is.
            if (!dlg.Dialog.FileName.EndsWith(".dwg"))
            {
                return;
            }

            // Starts from the newest format number and counts down once for each DWG filter entry
            // passed before the chosen one.
            int latestVersion = FIDwgUtil.GetCurrentVersionNumber();

            //Save only if the latest dwg format is selected
            //A dwg file contains two parts-dwg header followed by library archive.
            //dwg header has been changed to track version number. Hence add up the version number of DWG to the file name.
            int versionCount = 0;
            // The filter string alternates description and pattern, so pattern entries fall at
            // even positions and position divided by two gives the one-based FilterIndex. For
            // example, "A|*.dwg|B|*.dwg" with FilterIndex 2 passes the first "*.dwg" at position 2
            // (index 1, no match, version minus one) and stops at position 4 (index 2).
            string[] filterList = dlg.Dialog.Filter.Split('|');
            foreach (var filter in filterList)
            {
                ++versionCount;
                if (filter.Equals("*.dwg"))
                {
                    if (dlg.Dialog.FilterIndex == (versionCount) / 2)
                    {
                        break;
                    }
                    else
                    {
                        --latestVersion;
                    }
                }
            }

            var options = dlg.TranslatorOptions;
            // The version number is appended to the translator's file name, e.g. "part" with
            // version 5 becomes "part_5".
            options.FileName = options.FileName + "_" + latestVersion.ToString();
        }
    }

    /// <summary>
    /// Save As dlg
    /// </summary>
    internal class ComponentSaveAsFileDialog : ExportDialog
    {
        /// <summary>
        /// Default file name
        /// </summary>
        private string mDefaultFileName;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSaveAsFileDialog"/> class
        /// </summary>
        /// <param name="application">
        /// Application object
        /// </param>
        /// <param name="fileName">
        /// Default file name
        /// </param>
        public ComponentSaveAsFileDialog(Application application, string fileName)
            : base(application)
        {
            mDefaultFileName = fileName;
        }

        /// <summary>
        /// Shows the dialog
        /// </summary>
        /// <returns>
        /// DialogResult.Cancel - The user cancelled the dialog box<para/>
        /// DialogResult.Ok - The user accepted the dialog box
        /// </returns>
        public new DialogResult ShowDialog()
        {
            // Translators are set up before the dialog is configured, because the base class owns
            // the Dialog being changed here.
            base.InitializeTranslators();

            SaveFileDialog saveFileDialog = Dialog as SaveFileDialog;
            saveFileDialog.CheckFileExists = false;
            saveFileDialog.CheckPathExists = false;
            // Existence checks are off so a new file or folder name can be typed; the overwrite
            // prompt still guards existing files.
            saveFileDialog.OverwritePrompt = true;

            var cmd = Application.CommandManager.Commands[Names.Commands.ComponentSaveAsCommand] as ComponentSaveAsCommand;

            // Only one description and pattern pair is set, so FilterIndex is 1 and only one
            // "*.dwg" entry exists for the version count.
            var dwg = "DWG " + CommandFrameworkRes.IDS_FILES + "(*.dwg)|*.dwg";
            saveFileDialog.Filter = dwg;
            // The name passed to the constructor fills the name box when the dialog opens.
            saveFileDialog.FileName = mDefaultFileName;

            DialogResult dialogResult = saveFileDialog.ShowDialog();
            return dialogResult;
        }

        /// <summary>
        /// Handles the events when the OK button is clicked in the file dialog.
        /// </summary>
        /// <param name="sender">
        /// Event's sender object
        /// </param>
        /// <param name="e">
        /// CancelEventArgs
        /// </param>
        protected override void mDialog_FileOk(object sender, CancelEventArgs e)
        {
            string fileName = this.Dialog.FileName;

            //Clicking OK button with null or empty file name 
            if (fileName == null || fileName.Length == 0)
            {
                // Cancelling keeps the dialog open instead of accepting an empty name.
                e.Cancel = true;
                return;
            }

            //Strip off the '.' character in the file extension string
            string extension = System.IO.Path.GetExtension(fileName);
            // Removes the leading dot, so "part.dwg" yields "dwg" and a name without an extension
            // yields an empty string.
            string fileExt = extension.Length > 0 ? extension.Substring(1) : string.Empty;

            //If the file extension is "", then append the file extension name from the filter 
            if (fileExt != null && fileExt != "dwg")
            {
                // Any name not ending in a "dwg" extension gets ".dwg" appended, so "part.txt"
                // becomes "part.txt.dwg" instead of being replaced.
                this.Dialog.FileName = fileName + ".dwg";
            }

            // The base handler runs last so it sees the corrected file name.
            base.mDialog_FileOk(sender, e);
        }
    }
}
