using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using System.Collections.Generic;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Signals;
    using Autodesk.Catalyst.Components.Interfaces.Types;
    using Autodesk.Catalyst.Freeway.Components.FIRequests;
    using Autodesk.Catalyst.Freeway.FreewayResources;

    /// <summary>
    /// Receives requests from the UI and relays
    /// them to the objects model encapsulation.
    /// </summary>
    public class ExtendCommand : FreewayCommand
    {
        #region Constructors

        public ExtendCommand(Application application) : base(application)
        {
        }

        #endregion

        #region FreewayCommand Members

        /// <summary>
        /// A virtual method allowing the creation of a customized FreewayCmdInteractor
        /// </summary>
        /// <returns></returns>
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // ActiveDocument becomes null when it is not a FreewayDocument, and is passed to the
            // interactor as is.
            return new ExtendCmdInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
        }

        /// <summary>
        /// The SetCommandType is responsible for setting the mCommandType member variable.
        /// </summary>
        protected override void SetCommandType()
        {
            // Classes extend as a geometry construction command.
            mCommandType = CommandType.GeoConstruct;
        }

        /// <summary>
        /// Gets the unique command ID.
        /// </summary>
        /// <value>The unique ID.</value>
        public override string UniqueIdentifier
        {
            get { return Names.Commands.ExtendCommand; }
        }


        /// <summary>
        /// Delegates to the interactor's static criteria, so context invocation uses the same
        /// selection rules as the interactor.
        /// </summary>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            return ExtendCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }

        #endregion
    }
}
