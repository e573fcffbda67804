// Stand-in for the modeller's command layer: a heads-up menu whose items start other commands by
// their identifiers.
using System.Collections.Generic;
using System.Drawing;

namespace Autodesk.Catalyst.Freeway.CommandFramework.HUDControls
{
    public class FreewayHUDCommandInvocationContextMenu : FreewayHUDContextMenu
    {
        private readonly List<KeyValuePair<string, string>> mItems = new List<KeyValuePair<string, string>>();

        public FreewayHUDCommandInvocationContextMenu(HUDController controller)
            : base(controller)
        {
        }

        /// <summary>The items: command identifier and text.</summary>
        public IList<KeyValuePair<string, string>> Items
        {
            get { return mItems; }
        }

        public void AddCommandItemId(string commandId, string text, Image icon)
        {
            mItems.Add(new KeyValuePair<string, string>(commandId, text));
        }
    }
}
