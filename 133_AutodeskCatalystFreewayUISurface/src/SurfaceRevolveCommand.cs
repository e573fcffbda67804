/*
 * Defines the surface revolve command by reusing the revolve interactor with generic-body output
 * instead of a solid-specific one. The command is filed under the surface modeler type, takes its
 * identifier from the shared command names, and gets its context-menu selection criteria from the
 * revolve interactor for the same output type, so that selection matches what the interactor
 * builds.
 */
namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    #region "Usings"
    using Autodesk.Catalyst.Components.Framework.Events;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using static Autodesk.Catalyst.Components.Framework.Objects.Interactor;
    using Autodesk.Catalyst.Components.Model.Objects;
    using Autodesk.Catalyst.Freeway.Components.FIRequests;
    using Autodesk.Catalyst.Freeway.CommandFramework;
    using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.UI.FeatureCommands;
    using Autodesk.Catalyst.Freeway.UI.CommandFramework;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
    using Autodesk.Catalyst.Freeway.Components.FIFeatureRequests;
    using Autodesk.Catalyst.Components.Controls;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
    using Autodesk.Catalyst.Components.Body.Objects;
    using Autodesk.Catalyst.Components.OverlayControls;
    using Autodesk.Catalyst.Freeway.Components.Browser;
    using Autodesk.Catalyst.Freeway.Components.FITag;
    using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
    using Autodesk.Catalyst.Freeway.PlugIns.Utils;
    using Autodesk.Catalyst.Freeway.UI.SurfaceCommands.Properties;
    using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
    #endregion

    #region "SurfaceRevolveCommand Class"

    /// <summary>
    /// SurfaceRevolve command. A variant of revolved base feature command in the context of surface bodies
    /// </summary>
    public class SurfaceRevolveCommand : FreewayCommand
    {
        #region "Constructor"
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="application"></param>
        public SurfaceRevolveCommand(Application application)
            : base(application)
        {
        }
        #endregion

        /// <summary>
        /// Create a revolved base feature command interactor
        /// </summary>
        /// <returns></returns>
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The interactor is created for the active document each time, with generic-body
            // output so that the revolve produces a surface-capable body.
            return new RevolveCmdInteractor(Application, Application.ActiveDocument as FreewayDocument,
                                           this, eOutPutBodyType.GenericBody);
        }

        protected override void SetCommandType()
        {
            // Places the command under the surface modeler category rather than a selection
            // category.
            mCommandType = CommandType.SurfaceModeler;
        }

        /// <summary>
        /// Returns the userInterface Name
        /// </summary>
        public override string UniqueIdentifier
        {
            get
            {
                // The shared name constant lets the user interface find this command.
                return Names.Commands.SurfaceRevolveCommand;
            }
        }

        /// <summary>
        /// Returns the right click commands which has this command
        /// </summary>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // The criteria are requested for the same generic-body output type used to build the
            // interactor, so context-menu invocation and execution agree.
            return RevolveCmdInteractor.GetSelectionCriteriaForContextInvocation(eOutPutBodyType.GenericBody);
        }
    }
    #endregion
}
