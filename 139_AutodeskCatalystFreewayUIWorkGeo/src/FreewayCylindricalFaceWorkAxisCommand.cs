/*
 * Registers the cylindrical-face work axis command. It reports its identifier from the shared
 * command names and builds a CylindricalFaceWorkAxisCmdInteractor to run the interaction. For
 * context invocation it reuses that interactor's static criteria, so the command and its
 * interactor apply the same face filter.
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
    public class FreewayCylindricalFaceWorkAxisCommand : FreewayWorkAxisCommand
    {
        #region Constructor

        public FreewayCylindricalFaceWorkAxisCommand( Application application )
            : base( application )
        {
        }

        #endregion

        /// <summary>
        ///   A unique identifier used to reference the command
        /// </summary>
        public override string UniqueIdentifier
        {
            get { return Names.Commands.CylindricalFaceWorkAxisCommand; }
        }

        #region FreewayWorkAxisCommand Overrides

        /// <summary>
        /// Creates a new interactor on each call, bound to whichever document is active at that
        /// moment, cast to FreewayDocument.
        /// </summary>
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            return new CylindricalFaceWorkAxisCmdInteractor( Application, Application.ActiveDocument as FreewayDocument, this );
        }

        #endregion

        #region SelectionCommandState

        /// <summary>
        /// Delegates to the interactor's static method, so the filter is defined in one place.
        /// </summary>
        protected override System.Collections.Generic.List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            return CylindricalFaceWorkAxisCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }

        #endregion
    }
}
