using System;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework.Measure;
using Autodesk.Catalyst.Components.Framework.Objects;
using static Autodesk.Catalyst.Components.Framework.Objects.Interactor;
using Autodesk.Catalyst.Freeway.CommandFramework;


namespace Autodesk.Catalyst.Freeway.UI.RelationshipCommands
{
    /// <summary>
    /// Runs the simple measure mode while the active sheet is a 3D sheet, and ends the command as
    /// soon as measuring stops.
    /// </summary>
    public class MeasureInteractor : Autodesk.Catalyst.Freeway.CommandFramework.FreewayHUDCmdInteractor
    {
        //-------------------------------------------------------------------------------------
        // CMeasureInteractor::CMeasureInteractor
        // Constructor
        //-------------------------------------------------------------------------------------
        private FreewaySimpleMeasureMode m_measure = null;

        public MeasureInteractor(Autodesk.Catalyst.Components.Framework.Objects.Application application, FreewayDocument document,
            Command command)
            : base(application, document, command)
        {
            // Esc is not left to the command's selection mode.
            this.mbAllowCommandSelModeToHandleEsc = false;
        }


        private FreewayCommandState GetCommandState(String identifier)
        {
            // Always returns null because this interactor creates no command states.
            return null;

        }

        public override void OnBegin()
        {
            // The as-cast gives null for a non-Freeway document, and FlushErrorGlyph below would
            // then throw.
            FreewayDocument docFreewayDocument = base.Application.ActiveDocument as FreewayDocument;

            FreewayCommand currentFreewayCommand = base.Command as FreewayCommand;
            // The last command identifier is recorded only when the command is a FreewayCommand.
            if (currentFreewayCommand != null)
            {
                ((Autodesk.Catalyst.Components.Framework.Objects.Document)base.Application.ActiveDocument).Interactors.LastCommandIdentifier = base.Command.UniqueIdentifier;
            }

            // KILL PENDING ERROR GLYPH HERE
            docFreewayDocument.FlushErrorGlyph();

            Autodesk.Catalyst.Components.Framework.Objects.Sheet focused_sheet = base.Application.ActiveDocument.ActiveSheet;

            // Measuring works only in 3D; on any other sheet the command ends at once without
            // running base.OnBegin.
            if (focused_sheet is FreewaySheet3D)
            {
                base.OnBegin();
                // Start the Freeway Simple Measure Mode
                m_measure = FreewaySimpleMeasureMode.Instance(this.Application);
                m_measure.mbStartFrCmd = true;
                // OnEnd must remove this handler, otherwise the shared measure instance would keep
                // calling a finished interactor.
                m_measure.OnMeasureTerminated += OnMeasureTerminated;
                docFreewayDocument.Draw();
            }
            else
            {
                this.End();
            }
        }

        /// <summary>
        /// m_measure is set only on the 3D path of OnBegin, so the handler is removed only where it was added.
        /// </summary>
        public override void OnEnd(ReasonsForEnding reason)
        {
            // Uninitialize the measure
            if (m_measure != null)
                m_measure.OnMeasureTerminated -= OnMeasureTerminated;
            base.OnEnd(reason);
        }


        protected override void CreateCommandStates()
        {
        }

        public override void CommandStateEventSink(Object sender, Autodesk.Catalyst.Freeway.CommandFramework.CommandStateEventArgs cmdEventArgs)
        {
        }

        //Terminates the command when measure task is ended
        private void OnMeasureTerminated(object sender, EventArgs args)
        {
            // The measure mode ending cancels the whole command, so the two always stop together.
            this.CancelAndEndCommand();
        }

        // The OnHUDChanged from the command state engine will come calling this method when the HUD is submitted.
        protected override void ExecuteRequest(bool preview, ref FreewayStatus stat)
        {
        }

        // The OnHUDChanged from the command state event sink in the Interactor will call the ValidateInputsForRequest() method.
        protected override bool ValidateInputsForRequest(bool preview)
        {
            // Always false, so no request is ever run; all measuring is done by the measure mode.
            return false;
        }


    }
}
