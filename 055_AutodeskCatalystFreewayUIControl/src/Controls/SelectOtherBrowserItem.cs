/*
 * Adds the browser node an entry stands for to a select-other list item. The node is kept from the
 * constructor and exposed read-only, while the pathed object, index and text go to
 * SelectOtherListMenuItem.
 */
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser;
using BrowserNode = Autodesk.Catalyst.Freeway.Components.Browser.BrowserNode;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Controls
{
    public class SelectOtherBrowserItem : SelectOtherListMenuItem
    {
        private BrowserNode mBrowserNode;

        public SelectOtherBrowserItem(Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplay headsUpDisplay, PathedObject pathedObject, int itemIndex, BrowserNode bn, string text)
            : base(headsUpDisplay, pathedObject, itemIndex, text)
        {
            mBrowserNode = bn;
        }

        public BrowserNode BrowserNode
        {
            get { return mBrowserNode; }
        }
    }
}
