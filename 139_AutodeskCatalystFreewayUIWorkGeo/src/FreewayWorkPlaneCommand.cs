/*
 * Defines the work plane command family. The abstract base sets the Normal command type and
 * decides exclusivity from the active interactor: while the select command is running it clears
 * the document's manipulators and reports non-exclusive, and in every other case it reports
 * exclusive. The point-axis subclass creates a PointAxisWorkPlaneCmdInteractor on the active
 * document and reuses its static selection criteria for context invocation.
 */
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    public abstract class FreewayWorkPlaneCommand : FreewayCommand
    {
         public FreewayWorkPlaneCommand(Application application)
            : base(application)
        {
        }

        protected override void SetCommandType()
        {
            mCommandType = CommandType.Normal;
        }

        /// <summary>
        /// Reads the active interactor's command on every call, so the answer follows whichever
        /// interactor is active at that moment; the active interactor and its command must be
        /// non-null here.
        /// </summary>
        public override bool IsExclusive()
        {
            Interactor currentInteractor = base.Application.ActiveDocument.Interactors.ActiveInteractor;

            if (currentInteractor.Command.UniqueIdentifier == Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect)
            {
                //  clear manipulators because of this command.  This is a hack and should not be necessary.
                //  the interactors shouldn't be allowed to get away with not clearing their own displayables.
                Application.ActiveDocument.Manipulators.ClearManipulators();

                // Returning false lets this command run alongside the select command instead of
                // replacing it.
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Point Axis Work Plane Command.
    /// </summary>
    public class FreewayPointAxisWorkPlaneCommand : FreewayWorkPlaneCommand
    {
        public FreewayPointAxisWorkPlaneCommand(Application application)
            :
                base(application)
        {
        }

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The as cast hands the interactor null when the active document is not a
            // FreewayDocument.
            return (new PointAxisWorkPlaneCmdInteractor(base.Application, base.Application.ActiveDocument as FreewayDocument, this));
        }

        public override string UniqueIdentifier
        {
            get { return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.PointAxisWorkPlaneCommand; }
        }

        protected override System.Collections.Generic.List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            return PointAxisWorkPlaneCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
    }
}
