using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Autodesk.Windows;
using JalbeMex.InvAIRLookContent;
using JalbeMex.InvAIRLookResources;
using JalbeMex.InvRibbonUIResources;

namespace JalbeMex.Util
{
    public static class InvUtil
    {
        public static void InitializeHelp()
        {
            // set Help ID
            ComponentManager.HelpButton.Id = "AppMenuHelpTopicsCmd";
            RibbonItemCollection items = ComponentManager.HelpButton.Items;
            ResourceDictionary resources = InvAIRLookContent.Module.InfoCenterResources;
            // SortedList orders the items by resource key, so key names set the Help menu order.
            SortedList sortedList = new SortedList(resources);
            foreach (object itemHit in sortedList.Keys)
            {
                if (resources[itemHit] is RibbonMenuItem)
                {
                    InvFlowRibbonMenuItem menuItem = resources[itemHit] as InvFlowRibbonMenuItem;
                    if (menuItem != null)
                    {
                        InvFlowRibbonUtil.InitializeImage(menuItem);
                        // Update the "About" to have the version number at run time
                        // For some reason the resx doesn't update at compile time.
                        if (menuItem.Id == "AppAboutInventorCmd")
                        {
                            string productVersion = GetProductNameWithEdition();
                            // The About text is only changed when the host supplies a product
                            // name.
                            if (productVersion != null)
                                menuItem.Text = InvRibbonUIResources.ResourceModules.StringResources["About"] + " " + productVersion;
                        }

                        // This solves part of problem that " - INVENTOR" contextual would appear when mouse is on AIR portion in Help menu
                        // But it only applies to the unexpanded menu. Expanded menu problem is handled in FlowRibbonMenu.cs
                        if (menuItem.ToolTip == null)
                            menuItem.ToolTip = ""; // Initialized to "", won't pop up any tip.
                        foreach (var subItem in menuItem.Items)
                        {
                            if (subItem.ToolTip == null)
                                subItem.ToolTip = ""; // Initialized to "", won't pop up any tip.
                        }
                        items.Add(menuItem);
                    }
                }
                else if (resources[itemHit] is RibbonSeparator)
                {
                    RibbonSeparator separator = resources[itemHit] as RibbonSeparator;
                    if (separator != null)
                    {
                        items.Add(separator);
                    }
                }
            }
        }

        public static void SetVaultHelp(bool available)
        {
            RibbonItemCollection items = ComponentManager.HelpButton.Items;
            foreach (var item in items)
            {
                RibbonItem ritem = item as RibbonItem;
                // Every help item with id "VaultHelp" is shown or hidden, not just the first.
                if (ritem != null && ritem.Id == "VaultHelp")
                {
                    ritem.IsVisible = available;
                }
            }
        }

        //Used by Ribbon.xml
        public static string GetProductNameWithEdition()
        {
            string productName;
            // Assumes a ribbon message handler is already set; these calls do not check it for
            // null.
            ContentUtil.RibbonMessageHandler.GetProductNameWithEdition(out productName);
            return productName;
        }

        /// <summary>
        /// An icon handle for the image, for the host; the caller destroys it. A null image gives a
        /// zero handle.
        /// </summary>
        public static System.IntPtr GetHIconFromBitmapSource(System.Windows.Media.Imaging.BitmapSource image)
        {
            if (image == null)
                return System.IntPtr.Zero;

            System.Windows.Media.Imaging.PngBitmapEncoder encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(image));
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                encoder.Save(stream);
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(stream))
                {
                    return bitmap.GetHicon();
                }
            }
        }

        //Used by Ribbon.xml
        public static string GetProductReleaseYear()
        {
            string productReleaseYear;           
            ContentUtil.RibbonMessageHandler.GetProductReleaseYear(out productReleaseYear);
            return productReleaseYear;
        }
    }
}
