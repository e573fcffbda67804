/*
 * Positions a hover tooltip and a companion thumbnail tooltip around the element that raised them,
 * which is either a DocTab or a MenuItem whose parent is a ContextMenu. The entry method first
 * copies the tooltip's placement target to the thumbnail, then aligns the main tooltip, then the
 * thumbnail. For any other target only the placement target is copied. The thumbnail offsets reuse
 * the DesiredSize values measured during the main-tooltip step.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// This class provides the tooltip align tools.
    /// </summary>
    public static class DocTabToolTipAlignTool
    {
        public static void SetupToolTipThumbnailPreviewAlign(ToolTip tt, ToolTip thumbnail)
        {
            thumbnail.PlacementTarget = tt.PlacementTarget;
            if (tt.PlacementTarget is DocTab)
            {
                SetupTabAlign(tt.PlacementTarget as DocTab);
                SetupThumbnailTabAlign(tt.PlacementTarget as DocTab, tt, thumbnail);
            }
            else if (tt.PlacementTarget is MenuItem)
            {
                MenuItem item = tt.PlacementTarget as MenuItem;
                if (item != null && item.Parent is ContextMenu)
                {
                    ContextMenu cm = item.Parent as ContextMenu;
                    SetupMenuAlign(cm, item);
                    SetupThumbnailMenuAlign(cm, item, tt, thumbnail);
                }
            }
        }

        static void SetupMenuAlign(ContextMenu cm, MenuItem item)
        {
            // Measuring fills DesiredSize, which the offset below and SetupThumbnailMenuAlign
            // read; the context menu's own DesiredSize is used as it already stands.
            item.Measure(new System.Windows.Size(2000, 50));
            ToolTip tt = item.ToolTip as ToolTip;
            if (tt == null)
                return;
            tt.Placement = PlacementMode.Top;
            tt.HorizontalOffset = cm.DesiredSize.Width + 5;
            tt.VerticalOffset = item.DesiredSize.Height - 141; //await mouse leave
            tt.PlacementTarget = item;
        }

        static void SetupThumbnailMenuAlign(ContextMenu cm, MenuItem item, ToolTip tt, ToolTip thumbnail)
        {
            thumbnail.Placement = PlacementMode.Bottom;
            thumbnail.VerticalOffset = -Consts.THUMBNAIL_HEIGHT; //await mouse leave
            // This is the same horizontal offset as the main tooltip's, so both sit 5 units past
            // the menu's measured width.
            thumbnail.HorizontalOffset = cm.DesiredSize.Width + 5;
        }

        static void SetupTabAlign(DocTab e)
        {
            ToolTip tt = e.ToolTip as ToolTip;
            if (tt == null)
                return;

            tt.Measure(new System.Windows.Size(20000, 100));
            e.Measure(new System.Windows.Size(2000, 100));
            tt.PlacementTarget = e;
            tt.Placement = PlacementMode.Center;
            tt.HorizontalOffset = 0;
            // Example: a tab 30 high and a tooltip 40 high give -15 - 146 - 20 = -181 relative to
            // the tab's centre.
            tt.VerticalOffset = -e.DesiredSize.Height / 2 - 146 //await mouse leave
                - tt.DesiredSize.Height / 2;
        }

        static void SetupThumbnailTabAlign(DocTab tab, ToolTip tt, ToolTip thumbnail)
        {
            thumbnail.Placement = PlacementMode.Center;
            thumbnail.HorizontalOffset = 0;
            thumbnail.VerticalOffset = -tab.DesiredSize.Height / 2 - 68 //await mouse leave
                - 5;
        }
    }
}
