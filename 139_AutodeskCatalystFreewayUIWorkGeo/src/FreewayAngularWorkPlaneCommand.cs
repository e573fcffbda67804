/*
 * Registers the angular work plane command: construction passes to the work plane base, an angular
 * work plane interactor bound to the active document does the work, and that interactor's static
 * selection criteria are reused when the command is invoked from context.
 */
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    /// <summary>
    /// Angular Work Plane Command.
    /// </summary>
    public class FreewayAngularWorkPlaneCommand : FreewayWorkPlaneCommand
    {
        public FreewayAngularWorkPlaneCommand(Application application)
            :
                base(application)
        {
        }

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The active document is cast with as, so a document that is not a FreewayDocument
            // reaches the interactor as null.
            return (new FreewayAngularWorkPlaneCmdInteractor(base.Application, base.Application.ActiveDocument as FreewayDocument, this));
        }

        public override string UniqueIdentifier
        {
            get { return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.AngularWorkPlaneCommand; }
        }

        protected override System.Collections.Generic.List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Static call, so no interactor instance is needed to answer.
            return FreewayAngularWorkPlaneCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
    }
}
