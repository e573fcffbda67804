/*
 * Drives a browser node's plus/minus toggle. It picks its image from the node's child and
 * expansion state, and hides itself for nodes that have no children. A left click flips one node.
 * A right press expands or collapses the whole subtree. Both follow the same order: remove the
 * node's rows from the window, change the expansion, add the rows back from the top component's
 * position, then refresh the tree bounds, the frame slider, the display list and the window.
 */
using System.Drawing;

using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class Expander : BrowserNodeGadget
    {
        public Expander(BrowserNode bn)
            : base(bn)
        {
            SetImages(
                Statics.ExpanderPlusHL,
                Statics.ExpanderPlus);
        }

        /// <summary>
        /// Expanders cannot be dragged, so pressing the toggle never starts a node drag.
        /// </summary>
        internal override bool IsDraggable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// A node with children shows the minus image when expanded and the plus image when
        /// collapsed. A node without children hides the expander instead of changing its images.
        /// </summary>
        public override void AttachImages()
        {
            if (BrowserNode.HasChildren())
            {
                if (BrowserNode.Expanded)
                {
                    SetImages(
                        Statics.ExpanderMinusHL,
                        Statics.ExpanderMinus);

                    mbHidden = false;
                }
                else
                {
                    SetImages(
                        Statics.ExpanderPlusHL,
                        Statics.ExpanderPlus);

                    mbHidden = false;

                }
            }
            else
            {
                mbHidden = true;
            }
        }

        /// <summary>
        /// Left empty, so a double click on the expander changes nothing.
        /// </summary>
        override public void OnMouseLeftDoubleClick(MouseEventContext ctx)
        {

        }

        override public void OnMouseLeftClick(MouseEventContext ctx)
        {
            // Only a collapsed favorites folder is checked here, so the refresh runs just before
            // the folder opens, never when it closes.
            if (BrowserNode.ModelObject.Object is FreewayFavorites && BrowserNode.Expanded == false)
            {
                // now we expand the Node
                FreewayFavorites favfolder = (BrowserNode.ModelObject.Object as FreewayFavorites);
                //here we check if the favorite folder has search criteria (Tag search Criteria
                // then only do we refresh
                if (favfolder.TagSearchCriteria != null)
                {
                    BrowserCommands.RefreshFavoriteFolder(BrowserNode);
                }
            }

            // 1. 1 removing from window recoursively
            bool b = false;
            // Removal runs while the node still has its old expansion state, so the rows that were
            // visible are the ones taken out.
            Browser.TopComponent.RecursivelyRemoveFromWindow(BrowserNode, ref b);
            // 2 toggling the expand (for real)
            BrowserNode.ToggleExpanded();
            // 3 adding to window recoursively	
            System.Drawing.Point p = new System.Drawing.Point(Browser.TopComponent.GetX(), Browser.TopComponent.GetY());
            // The flag is passed by reference and may have been changed by the removal pass, so it
            // is reset before the add pass.
            b = false;
            // Rows are laid out again from the top component's origin, with p moving down as rows
            // are added, using the new expansion state.
            Browser.TopComponent.RecursivelyAddToWindow(ref p, BrowserNode, ref b);
            // The bounds, slider and display list are updated only after the rows are re-added, so
            // each step sees the new layout before the window is redrawn.
            Browser.UpdateTreeBoundingBox(0);
            Browser.UpdateFramesSlider();
            Browser.ResetBrowserDisplayList();
            Browser.Window.Draw();
        }

        override public void OnMouseRightDown(MouseEventContext ctx)
        {
            // The same remove, change and re-add order as the left click, but applied to the whole
            // subtree instead of a single level.
            bool b = false;
            Browser.TopComponent.RecursivelyRemoveFromWindow(BrowserNode, ref b);
            if (BrowserNode.Expanded)
            {
                BrowserNode.CollapseSubtree();
            }
            else
            {
                BrowserNode.ExpandSubtree();
            }

            System.Drawing.Point p = new System.Drawing.Point(Browser.TopComponent.GetX(), Browser.TopComponent.GetY());
            b = false;
            Browser.TopComponent.RecursivelyAddToWindow(ref p, BrowserNode, ref b);

            Browser.UpdateTreeBoundingBox(0);
            Browser.UpdateFramesSlider();
            Browser.ResetBrowserDisplayList();
            Browser.Window.Draw();
        }

        /// <summary>
        /// Left empty, so the release of a right click adds nothing beyond the right-press
        /// handling.
        /// </summary>
        override public void OnMouseRightClick(MouseEventContext ctx)
        {

        }
    }
}
