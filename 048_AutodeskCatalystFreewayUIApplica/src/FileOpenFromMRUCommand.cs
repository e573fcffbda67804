namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using Autodesk.Catalyst.Components.Controls.Objects;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Framework;
    using Autodesk.Catalyst.Components.Interfaces.Outcomes;
    using Autodesk.Catalyst.Components.Model.Objects;
    using Autodesk.Catalyst.Components.ProteinMaterialUtility;
    using Autodesk.Catalyst.Components.UI.Controls.Utility;
    using Autodesk.Catalyst.Freeway.CommandFramework.Measure;
    using Autodesk.Catalyst.Freeway.PlugIns.Metrics;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.UI.Controls.Dialog;

    using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
    using IO = System.IO;

    /// <summary>
    /// The command that opens the document comming from MRU files.
    /// </summary>
    public class FileOpenFromMRUCommand : Command
    {
        /// <summary>
        /// Type Construtor
        /// </summary>
        /// <param name="application"></param>
        public FileOpenFromMRUCommand(Application application)
            : base(application)
        {
        }

        ~FileOpenFromMRUCommand()
        {
        }


        public override string UniqueIdentifier
        {
            get
            {
                return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.FileOpenFromMRUCommand;
            }
        }


        public override bool IsExclusive()
        {
            return false;
        }

        protected override void OnExecute()
        {
            // Reset and start recording from here
            // Our performance measurement stopped at ProcessFile in CADNetLoaderDriver.cs which calls Execute().
            // For the performance recording to be accurate this call Meausre.Reset() has to come before LoadItFile()).
            FusionPerfCategory.Reset(FusionDocOpenPerfCategory.Fusion_DocOpenPerf);
            // For performance measurement, we need the measurement start at the outter most entry.
            FusionPerfCategory.StartRecordingTime(FusionDocOpenPerfCategory.Fusion_DocOpenPerf, true);
            // switch to normal mouse mode
            FreewaySimpleMeasureMode.DeActivateMeasureMode();

            // Get MRU document that was selected from Application Menu
            ApplicationMenuDocuemntItem item = ExecuteContext as ApplicationMenuDocuemntItem;
            // Only a menu document item carries the file path and saved translator; any other
            // context ends the command, leaving the timing started above unfinished.
            if (null == item)
            {
                return;
            }

            // Check existance of file
            if (!IO.File.Exists(item.FullName))
            {
                // A missing file stops here with only a warning, so the recent list is left
                // untouched and no translator is asked to open it.
                TaskDialog taskDialog = new TaskDialog("FileNotFoundTaskDialog");
                taskDialog.AllowDialogCancellation = true;
                taskDialog.WindowTitle = this.Application.ApplicationInformation.Name;
                taskDialog.CommonButtons = TaskDialogCommonButtons.OK;
                taskDialog.MainIcon = TaskDialogIcon.ICON_WARNING;
                taskDialog.MainInstruction = string.Format(Properties.Resources.FileNotFound, item.FullName);                    
                taskDialog.Show();
                return;
            }

            // Find translator for this file
            TranslatorSelecter selecter = new TranslatorSelecter(Application);
            // This recognizer result is only the default; a translator id saved with the recent
            // entry, or the prt rule below, can replace it.
            Translator translator = selecter.GetTranslator(item.FullName);

            // Restore translator by SavedUniqueIdentifier in the mru item
            if (item.TranslatorUniqueIdentifier != null && item.TranslatorUniqueIdentifier != String.Empty)
            {                 
                foreach (Translator trans in Application.Translators)
                {
                    // The loop does not break, so if several translators share the saved id the
                    // last one in Application.Translators wins. An id matching none keeps the
                    // recognizer's choice.
                    if (trans.UniqueIdentifier.Equals(item.TranslatorUniqueIdentifier))
                    {
                        translator = trans;
                    }
                } 
            }
            // Find translator for the given file but the extension was changed after saving prt file.
            // In this case, we need to open it with Freeway Ipt translator, not Ipt translator
            else if (IsPrtFile(item.FullName))
            {
                // Reached only when the entry has no saved translator id; a null result from the
                // dialog or an empty candidate list ends the command at the check below.
                translator = GetTranslatorForPrt();  
            }

            // get translator open options
            TranslatorOpenOptions options = selecter.GetTranslatorOpenOptions(item.FullName);
            // Options come from the recognizer's translator, not the one chosen above, so an open
            // can still go ahead with another translator's options; if either is null nothing is
            // opened.
            if (null == options || null == translator)
            {
                return;
            }
            // setup options
            options.OpenVisibly = true;
            options.FileName = item.FullName;
            options.IsRunAutomation = item.IsRunAutomation;

            // open it
            Application.StatusBarText = string.Format(Properties.Resources.Opening, options.FileName);
            TranslatorOpenResults result = translator.Open(options);
            // The status text goes back to Ready whether or not the open succeeded.
            Application.StatusBarText = Properties.Resources.Ready;

            // add to mru if succeeded
            if (result.Succeeded)
            {
                // Only a successful open re-adds the entry; a failed one leaves the list as it
                // was.
                this.Application.ApplicationMenu.MostRecentlyUsed.AddMRUEntry(item.FullName);
                this.Application.ApplicationMenu.FreshMRUListRequired = true;
            }

            // handle outcomes
            bool isOutcomeDialogShown = true;
            OutcomeManager outcomes = OutcomeManager.Instance;
            if (outcomes.GetOutcomes().Count > 0)
            {
                // Only the last outcome is looked at, and all outcomes are cleared before it is
                // shown, so earlier ones from this open are dropped unseen.
                Outcome outcome = outcomes.GetLastOutcome();
                if (outcome != null)
                {
                    outcomes.ClearOutcomes();
                    if (outcome is ProteinLibraryErrorOutcome)
                    {                            
                        ProteinLibraryErrorOutcome proteinError = outcome as ProteinLibraryErrorOutcome;
                        OutcomeDialog outcomeDialog = new OutcomeDialog();
                        outcomeDialog.ShowDialog(proteinError);

                        // The flag turns false once the library error dialog has been shown, which
                        // skips the lost list read below.
                        isOutcomeDialogShown = false;
                    } // if protein library error
                } // if outcome != null
            }

            // If there is a material's library error and the ProteinLibraryErrorOutcome from outcomes above was not shown and
            // since we have a new document opened, we need to make sure LostList is changed to materials error list
            // Otherwise the material outcome dialog would not be shown
            if (isOutcomeDialogShown)
            {
                // The list is read only to refresh it; the count test has no action.
                List<string> lostList = MaterialLibraryUtil.GetLostList();
                if (lostList.Count > 0)
                {
                    // just to get lostList refreshed
                }
            }
            // Cleared on every path that gets this far, so material losses from this open are not
            // reported again by a later one.
            MaterialLibraryUtil.ClearLostList();

            //refresh the view if the document is a freeway document
            FreewayDocument doc = Application.ActiveDocument as FreewayDocument;
            if (doc != null)
            { 
                // We need to reimprot and update it
                FreewaySheet3D sheet3D = doc.ActiveModelSheet as FreewaySheet3D;
                if (sheet3D != null)
                {
                    // Runs for whatever document is active after the open, even when the open
                    // failed.
                    sheet3D.RefreshViewSettings();
                }
            }

            // Stop recording. Performance measurement stop
            FusionPerfCategory.EndRecordingTime(FusionDocOpenPerfCategory.Fusion_DocOpenPerf);
        } // OnExecute

        public override bool Enabled
        {
            get
            {
                return (null != Application) ? true : false;
            }
        }

        /// <summary>
        /// Check if we need to search for a uinique trnslator for prt file
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private bool IsPrtFile(string filename)
        {
            // For a bare folder path such as "C:\dir\" the name is empty, so no prt test is made.
            string fileNameWithoutExtension = IO.Path.GetFileNameWithoutExtension(filename);
            // If there's only one string and it's path, then fileNameWithoutExtension is 0
            if (fileNameWithoutExtension.Length == 0)
            {
                return false;
            }

            // get extension and remove dot
            string extension = IO.Path.GetExtension(filename).TrimStart('.');
            int iTookCareOfSpecialCaseForIptFile;
            
            // Ipt files sometimes look like basefile_name.SP1.ipt. Try parsing the extension as an int to determine this is the 
            // case - if it works, this is not the ipt file with a proper extension and we'll try again with the full filename.
            if (Int32.TryParse(extension, out iTookCareOfSpecialCaseForIptFile) && fileNameWithoutExtension.Contains("."))
            {
                extension = IO.Path.GetExtension(fileNameWithoutExtension).TrimStart('.');
            }
            // Lower-cased so "PRT" and "Prt" also match.
            extension = extension.ToLower();

            if (extension.Equals("prt"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Retrieve translator for the prt file
        /// </summary>
        /// <returns></returns>
        private Translator GetTranslatorForPrt()
        {
            List<Translator> candidates = new List<Translator>();

            // First: Get all the translators that support prt extension
            foreach (Translator trans in this.Application.Translators)
            {
                foreach (string extension in trans.SupportedExtensions)
                {
                    // The comparison is case-sensitive and without a dot, so a translator listing
                    // "PRT" or ".prt" is not a candidate.
                    if (extension.Equals("prt"))
                    {
                        // A translator listing "prt" twice is added twice.
                        candidates.Add(trans);
                    }
                }
            }

            if (candidates.Count > 1)
            {
                // With several candidates the user picks one; Cancel or no selection falls through
                // to return null.
                SelectTranslatorDialog selectTranslator = new SelectTranslatorDialog(candidates);

                if (DialogResult.OK == selectTranslator.ShowDialog())
                {
                    if (selectTranslator.SelectedTranslator != null)
                    {
                        return selectTranslator.SelectedTranslator;
                    }                    
                }
            }
            else if (candidates.Count == 1)
            {
                return candidates[0];
            }
            else
            {
                return null;
            }
            
            return null;
        }
    }
}
