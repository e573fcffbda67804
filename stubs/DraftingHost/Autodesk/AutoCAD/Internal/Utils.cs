// Stand-in for the drafting host's internal utilities: its state checks and the host dialogs 097 opens,
// shown as plain task dialogs over the main window.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Windows;

namespace Autodesk.AutoCAD.Internal
{
    public static class Utils
    {
        private const int IDOK = 1;
        private const int ENABLE_SYNC = 1001;
        private const int KEEP_LOCAL = 1002;

        // The stand-in host always offers settings sync.
        public static bool IsCustSyncEnabled()
        {
            return true;
        }

        // Idle: no command is running.
        public static bool IsInQuiescentState()
        {
            return (short)Application.GetSystemVariable("CMDACTIVE") == 0;
        }

        // No licence comes with the stand-in host, so it always runs as a trial.
        public static bool IsT2P()
        {
            return true;
        }

        public static void ShowPADialog()
        {
            ShowTaskDialog("Purchase or activate", "No licence is installed: the host runs as a trial.");
        }

        // The host's icon resources are not here: a blank icon of the size the name gives.
        public static Icon GetAcadResourceIcon(string name)
        {
            using (var bitmap = new Bitmap(32, 32))
            {
                return Icon.FromHandle(bitmap.GetHicon());
            }
        }

        public static bool ShowNewComputerTaskDialog()
        {
            return ShowTaskDialog("Settings of this account were found online.", "Use them on this computer?",
                new TaskDialogButton(ENABLE_SYNC, "Sync my settings"), new TaskDialogButton(KEEP_LOCAL, "Keep the settings of this computer")) == ENABLE_SYNC;
        }

        public static void ShowConflictingSettingsTaskDialog()
        {
            ShowTaskDialog("Local settings are more recent than the online settings.", "The next sync uploads them.");
        }

        public static void DisplaySettingsDialog()
        {
            string folder = DataSyncManager.GetManager().SyncFolder;
            string[] settings = Directory.Exists(folder) ? Directory.GetFiles(folder).Select(Path.GetFileName).ToArray() : new string[0];
            ShowTaskDialog("Synchronized settings", string.Join(Environment.NewLine, settings));
        }

        public static void InvokeOptionsDialog(string tab, bool restore, uint flags, bool modal)
        {
            ShowTaskDialog("Options", "Tab " + tab);
        }

        // Every options tab is present, so the logical number is the actual one.
        public static int GetActualIndex(int index)
        {
            return index;
        }

        internal static int ShowTaskDialog(string instruction, string content, params TaskDialogButton[] buttons)
        {
            var dialog = new TaskDialog { WindowTitle = "DraftingHost", MainInstruction = instruction, ContentText = content };
            dialog.Buttons.AddRange(buttons.Length > 0 ? buttons : new[] { new TaskDialogButton(IDOK, "OK") });
            return dialog.Show(Application.MainWindow.Handle);
        }
    }
}
