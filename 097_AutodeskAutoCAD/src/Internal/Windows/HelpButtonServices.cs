/*
 * Keeps the application's persistent help button drop-down in step with whether any drawing is
 * open. Initialize records the zero-document state, fills the button from one of two predefined
 * item collections and subscribes to the drop-down and document events. The document handlers
 * update the shared zero-doc flag and refill the list when the document count moves between zero
 * and one. The drop-down handler inserts or removes a purchase-or-activate entry each time the
 * menu opens, tracking the insertion in a second flag. Initialize must run before any of this
 * works, because it is the only place the handlers are wired.
 */
using System;
using Autodesk.Windows;
using System.Windows.Input;
using Microsoft.Win32;

namespace Autodesk.AutoCAD.Internal.Windows
{
    static class HelpButtonServices
    {
        public static void Initialize()
        {
            // No open documents at startup selects the zero-doc list; one or more selects the
            // drawing list.
            mbIsZeroDoc = (ApplicationServices.Core.Application.DocumentManager.Count == 0);
            LoadHelpButton(mbIsZeroDoc);

            // Help button is persistent, so add event handler
            // once and for all for its drop down opened event.
            ComponentManager.HelpButton.DropDownOpened += HelpButton_DropDownOpened;
            // These two subscriptions keep mbIsZeroDoc current as drawings open and close.
            ApplicationServices.Core.Application.DocumentManager.DocumentActivated += DocumentManager_DocumentActivated;
            ApplicationServices.Core.Application.DocumentManager.DocumentToBeDestroyed += DocumentManager_DocumentToBeDestroyed;
        }

        /// <summary>
        /// Populate the HelpButton with respective RibbonItemCollection at startup and when switching between zero-doc and drawing.
        /// </summary>
        /// <param name="bZeroDoc">Indicates the button should be populated for a zero-doc</param>
        private static void LoadHelpButton(bool bZeroDoc)
        {
            // Clearing first makes each load replace the previous list rather than append to it,
            // so third-party items are reloaded on every switch.
            ComponentManager.HelpButton.Items.Clear();
            RibbonItemCollection helpButtonItems = bZeroDoc ? RibbonContent.ZeroDocHelpButton : RibbonContent.NonZeroDocHelpButton;

            foreach (RibbonItem item in helpButtonItems)
            {
                ComponentManager.HelpButton.Items.Add(item);
            }

            // Add third-party items
            if (!bZeroDoc)
            {
                // Third-party entries are added only in the drawing state, read from the registry
                // key built below.
                AppMenuUtilities.LoadThirdPartyMenuItems(ComponentManager.HelpButton.Items, GetHelpButtonKey());
            }
        }

        /// <summary>
        /// Get the HelpButton's registry key.
        /// </summary>
        /// <returns>The registry key of the help button</returns>
        public static RegistryKey GetHelpButtonKey()
        {
            // Build the registry key for third parties to read their info from
            string strRK = DatabaseServices.HostApplicationServices.Current.UserRegistryProductRootKey;
            string strProfile = (string)ApplicationServices.Core.Application.GetSystemVariable("CPROFILE");
            // For example, root "R" and profile "P" give "R\Profiles\P\Help Button".
            strRK += "\\Profiles\\" + strProfile + "\\Help Button";

            // The key is opened read-only under the current user hive; OpenSubKey returns null
            // when the key does not exist.
            return Registry.CurrentUser.OpenSubKey(strRK);
        }

        /// <summary>
        /// Command behind the purchase-or-activate entry: it can always execute and runs
        /// Utils.ShowPADialog.
        /// </summary>
        public class POATCommand : ICommand
        {
            public event EventHandler CanExecuteChanged;

            public bool CanExecute(object parameter)
            {
                return true;
            }

            public void Execute(object parameter)
            {
                Autodesk.AutoCAD.Internal.Utils.ShowPADialog();
            }
        }

        /// <summary>
        /// Runs on every opening of the drop-down, so the flag stops the entry from being inserted
        /// more than once.
        /// </summary>
        private static void HelpButton_DropDownOpened(object sender, EventArgs e)
        {
            // Same template choice as LoadHelpButton; its Count bounds the searches below.
            RibbonItemCollection helpButtonItems = mbIsZeroDoc ? RibbonContent.ZeroDocHelpButton : RibbonContent.NonZeroDocHelpButton;

            // Determine what to show
            if (AutoCAD.Internal.Utils.IsT2P() == true)
            {
                if (mbPurchaseOrActivateTrial_Added == false)
                {
                    // Create a ribbon item
                    ApplicationMenuItem item = new ApplicationMenuItem();
                    item.Text = Autodesk.AutoCAD.Windows.ResxResource.GetString("PurchaseOrActivateTrial");
                    item.ToolTip = "";
                    item.Id = "AcHelpPurchaseOrActivateTrial";
                    item.CommandHandler = new POATCommand();

                    // Placement priority: directly after the send-feedback item, otherwise just
                    // before the About item, otherwise at the end.
                    RibbonItemCollection ribbonItems = ComponentManager.HelpButton.Items;
                    for (int i = 0; i < helpButtonItems.Count; i++)
                    {
                        if (ribbonItems[i].Id == "AcHelpSendFeedback")
                        {
                            ribbonItems.Insert(i + 1, item);
                            mbPurchaseOrActivateTrial_Added = true;
                            break;
                        }
                    }

                    if (mbPurchaseOrActivateTrial_Added == false)
                    {
                        for (int i = 0; i < helpButtonItems.Count; i++)
                        {
                            if (ribbonItems[i].Id == "AcHelpAbout")
                            {
                                ribbonItems.Insert(i, item);
                                mbPurchaseOrActivateTrial_Added = true;
                                break;
                            }
                        }
                    }

                    // Neither anchor was found, so the entry is appended.
                    if (mbPurchaseOrActivateTrial_Added == false)
                    {
                        ribbonItems.Add(item);
                        mbPurchaseOrActivateTrial_Added = true;
                    }
                }
            }
            else
            {
                // When the IsT2P condition no longer holds, a previously inserted entry is located
                // by its Id and removed.
                if (mbPurchaseOrActivateTrial_Added == true)
                {
                    RibbonItemCollection helpButtonRibbonItems = ComponentManager.HelpButton.Items;
                    for (int i = 0; i < helpButtonItems.Count; i++)
                    {
                        if (helpButtonRibbonItems[i].Id == "AcHelpPurchaseOrActivateTrial")
                        {
                            helpButtonRibbonItems.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Switch to the drawing list when leaving the zero-doc state.
        /// </summary>
        private static void DocumentManager_DocumentActivated(object sender, AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            // If the zero-doc changes, switch the list
            if (ApplicationServices.Core.Application.DocumentManager.Count == 1 && mbIsZeroDoc)
            {
                // Activation fires for every document switch; one document with the flag still set
                // marks the first drawing after the zero-doc state, so later activations do not
                // reload the list.
                mbIsZeroDoc = false;
                LoadHelpButton(false);
            }
        }

        private static void DocumentManager_DocumentToBeDestroyed(object sender, AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            // The count still includes the closing document, so 1 means the last drawing is about
            // to go.
            if (ApplicationServices.Core.Application.DocumentManager.Count == 1)
            {
                // The next is a zero-doc, so reload the list.
                mbIsZeroDoc = true;
                LoadHelpButton(true);
            }
        }

        /// <summary>
        /// Shared by the load and event handlers to choose the zero-doc or drawing item list.
        /// </summary>
        private static bool mbIsZeroDoc;
        /// <summary>
        /// Set once the purchase-or-activate entry has been inserted into the help button items.
        /// </summary>
        private static bool mbPurchaseOrActivateTrial_Added;
    }
}
