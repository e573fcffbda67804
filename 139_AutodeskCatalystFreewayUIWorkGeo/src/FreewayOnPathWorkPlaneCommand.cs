/*
 * Registers the on-path work plane command. It reports its identifier from the shared command
 * names and builds an OnPathWorkPlaneCmdInteractor to run the interaction. For context invocation
 * it reuses that interactor's static criteria, so the command and its interactor use one selection
 * definition.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.Properties;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    public class FreewayOnPathWorkPlaneCommand : FreewayWorkPlaneCommand
    {
        #region Constructor
        public FreewayOnPathWorkPlaneCommand( Application application )
            : base( application )
        {
        }
        #endregion

        /// <summary>
        ///   A unique identifier used to reference the command
        /// </summary>
        public override string UniqueIdentifier
        {
            get { return Names.Commands.OnPathWorkPlaneCommand; }
        }

        #region FreewayWorkPlaneCommand Overrides
        /// <summary>
        /// Creates a new interactor on each call, bound to the document active at that moment, cast
        /// to FreewayDocument.
        /// </summary>
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            return new OnPathWorkPlaneCmdInteractor( Application, Application.ActiveDocument as FreewayDocument, this );
        }
        #endregion

        #region SelectionCommandState
        /// <summary>
        /// Delegates to the interactor's static method, so any change to the criteria belongs in
        /// the interactor.
        /// </summary>
        protected override System.Collections.Generic.List<Freeway.CommandFramework.SelectionStateInfo>
            GetSelectionCriteriaForContextInvocation()
        {
            return OnPathWorkPlaneCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
        #endregion
    }
}
