/*
 * Defines the two-planes work plane command. User interaction goes to a
 * TwoPlanesWorkPlaneCmdInteractor bound to the active document, and the rules for invoking the
 * command from context come from that interactor's static selection criteria.
 */
using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Commands = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    public class FreewayTwoPlanesWorkPlaneCommand : FreewayWorkPlaneCommand
    {
        public FreewayTwoPlanesWorkPlaneCommand(Application application)
            : base(application)
        {
        }

        /// <summary>
        /// Create Feature creation interactor to be used to listen to user events
        /// </summary>
        /// <returns></returns>
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The active document is cast with as, so a document that is not a FreewayDocument
            // reaches the interactor as null.
            return new TwoPlanesWorkPlaneCmdInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
        }

        /// <summary>
        /// Command identifier
        /// </summary>
        public override string UniqueIdentifier
        {
            get { return Commands.TwoPlanesWorkPlaneCommand; }
        }

        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Delegating here lets the command and its interactor share one set of selection
            // rules.
            return TwoPlanesWorkPlaneCmdInteractor.GetSelectionCriteriaForContextInvocation(); 
        }
    }
}
