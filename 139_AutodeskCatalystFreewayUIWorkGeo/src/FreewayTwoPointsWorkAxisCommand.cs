/*
 * Registers the two-point work axis command. It reports its identifier from the shared command
 * names and builds a TwoPointsWorkAxisCmdInteractor to run the interaction. For context invocation
 * it reuses that interactor's static point criteria, so the command and its interactor share one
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
    public class FreewayTwoPointsWorkAxisCommand : FreewayWorkAxisCommand
    {
        #region Constructor
        public FreewayTwoPointsWorkAxisCommand( Application application )
            : base( application )
        {
        }
        #endregion

        /// <summary>
        ///   A unique identifier used to reference the command
        /// </summary>
        public override string UniqueIdentifier
        {
            get { return Names.Commands.TwoPointsWorkAxisCommand; }
        }

        #region FreewayWorkAxisCommand Overrides
        /// <summary>
        /// Creates a new interactor on each call, bound to the document active at that moment, cast
        /// to FreewayDocument.
        /// </summary>
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            return new TwoPointsWorkAxisCmdInteractor( Application, Application.ActiveDocument as FreewayDocument, this );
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
            return TwoPointsWorkAxisCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
        #endregion


    }
}
