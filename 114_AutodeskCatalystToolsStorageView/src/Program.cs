/*
 * Starts the storage viewer. It saves the command-line arguments, enables visual styles and the
 * default text rendering, then runs the Viewer form's message loop until the form closes.
 */
using System;
using System.Windows.Forms;

namespace Autodesk.Catalyst.Tools.StorageViewer {
    static class Program {
        // STATIC ==============================================================

        public static string[] mApplicationArgs;

        // STATIC - METHODS ----------------------------------------------------
        [STAThread]
        static void Main(string[] args) {
            // Kept in a public static field so other code can read the arguments after startup.
            mApplicationArgs = args;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Viewer());
        }
    }
}
