// Stand-in for the modelling framework's user interface layer: the buttons drawn in a document
// window's corner (minimize, restore, ...).
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Menus;

namespace Autodesk.Catalyst.UI.Common.HUDs
{
    public class WindowControls : HeadsUpDisplay
    {
        private readonly List<GraphicalMenuItem> mItems = new List<GraphicalMenuItem>();

        public WindowControls(Application application)
            : base(application)
        {
            mItems.Add(new MinimizeWindowControl(this));
            mItems.Add(new RestoreWindowControl(this));
        }

        public List<GraphicalMenuItem> Items
        {
            get { return mItems; }
        }
    }
}
