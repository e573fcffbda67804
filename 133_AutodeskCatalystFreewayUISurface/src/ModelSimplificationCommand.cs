/*
 * Defines the model simplification command: a selection-type command whose interactor is a
 * ModelSimplificationCmdInteractor for the active document. Its identifier comes from the shared
 * command names, and it asks the interactor for its context-menu selection criteria.
 */
namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    #region "Usings"

    using System.Collections.Generic;

    using Autodesk.Catalyst.Components.Framework.Events;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using static Autodesk.Catalyst.Components.Framework.Objects.Interactor;
    using Autodesk.Catalyst.Freeway.CommandFramework;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.UI.CommandFramework;
    using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
    using Autodesk.Catalyst.Freeway.Components.FIRequests;
    using Autodesk.Catalyst.Freeway.PlugIns.Utils;
    using Autodesk.Catalyst.Freeway.Components.FITag;
    using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
    using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Freeway.Components.Browser;

    using Autodesk.Catalyst.Components.Body.Objects;
    using Autodesk.Catalyst.Freeway.UI.SurfaceCommands.Properties;
    using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
    #endregion

    #region "ModelSimplificationCommand Class"

    /// <summary>
    /// ModelSimplificationCommand command.
    /// </summary>
    public class ModelSimplificationCommand : FreewayCommand
    {
        #region "Constructor"
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="application"></param>
        public ModelSimplificationCommand(Application application)
            : base(application)
        {
        }
        #endregion

        /// <summary>
        /// Create a model simplification command interactor
        /// </summary>
        /// <returns></returns>
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // A new interactor is built for the active document each time the framework asks for
            // one.
            return new ModelSimplificationCmdInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
        }

        protected override void SetCommandType()
        {
            // Marks the command as a selection command in the framework's command categories.
            mCommandType = CommandType.Selection;
        }

        /// <summary>
        /// Returns the userInterface Name
        /// </summary>
        public override string UniqueIdentifier
        {
            get
            {
                // The shared name constant identifies the command to the user interface.
                return Names.Commands.ModelSimplificationCommand;
            }
        }

        /// <summary>
        /// Returns the right click commands which has this command
        /// </summary>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Passes on the interactor's criteria, which are null.
            return ModelSimplificationCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }

        /// <summary>
        /// Backing field for RefreshFavFolder, false until the property is set.
        /// </summary>
        private bool mbRefreshFolder;
        public bool RefreshFavFolder { get => mbRefreshFolder; set => mbRefreshFolder = true; }
    }
    #endregion
}
