using System;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.UI.Common;
using System.Windows.Forms;
using Autodesk.Catalyst.Freeway.UI.ApplicationCommands.Properties;
using Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;


namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    /// <summary>
    /// This is the command to recover files.
    /// </summary>
    /// 
    public class FileRecoverCommand : Command
    {

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        /// <param name="app">Freeway application</param>
        public FileRecoverCommand(Application app)
            : base(app)
        {

        }
        /// <summary>
        /// The destructor for this class.
        /// </summary>
        ~FileRecoverCommand()
        {

        }


        #region FreewayCommand overloads

        /// <summary>
        /// Returns the unique identifier for this command.
        /// </summary>
        public override string UniqueIdentifier
        {
            get
            {
                // This literal is the key the command is registered and looked up by, so changing
                // it breaks existing references to the command.
                return "FreewayFileRecoverCommand";
            }
        }




        /// <summary>
        /// Returns if this object is exclusive
        /// </summary>
        /// <returns>If true, this command should only perform one action at a time</returns>
        public override bool IsExclusive()
        {
            return false;
        }

        /// <summary>
        /// This is the method that will be called when the command is to be executed.  
        /// It lets the user pick a DWG file and opens it with the repair flag set.
        /// </summary>
        protected override void OnExecute()
        {
            // Setup the commond dialog.

            OpenFileDialog OpenDialog = new OpenFileDialog();
            // Only .dwg files are offered; the description joins "DWG " with the localized word
            // for files.
            OpenDialog.Filter = "DWG " + CommandFrameworkRes.IDS_FILES + "(*.dwg)|*.dwg";

            // Show open dialog...
            DialogResult dialogResult = OpenDialog.ShowDialog();
            // Cancelling the dialog does nothing and leaves the status bar untouched.
            if (dialogResult == DialogResult.OK)
            {
                // Get the file
                string fileName = OpenDialog.FileName;

                // The selector picks both the translator and its default open options from the
                // chosen file name.
                Autodesk.Catalyst.Freeway.UI.ApplicationCommands.TranslatorSelecter pMyTranslator = new TranslatorSelecter(this.Application);


                Translator pTrans = pMyTranslator.GetTranslator(fileName);
                TranslatorOpenOptions pOpenOpts = pMyTranslator.GetTranslatorOpenOptions(fileName);

                // Assigning replaces every flag returned by the selector, so the repair flag is
                // the only one set on this open.
                pOpenOpts.OpenFlags = TranslatorOpenFlags.TranslatorOpenFlagsDoRepair;


                // The translator will create a new document when the it
                // Is opened.
                Application.StatusBarText = String.Format(Resources.Opening, fileName);

                // Open creates the new document itself, so nothing is returned or registered here.
                pTrans.Open(pOpenOpts);

                // Ready is only restored after Open returns normally; if Open throws, the
                // "Opening" text stays in the status bar.
                Application.StatusBarText = Resources.Ready;


            }
        }

        /// <summary>
        /// Is the command enabled?
        /// </summary>
        /// <remarks>
        /// We will enable this command
        /// if we are part of the application.
        /// </remarks>
        public override bool Enabled
        {
            get
            {
                // Enabled only while the command is attached to an application, which OnExecute
                // needs for the translator and status bar.
                return (null != Application);

            }
        }

        #endregion
    }
}
