/*
 * Stores the ribbon's dock position and dock state in static settings on InvFlowRibbonControl and
 * applies them to a given control. SetRibbonOrientation writes these static values first, so
 * UpdateRibbonOrientation reads back the new position when it sets Dock. Resizing passes only the
 * width to the control.
 */
using RibbonDock = Autodesk.Internal.Windows.RibbonDock;
using JalbeMex.InvAIRLookResources;

namespace JalbeMex.InvAIRLookContent
{
    public static class CommonRibbonUtils
    {
        public static void SetRibbonOrientation(int position, int dockState, InvFlowRibbonControl invFlowRibbonControl)
        {
            InvFlowRibbonControl.SetRibbonDockPosition((RibbonDockPosition)position);

            InvFlowRibbonControl.SetRibbonDockState((RibbonDockState)dockState);

            // The static position and state are saved even when the control is null; only applying
            // them to a control is skipped.
            if (invFlowRibbonControl != null)
            {
                UpdateRibbonOrientation(invFlowRibbonControl);
                invFlowRibbonControl.ResetRibbonOrientation();
            }
        }

        public static void UpdateRibbonOrientation(InvFlowRibbonControl invFlowRibbonControl)
        {
            // Position 0 leaves Dock unchanged, and of the other positions only Left and Right set
            // Dock.
            if (InvFlowRibbonControl.GetRibbonDockPosition() != 0)
            {
                if (InvFlowRibbonControl.GetRibbonDockPosition() == RibbonDockPosition.Left)
                {
                    invFlowRibbonControl.Dock = RibbonDock.Left;
                }
                else if (InvFlowRibbonControl.GetRibbonDockPosition() == RibbonDockPosition.Right)
                {
                    invFlowRibbonControl.Dock = RibbonDock.Right;
                }
            }
        }

        public static void ResizeRibbon(InvFlowRibbonControl invFlowRibbonControl, int width, int height, int dockState)
        {
            invFlowRibbonControl.ResizeRibbon(width);
        }
    }
}
