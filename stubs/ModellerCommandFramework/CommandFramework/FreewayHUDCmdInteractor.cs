// Stand-in for the modeller's command layer: a command interactor whose states show in the
// heads-up display; the HUD controller holds the menus it shows.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework.HUDControls;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public abstract class FreewayHUDCmdInteractor : FreewayCmdInteractor
    {
        private readonly HUDController mHUDController;

        protected FreewayHUDCmdInteractor(Application application, FreewayDocument document, Command command)
            : base(application, document, command)
        {
            mHUDController = new HUDController(this);
        }

        public HUDController HUDController
        {
            get { return mHUDController; }
        }
    }
}
