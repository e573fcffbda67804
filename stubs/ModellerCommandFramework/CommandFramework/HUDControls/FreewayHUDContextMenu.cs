// Stand-in for the modeller's command layer: a menu in the heads-up display.
namespace Autodesk.Catalyst.Freeway.CommandFramework.HUDControls
{
    public class FreewayHUDContextMenu
    {
        private readonly HUDController mController;

        public FreewayHUDContextMenu(HUDController controller)
        {
            mController = controller;
        }

        public HUDController HUDController
        {
            get { return mController; }
        }

        public void DisplayMenu(bool display)
        {
            if (display)
                mController.ShownMenu = this;
            else if (mController.ShownMenu == this)
                mController.ShownMenu = null;
        }
    }
}
