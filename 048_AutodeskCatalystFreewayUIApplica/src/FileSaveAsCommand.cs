/*
 * Implements Save As. FileSaveAsCommand shows FreewaySaveFileDialog and refuses a file name
 * already used by another open document. It then tags DWG targets with a version suffix, exports
 * through the chosen translator and records the outcome in mSuccessed, which is exposed through
 * Successed. The dialog adapts its filter to whichever command sits in the registered save-as
 * command's ExecuteContext, clearing that context once used. Otherwise it edits the filter list,
 * preselects a DWG entry or a remembered index, and appends any extension the user left off.
 * SaveWithoutShowingDialog exports to a given name with no user interaction.
 */
using System;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FITranslatorRequests;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.ApplicationCommands.Properties;
using Autodesk.Catalyst.Freeway.UI.CommandFramework;
using Autodesk.Catalyst.Freeway.UI.Controls.Dialog;

namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    #region FileSaveAsCommand

    /// <summary>
    /// Saves the drawing using the selected translator.
    /// </summary>
    public class FileSaveAsCommand : Command
    {
        /// <summary>
        /// Outcome of the latest attempt: false on cancel or a sharing conflict, or the
        /// translator's Succeeded value after an export.
        /// </summary>
        private bool mSuccessed;

        public FileSaveAsCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application) : base(application)
        {
        }

        ~FileSaveAsCommand()
        {
        }

        public override string UniqueIdentifier
        {
            get
            {
                return "FreewayFileSaveAsCommand";
            }
        }

        public override bool IsExclusive()
        {
            return true;
        }

        protected override void OnExecute()
        {
            // Without an active document the command does nothing, which matches the Enabled check
            // below.
            if (Application.ActiveDocument != null)
            {
                FreewaySaveFileDialog fileSaveDialog = new FreewaySaveFileDialog(Application);

                fileSaveDialog.DefaultTranslator = Autodesk.Catalyst.Components.Interfaces.Names.Translators.RealDWG.UniqueIdentifier;
                fileSaveDialog.Title = Resources.SaveAsTitle;
                if (DialogResult.OK == fileSaveDialog.ShowDialog())
                {
                    #region Check sharing violation
                    // Stops before any export when another open document's DatabaseName equals the
                    // chosen file name, so the save cannot target a file that document already
                    // uses.
                    foreach (FreewayDocument document in Application.Documents)
                    {
                        if (document != Application.ActiveDocument &&
                            fileSaveDialog.TranslatorOptions.FileName == document.DatabaseName)
                        {
                            // Found other documents that used the same filename.
                            System.Windows.Forms.MessageBox.Show(Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.FreewayStatusCodes.FWY_ERROR_FILE_SHARING_VIOLATION, Application.ApplicationInformation.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            mSuccessed = false;
                            return;
                        }
                    }
                    #endregion

                    // A missing option set or a missing translator ends the command without
                    // showing a message.
                    TranslatorExportOptions options = fileSaveDialog.TranslatorOptions;
                    if (options == null)
                    {
                        return;
                    }

                    if (fileSaveDialog.Translator == null)
                    {
                        return;
                    }

                    #region Add DWG version to FileName

                    // Captured before GetDwgVersion appends its "_N" suffix, so the MRU list and
                    // the .dwg checks below use the name the user chose.
                    string savedFileName = fileSaveDialog.TranslatorOptions.FileName;
                    GetDwgVersion(fileSaveDialog);

                    #endregion

                    // Export receives the options, whose FileName may now carry the version
                    // suffix.
                    TranslatorExportResults results = fileSaveDialog.Translator.Export(options);
                    mSuccessed = results.Succeeded;

                    if (results.Succeeded)
                    {
                        // Only successful exports reach the most-recently-used list, and
                        // FreshMRUListRequired is raised after the entry is added.
                        Application.ApplicationMenu.MostRecentlyUsed.AddMRUEntry(savedFileName);
                        Application.ApplicationMenu.FreshMRUListRequired = true;

                        // update last saved by in the MRU information.
                        Autodesk.Catalyst.Components.Interfaces.Framework.IMRUEntry mruEntry =
                            Application.ApplicationMenu.MostRecentlyUsed.GetMRUEntryByFileName(savedFileName);
                        if (mruEntry != null)
                        {
                            mruEntry.LastSavedBy = Environment.UserName;
                        }

                        // The common-file-create report is sent only for .dwg targets, and only
                        // when the CIP manager is active and the build type is public.
                        if (savedFileName.EndsWith(".dwg", StringComparison.OrdinalIgnoreCase)
                            && (Application.CIPManager.IsActive() == true)
                            && (Configuration.BuildType == Configuration.BuildTypeEnum.BuildType_Public))
                        {
                            Application.CIPManager.CommonFileCreate("DWG", fileSaveDialog.TranslatorOptions.Operation.ToString());
                        }

                        // After a DWG save, the document is marked clean and a modified event is
                        // still fired, so subscribers see the cleared dirty state.
                        if (savedFileName.EndsWith(".dwg", StringComparison.OrdinalIgnoreCase))
                        {
                            Application.ActiveDocument.ClearDirty();

                            // force a document modified event.
                            DocumentEventContext newEvent = new DocumentEventContext(Application,
                                Application.ActiveDocument, Application.ActiveDocument,
                                Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.PostCancelable);
                            Application.EventManager.DocumentEvents.FireDocumentModified(newEvent);
                        }
                    }
                }
                else
                {
                    // Cancelling the dialog records the attempt as failed.
                    mSuccessed = false;
                }
            }
        }

        /// <summary>
        /// Exports the active document to filename with RealDWG set as the default translator and
        /// no dialog shown. InitTranslators prepares the translators without the dialog being
        /// shown.
        /// </summary>
        public void SaveWithoutShowingDialog(string filename)
        {
            if (Application.ActiveDocument != null)
            {
                FreewaySaveFileDialog fileSaveDialog = new FreewaySaveFileDialog(Application);

                fileSaveDialog.DefaultTranslator = Autodesk.Catalyst.Components.Interfaces.Names.Translators.RealDWG.UniqueIdentifier;
                fileSaveDialog.Title = Resources.SaveAsTitle;
                fileSaveDialog.InitTranslators();
                // GetDwgVersion reads the dialog's FileName and Filter, so the name is placed on
                // the dialog as well as in the options.
                fileSaveDialog.Dialog.FileName = filename;

                TranslatorExportOptions options = new TranslatorExportOptions();
                options.FileName = filename;
                options.Application = Application;
                options.Document = Application.ActiveDocument;

                if (options == null)
                {
                    return;
                }

                if (fileSaveDialog.Translator == null)
                {
                    return;
                }
                GetDwgVersion(fileSaveDialog);
                TranslatorExportResults results = fileSaveDialog.Translator.Export(options);
                // Only mSuccessed reports the outcome here; unlike OnExecute, no MRU, dirty-flag
                // or event updates follow.
                mSuccessed = results.Succeeded;
            }
        }

        public override bool Enabled
        {
            get
            {
                // if an application command, you can disbale the command here.
                return !(null == Application.ActiveDocument);
            }
        }

        /// <summary>
        /// Appends "_" and a DWG version number to the translator options' file name. It counts
        /// down from the current version once for every *.dwg entry before the selected one. Filter
        /// tokens alternate description and pattern, so filter k's pattern is token 2k and i / 2
        /// recovers k. Example: current version 30, first two filters both DWG, FilterIndex 2. The
        /// first *.dwg at i = 2 gives 1, not 2, so the number drops to 29; the second at i = 4
        /// matches, and "_29" is appended.
        /// </summary>
        internal void GetDwgVersion(FreewaySaveFileDialog dlg)
        {
            // The test is case-sensitive, so a name ending in .DWG gets no suffix.
            if (!dlg.Dialog.FileName.EndsWith(".dwg"))
                return;
            int dwgVerNum = FIDwgUtil.GetCurrentVersionNumber();
            int i = 0;

            string[] fileOptions = dlg.Dialog.Filter.Split('|');
            foreach (string strFileext in fileOptions)
            {
                i++;
                if (strFileext.Equals("*.dwg"))
                {
                    if (dlg.Dialog.FilterIndex == (i / 2))
                        break;

                    dwgVerNum--;
                }
            }

            dlg.TranslatorOptions.FileName = dlg.TranslatorOptions.FileName + "_" + dwgVerNum;
        }

        public bool Successed
        {
            get { return mSuccessed; }
        }
    }

    #endregion

    #region FreewaySaveFileDialog

    /// <summary>
    /// Save dialog built on ExportDialog. Because its ShowDialog hides the base method with new,
    /// the customized flow runs only when called through a FreewaySaveFileDialog reference.
    /// </summary>
    class FreewaySaveFileDialog : Autodesk.Catalyst.UI.Controls.Dialog.ExportDialog
    {
        public FreewaySaveFileDialog(Autodesk.Catalyst.Components.Framework.Objects.Application application) : base(application)
        {
        }

        public new DialogResult ShowDialog()
        {
            AddFilterToSkip("*.ipb");

            InitializeTranslators();

            SaveFileDialog Dlg = Dialog as SaveFileDialog;
            // Existence checks are off because a Save As target need not exist yet, while
            // overwriting an existing file still prompts.
            Dlg.CheckFileExists = false;
            Dlg.CheckPathExists = false;
            Dlg.OverwritePrompt = true;
            Dlg.AutoUpgradeEnabled = true;

            // The save-as command's ExecuteContext tells which command opened the dialog. A
            // FileSaveCommand or a Moldflow simulation command supplies its own filter, and each
            // branch clears the context so the next showing takes the default path.
            FileSaveAsCommand fsac = (FileSaveAsCommand)Application.CommandManager.Commands["FreewayFileSaveAsCommand"];

            FileSaveCommand fileSaveCmd = fsac.ExecuteContext as FileSaveCommand;
            if (null != fileSaveCmd)
            {
                fsac.ExecuteContext = null;
                Dlg.Filter = fileSaveCmd.FileSaveFilter;
                Dlg.FileName = fileSaveCmd.Application.ActiveDocument.DisplayName;
                if (fileSaveCmd.InitialDirectory != string.Empty)
                {
                    Dlg.InitialDirectory = fileSaveCmd.InitialDirectory;
                }

                // These early returns skip the filter rewriting, the default index and the
                // missing-extension fix below.
                return Dlg.ShowDialog();
            }
            SimulateUsingMoldflow moldflowCmd = fsac.ExecuteContext as SimulateUsingMoldflow;
            if (null != moldflowCmd)
            {
                fsac.ExecuteContext = null;
                Dlg.Filter = moldflowCmd.FileSaveFilter;
                Dlg.Title = moldflowCmd.FileSaveDialogTitle;
                Dlg.FileName = moldflowCmd.Application.ActiveDocument.DisplayName;
                return Dlg.ShowDialog();
            }
            SimulateUsingMoldflowWS moldflowWSCmd = fsac.ExecuteContext as SimulateUsingMoldflowWS;
            if (null != moldflowWSCmd)
            {
                fsac.ExecuteContext = null;
                Dlg.Filter = moldflowWSCmd.FileSaveFilter;
                Dlg.Title = moldflowWSCmd.FileSaveDialogTitle;
                Dlg.FileName = moldflowWSCmd.Application.ActiveDocument.DisplayName;
                return Dlg.ShowDialog();
            }
            // Inserts an "AutoCAD 2010" DWG entry straight after the first "|*.dwg|"; 7 is the
            // length of that text. "X (*.dwg)|*.dwg|Y|*.y" becomes "X (*.dwg)|*.dwg|AutoCAD 2010 "
            // + IDS_FILES + "(*.dwg)|*.dwg|Y|*.y".
            string strFilter = Dlg.Filter;
            string env2010filter = string.Format("AutoCAD 2010 {0}", Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes.IDS_FILES);
            env2010filter = env2010filter + "(*.dwg)|*.dwg|";
            strFilter = strFilter.Insert(strFilter.IndexOf("|*.dwg|") + 7, env2010filter);
            Dlg.Filter = strFilter;

            string[] fileOptions = Dlg.Filter.Split('|');
            string initialFilter = "";
            int l = fileOptions.Length;
            // Rebuilds the filter without the ProE entry and the all-files style entries. Matching
            // a description also drops the pattern token after it through ++i, which keeps the
            // description/pattern pairs aligned.
            for (int i = 0; i < l; i++)
            {
                string str = fileOptions[i];
                string strAll4FilesDescr = string.Format(Autodesk.Catalyst.UI.Controls.Properties.Resources.AllC4FilesDescr, Application.ApplicationInformation.Name);
                string strAll3DFilesDescr = string.Format(Autodesk.Catalyst.UI.Controls.Properties.Resources.All3DFilesDescr);
                bool isc4Filter = str.Contains(strAll4FilesDescr);
                bool is3DFilter = str.Contains(strAll3DFilesDescr);
                if (str.Equals(Freeway.Translators.ProE.Properties.Resources.ProEFileFilterDescription) ||
                    isc4Filter || is3DFilter)
                {
                    ++i; //skip list of extensions
                    continue;
                }
                initialFilter += str;
                if (i != l - 1)
                {
                    initialFilter += "|";
                }
            }

            // Keeps the cleaned token list so the missing-extension step can look up the chosen
            // filter's pattern.
            string[] fileFilters = initialFilter.Split('|');
            Dlg.Filter = initialFilter;

            const string FILENAME = "*.dwg";

            bool extensionMissing = false;
            // The first time in the process, the first *.dwg entry is preselected, with i / 2
            // turning the pattern's 1-based token position into the 1-based filter index. Later,
            // the index remembered by an earlier missing-extension save is reused.
            if (s_SavedFilterIndex == -1)
            {
                int i = 0;
                string[] fileOptions1 = Dlg.Filter.Split('|');
                foreach (string strFileext in fileOptions1)
                {
                    i++;
                    if (strFileext.Equals(FILENAME))
                    {
                        Dlg.FilterIndex = i / 2;
                        break;
                    }
                }
            }
            else
            {
                Dlg.FilterIndex = s_SavedFilterIndex;
            }
            Dlg.FileName = Application.ActiveDocument.DisplayName;

            var returnVal = Dlg.ShowDialog();

            // A cancelled dialog returns at once, without any extension handling.
            if (DialogResult.OK != returnVal)
            {
                return returnVal;
            }

            FreewayDocument freewayDoc = Application.ActiveDocument as FreewayDocument;
            bool isMultipleComponents = false;

            // More than one component selects the multi-component pattern below.
            if (freewayDoc.ComponentCount > 1)
            {
                isMultipleComponents = true;
            }

            string[] fileOptionsSaveAs = Dlg.Filter.Split('|');

            // Check the extention of the file name is wrong.
            int pos = Dlg.FileName.LastIndexOf('.');
            // A name without a '.' makes pos -1 and is treated as missing its extension.
            string ext = pos < 0 ? string.Empty : Dlg.FileName.Substring(pos);
            // "bracket.STP" yields "*.stp", which counts as present if any filter token contains
            // it.
            ext = "*" + ext;
            ext = ext.ToLower();

            // A match in any token clears the flag. A name without a dot is always reported
            // missing, as is one whose extension appears in no filter, such as "part.v2".
            foreach (string devFilter in fileOptionsSaveAs)
            {
                if (pos >= 0 && devFilter.ToLower().Contains(ext.ToLower()))
                {
                    extensionMissing = false;
                    break;
                }
                extensionMissing = true;
            }

            if (extensionMissing)
            {
                // Remember the latest filter index.
                s_SavedFilterIndex = Dlg.FilterIndex;

                // fileFilters has no leading empty token, so filter k's pattern sits at 0-based
                // token 2k - 1; index 2 picks token 3.
                string fileFilter = fileFilters[s_SavedFilterIndex * 2 - 1];

                // For Multiple Component Importers.
                int pos2 = fileFilter.IndexOf(';');
                // For a pattern list such as "*.a;*.b", single-component models get the first
                // pattern and multi-component models get everything after the first ';'.
                if (pos2 > 0)
                {
                    if (!isMultipleComponents)
                    {
                        fileFilter = fileFilter.Substring(0, pos2);
                    }
                    else
                    {
                        fileFilter = fileFilter.Substring(pos2 + 1);
                    }
                }

                // Everything from the first '.' onward is appended as the extension; "*.dwg"
                // appends ".dwg".
                int pos3 = fileFilter.IndexOf('.');
                fileFilter = fileFilter.Substring(pos3);

                Dlg.FileName = Dlg.FileName + fileFilter;
            }

            return returnVal;
        }

        public void InitTranslators()
        {
            base.InitializeTranslators();
        }

        /// <summary>
        /// Static, so the remembered filter index is shared by every dialog instance for the life
        /// of the process; -1 means nothing has been remembered yet.
        /// </summary>
        static int s_SavedFilterIndex = -1;
    }

    #endregion
}
