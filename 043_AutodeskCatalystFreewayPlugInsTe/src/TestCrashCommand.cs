using Autodesk.Catalyst.Components.Controls.OLD.Common.Enums;
using Autodesk.Catalyst.Components.Interfaces.Base.Constants;
using Autodesk.Catalyst.Components.Interfaces.Base.Exceptions;
using Autodesk.Catalyst.Components.Interfaces.Controls.OLD;
using Autodesk.Catalyst.Components.Interfaces.Model.Objects;
using Autodesk.Catalyst.Components.Interfaces.PartDoc;
using Autodesk.Catalyst.Components.Interfaces.Selection.Commands.Modeling;
using Autodesk.Catalyst.Components.Selection;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.PlugIns.TestCommands
{
    public partial class CrashCommandInteractor : FreewayCmdInteractor
    {
        /// <summary>
        /// Interactor with a single selection state whose event handler raises a simulated crash.
        /// </summary>
        public CrashCommandInteractor(Application application, FreewayDocument document, Command command)
            : base(application, document, command)
        { }

        protected override void CreateCommandStates()
        {
            // The name "SelForCrash" is only a label; nothing else in this class looks the state
            // up by it.
            SelectionCommandState selState = new SelectionCommandState(Application, this,
                "SelForCrash", true);
            // Single selection, so one pick is enough to raise the event that triggers the crash.
            selState.MultiSelection = false;
            AddCommandState(selState);
        }

        protected override bool ValidateInputsForRequest(bool preview)
        {
            return true;
        }

        /// <summary>
        /// Any command-state event leads to the crash, not just a selection change.
        /// </summary>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            //Simulate crash
            TestFunction();
        }

        ///<summary>
        /// Triggers the simulated crash.
        /// </summary>
        private void TestFunction()
        {
            CreateCrash();
        }
    }

    /// <summary>
    /// Starts the crash interactor directly from OnExecute and keeps it in a field for as long as
    /// it runs.
    /// </summary>
    internal class CrashCommand : FreewayCommand
    {
        private CrashCommandInteractor mInteractor;

        /// <summary>
        /// The preferred constructor
        /// </summary>
        /// <param name="application">Instance of the running Application</param>
        public CrashCommand(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return Names.Commands.CrashFreewayCommand; }
        }

        // ReSharper disable InconsistentNaming

        /// <summary>
        /// IMPLEMENTED FROM AbstractFreewayCommand
        /// Called when the the command is "executed" via the UI
        /// </summary>
        protected override void OnExecute()
        {
            mInteractor = new CrashCommandInteractor(Application,
                Application.ActiveDocument as FreewayDocument, this);

            // Begin starts the interactor; the crash then comes from its selection event, not from
            // this call.
            mInteractor.Begin();
        }

        public override bool Enabled
        {
            get
            {
                // Always enabled, whatever the document state or current selection.
                return true;
            }
        }

        /// <summary>
        /// IMPLEMENTED FROM AbstractFreewayCommand
        /// This function is called from the constructor for AbstractFreewayCommand to determine
        /// whether the command is part of a standard tool bar, a selection dependent
        /// tool bar or an interactive tool bar (but not associated by selection).
        /// Typically the default behavior is StandardCommand, but selection commands override
        /// this function to implement a SelectionCommand behavior.
        /// </summary>
        protected override void SetCommandType()
        {
            // Override the default behavior for this class and implement a
            // Selection command type
            mCommandType = CommandType.SelectionCommand;
        }
    }
}
