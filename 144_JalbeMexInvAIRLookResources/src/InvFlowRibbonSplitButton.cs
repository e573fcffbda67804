/*
 * Split button that refuses to select command items marked not selectable and, each time its
 * drop-down opens, gives checked command items their pressed-state images. DoUpdate is virtual and
 * hands updates to UpdateUIUtil.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources
{
    public class InvFlowRibbonSplitButton
        : FlowRibbonSplitButton
        , IInvFlowRibbonUpdateUI
    {
        public InvFlowRibbonSplitButton()
        {
            DropDownOpened += new EventHandler<EventArgs>(InvFlowRibbonSplitButton_DropDownOpened);
        }

        public virtual bool DoUpdate(bool maintainHiddenItems, bool firstTime)
        {
            return UpdateUIUtil.DoUpdateUI(this, maintainHiddenItems, firstTime);
        }

        protected override void OnCurrentChanging(RibbonPropertyChangingEventArgs args)
        {
            base.OnCurrentChanging(args);
            // Only InvFlowRibbonCommandItem entries can be refused; other item types and null pass
            // through. Setting NewValue back to Current leaves the previous selection in place.
            InvFlowRibbonCommandItem item = args.NewValue as InvFlowRibbonCommandItem;
            if (item != null && !item.IsSelectable)
            {
                args.NewValue = this.Current;
            }
        }

        void InvFlowRibbonSplitButton_DropDownOpened(object sender, EventArgs e)
        {
            InvFlowRibbonSplitButton button = sender as InvFlowRibbonSplitButton;
            if (button == null)
                return;

            foreach (RibbonItem item in button.Items)
            {
                InvFlowRibbonCommandItem cmditem = item as InvFlowRibbonCommandItem;
                if (cmditem != null)
                {
                    // A checked item takes the pressed image for each size only when one is
                    // produced, and otherwise keeps its existing image.
                    if (cmditem.IsChecked)
                    {
                        System.Windows.Media.Imaging.BitmapSource pressedImage = InvFlowRibbonUtil.Image(cmditem, false, ImageState.Pressed);
                        if (pressedImage != null)
                        {
                            cmditem.Image = pressedImage;
                        }

                        System.Windows.Media.Imaging.BitmapSource pressedLargeImage = InvFlowRibbonUtil.Image(cmditem, true, ImageState.Pressed);
                        if (pressedLargeImage != null)
                        {
                            cmditem.LargeImage = pressedLargeImage;
                        }
                    }
                    else
                    {
                        // The normal image is reloaded only when the current one is not a
                        // BitmapSource, so an item that already holds a pressed BitmapSource keeps
                        // it here.
                        if (!(cmditem.Image is System.Windows.Media.Imaging.BitmapSource))
                        {
                            cmditem.Image = InvFlowRibbonUtil.Image(cmditem, false);
                        }
                        if (!(cmditem.LargeImage is System.Windows.Media.Imaging.BitmapSource))
                        {
                            cmditem.LargeImage = InvFlowRibbonUtil.Image(cmditem, true);
                        }
                    }
                }
            }
        }
    }
}
