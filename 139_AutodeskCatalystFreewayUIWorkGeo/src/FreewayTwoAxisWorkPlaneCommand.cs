/*
 * Registers the two-axis workplane command under its fixed identifier, builds a
 * TwoAxisWorkPlaneCmdInteractor for the application's active document when the command runs, and
 * hands context invocation the selection criteria from that interactor's static method, so both
 * entry points share one source of rules.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework ;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests ;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    /// <summary>
    /// Command for the two axis workplane option, based off FreewayCommand
    /// </summary>
    public class FreewayTwoAxisWorkPlaneCommand : FreewayWorkPlaneCommand
    {
        /// <summary>
        /// Key the framework uses to look up this command; it comes from the shared Names.Commands
        /// constants rather than a literal.
        /// </summary>
        public override string UniqueIdentifier
        {
            get
            {
                return Names.Commands.TwoAxisWorkPlaneCommand;
            }
        }

        /// <summary>
        /// The FreewayTwoAxisWorkPlaneCommand is constructed
        /// </summary>
        /// <param name="application">Framework application</param>
        public FreewayTwoAxisWorkPlaneCommand(Application application)
            : base(application)
        { }

        /// <summary>
        /// Method to create the command interactor
        /// </summary>
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The active document is cast with as, so a document that is not a FreewayDocument
            // reaches the interactor as null.
            return new TwoAxisWorkPlaneCmdInteractor(this.Application,
                this.Application.ActiveDocument as FreewayDocument, this);
        }

        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            return TwoAxisWorkPlaneCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
    }
}
