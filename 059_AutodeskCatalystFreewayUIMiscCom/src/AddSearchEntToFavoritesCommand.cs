using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.MiscCommands
{
    /// <summary>
    /// Command that adds the entities found by a tag search to a favorites folder.
    /// </summary>
    public class AddSearchEntToFavoritesCommand : FreewayCommand
    {
        /// <summary>
        /// This field is stored here but is not read by the interactor. The interactor takes its
        /// refresh state from the favourites folder.
        /// </summary>
        private bool mbRefreshFolder = false;

        /// <summary>
        /// Command contructor
        /// </summary>
        /// <param name="application">the Application</param>
        public AddSearchEntToFavoritesCommand(Application application)
            : base(application)
        {
        }

        /// <summary>
        /// The unique string identifier for this command.
        /// </summary>
        /// <remarks>
        /// This unique string identifier is used to extract this command
        /// from the command manager's set of commands.
        /// </remarks>
        public override string UniqueIdentifier
        {
            get { return Names.Commands.AddSearchEntToFavoritesCommand; }
        }

        /// <summary>
        /// Describes what type of command this is.
        /// </summary>
        protected override void SetCommandType()
        {
            mCommandType = CommandType.eAction;
        }

        /// <summary>
        /// Creates the command interactor associated with this command.
        /// </summary>
        /// <returns>The commmand interactor associated with this command.</returns>
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // A new interactor is made for each run. It reads its target folder from this
            // command's ExecuteContext.
            return new SearchUserTagCommandInteractor(Application,
                Application.ActiveDocument as FreewayDocument, this);
        }

        /// <summary>
        /// Refresh flag exposed on the command.
        /// </summary>
        public bool RefreshFavFolder
        {
            get
            {
                return mbRefreshFolder;
            }
            set
            {
                mbRefreshFolder = value;
            }
        }
    }
}
