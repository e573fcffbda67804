#region Using Directives

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

#endregion Using Directives

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Class for an browser tree node representing a FreewayBody
    /// </summary>
    public class BrowserSolidNode : BrowserBodyNode
    {
        #region Constructors

        public BrowserSolidNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Add gadgets to the specific nodes
        /// </summary>
        public override void AddGadgets()
        {
            // Expander goes first and the rest are appended in display order, so the row reads
            // expander, eye, solid icon, caption.
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new Eye(this));
            Gadgets.AddLast(new Solid(this));
            Gadgets.AddLast(new Caption(this, "dummy"));
        }

        /// <summary>
        /// Checks if a node can be reordered
        /// </summary>
        /// <param name="n">BrowserNode</param>
        /// <returns>True if it can be reordered</returns>
        public override bool CanReorderBeforeOrAfter(ref BrowserNode n)
        {
            // Solids are never reordered in the assembly tree, regardless of the target node n.
            if (Browser is AssemblyTree)
            {
                return false;
            }
            else if (Browser is FavoriteFolders && this.Parent is FolderNode)
            {
                // In the favorites browser a solid may move only while it sits inside a folder;
                // any other parent falls through to false.
                return true;
            }
            return false;
        }

        public override object Clone()
        {
            // The clone shares the same browser and model object; gadgets are not copied here.
            BrowserSolidNode bn = new BrowserSolidNode(this.Browser, this.ModelObject);

            return bn;
        }

        #endregion Methods
    }
}
