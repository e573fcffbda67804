using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.PlugIns.TestCommands
{
    ///<summary>
    /// Command to test simple adding a line to the selection using edges
    ///</summary>
    public class SelectionManagerTestCommand : FreewayCommand
    {
        // **********************************************
        // Public Member Functions
        // **********************************************
        #region Public Member Functions

        public SelectionManagerTestCommand(Application app)
            : base(app)
        {
        }
        #endregion

        // **********************************************
        // Protected Member Functions
        // **********************************************
        #region Protected Member Functions
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // Create the test interactor
            return new SelectionMgrTestCmdInteractor(Application,
                Application.ActiveDocument as FreewayDocument, this);
        }

        /// <summary>
        /// IMPLEMENTED FROM AbstractFreewayCommand
        /// This function is called from the constructor for FreewayCommnd to determine
        /// whether the command is part of a standard tool bar, a selection dependent 
        /// tool bar or an interactive tool bar (but not associated by selection).
        /// Typically the default behavior is StandardCommand, but selection commands override 
        /// this function to implement a SelectionCommand behavior.
        /// </summary>
        protected override void SetCommandType()
        {
            // Override the default behavior for this class and implement a 
            // Selection command
            mCommandType = CommandType.SelectionCommand;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// IMPLEMENTED FROM AbstractFreewayCommand
        /// Called to return the unique string associated with this command.
        /// </summary>
        public override string UniqueIdentifier
        {
            // The identifier links this command to its registration in the host; renaming it
            // unlinks UI bound to the old name.
            get
            {
                return Names.Commands.SelectionManagerTestCommand;
            }
        }

        #endregion


    }
}
