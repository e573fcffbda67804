/*
 * Maps a mouse point during a node drag to a drop target and a position relative to it.
 * FindDropTargetNode picks the viewport that holds the point, turns its Y into a visible-node
 * index and keeps that node only if it accepts the source inside or beside it. GetDropPosition
 * then chooses Before, Inside or After from which of those two abilities the target has. It
 * dereferences the target, so callers pass one FindDropTargetNode returned.
 */
using System;
using System.Linq;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using System.Drawing;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class BrowserDragDrop
    {
        #region private member
        //------------------
        private BrowserControl mBrowserControl;
        #endregion

        #region constructor
        //------------------
        public BrowserDragDrop(BrowserControl bc)
        {
            mBrowserControl = bc;
        }
        #endregion

        #region internal methods
        //------------------
        internal BrowserNode FindDropTargetNode(ref Point p, ref BrowserNode sourceNode)
        {
            BrowserTree BrowserTree = null;
            //Test in which viewport is
            Rectangle vp = mBrowserControl.AssemblyTree.Viewport;

            // The assembly tree is tested before the favorite folders, so it wins if both
            // viewports contain the point; a point outside both gives no target.
            if (vp.Contains(p))
                BrowserTree = mBrowserControl.AssemblyTree;
            else if (mBrowserControl.FavoriteFolders.Viewport.Contains(p))
                BrowserTree = mBrowserControl.FavoriteFolders;
            else
                return null;

            //Find where the drop point is located in the node gadgets inside opened viewport
            int yOffset = BrowserTree.msNodeYOffset - sourceNode.Height;
            // Example: msNodeYOffset 20 and source height 16 give yOffset 4, half 2; a point 45
            // below the top component's Y0 gives (45 + 2) / 20 = 2, plus 1 gives index 3.
            int nVisableNodesIndex = ((int)(p.Y - BrowserTree.TopComponent.BoundingBoxY0 + yOffset / 2) / BrowserTree.msNodeYOffset) + 1;
            BrowserNode BrowserNode = BrowserTree.VisibleNodes.Obtain((int)nVisableNodesIndex);
            if (BrowserNode != null)
            {
                // A node that takes the source neither as a child nor as a sibling is no target,
                // so both drag feedback and the drop skip it.
                if (BrowserNode.CanDropNodeInside(ref sourceNode) || BrowserNode.CanReorderBeforeOrAfter(ref sourceNode))
                {
                    return BrowserNode;
                }
            }
            return null;
        }

        internal BrowserUtil.DropPointPosition GetDropPosition(ref Point p,
                                                               ref BrowserNode sourceNode,
                                                               ref BrowserNode targetNode)
        {
            //default return value argurance
            BrowserUtil.DropPointPosition iIndex = BrowserUtil.DropPointPosition.DropPositionInvalid;

            #region calculate internal point
            // Both abilities split the node into three bands, inside only is always Inside
            // whatever the Y, reorder only splits it in two halves, and neither leaves Invalid.
            if (targetNode.CanDropNodeInside(ref sourceNode) && targetNode.CanReorderBeforeOrAfter(ref sourceNode))
            {
                iIndex = DropPosition(ref p, ref targetNode);
            }
            else if (targetNode.CanDropNodeInside(ref sourceNode) && !targetNode.CanReorderBeforeOrAfter(ref sourceNode))
            {
                iIndex = BrowserUtil.DropPointPosition.DropPositionInside;
            }
            else if (targetNode.CanReorderBeforeOrAfter(ref sourceNode) && !targetNode.CanDropNodeInside(ref sourceNode))
            {
                iIndex = ReorderPosition(ref p, ref targetNode);
            }
            #endregion calculate internal point

            return iIndex;

        }

        #endregion
        #region private methods --------------------

        /// <summary>
        /// A 1-pixel margin: with Y0 100 and Y1 116, Y 101 is Before, 108 is Inside and 115 is
        /// After.
        /// </summary>
        private BrowserUtil.DropPointPosition DropPosition(ref Point p, ref BrowserNode n)
        {
            const int offSet = 1;

            if (p.Y <= n.BoundingBoxY0 + offSet)
            {
                return BrowserUtil.DropPointPosition.DropPositionBefore;
            }
            if (p.Y > n.BoundingBoxY0 + offSet && p.Y < n.BoundingBoxY1 - offSet)
            {
                return BrowserUtil.DropPointPosition.DropPositionInside;
            }
            if (p.Y >= n.BoundingBoxY1 - offSet)
            {
                return BrowserUtil.DropPointPosition.DropPositionAfter;
            }

            return BrowserUtil.DropPointPosition.DropPositionInvalid;
        }

        /// <summary>
        /// With Y0 100, Y1 116 and Height 16, Y 108 is Before and 109 is After; Invalid comes only
        /// when Height is smaller than Y1 - Y0 and leaves a gap.
        /// </summary>
        private BrowserUtil.DropPointPosition ReorderPosition(ref Point p, ref BrowserNode n)
        {
            int halfheight = n.Height / 2;

            if (p.Y <= n.BoundingBoxY0 + halfheight)
            {
                return BrowserUtil.DropPointPosition.DropPositionBefore;
            }
            if (p.Y >= n.BoundingBoxY1 - halfheight)
            {
                return BrowserUtil.DropPointPosition.DropPositionAfter;
            }
            return BrowserUtil.DropPointPosition.DropPositionInvalid;
        }
        #endregion private methods
    }
}
