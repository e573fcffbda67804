/*
 * Runs application menu commands through the host's ribbon message handler. Execute accepts either
 * a search result or a RibbonCommandItem and passes a command ID to ExecuteCommand. For an
 * InventorSearchResult with a host split button, the split button's current item is run instead of
 * the result's own Id, and the result's location is shown. Direct item clicks are also recorded
 * with the item's index among the top-level menu items. CanExecute always returns true.
 */
using System;
using System.Windows.Input;

using Autodesk.Windows;
using Autodesk.Internal.Windows;

using JalbeMex.InvAIRLookResources;
using JalbeMex.InvAIRLookResources.Util;

namespace JalbeMex.InvAIRLookContent.AppMenu
{
    internal class AppMenuCommandTarget : ICommand
    {
        private IRibbonMessages RibbonMessageHandler
        {
            get
            {
                return ContentUtil.RibbonMessageHandler;
            }
        }

        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A null parameter or a missing handler means nothing is executed.
            if (parameter == null || RibbonMessageHandler == null)
            {
                return;
            }

            SearchResult searchResult;
            string commandId;
            if (parameter is SearchResult)
            {
                searchResult = (SearchResult)parameter;
                commandId = searchResult.Id;
                if (searchResult is InventorSearchResult)
                {
                    InvFlowRibbonSplitButton splitButton = (searchResult as InventorSearchResult).HostSplitButton;
                    if (splitButton != null && splitButton.Current != null)
                    {
                        // The split button's currently selected command replaces the search
                        // result's own Id.
                        commandId = splitButton.Current.Id;
                    }
                    if (searchResult as InventorSearchResult != null)
                    {
                        (searchResult as InventorSearchResult).ShowLocation();
                    }
                }

                RibbonMessageHandler.ExecuteCommand(commandId);
                return;
            }

            RibbonCommandItem command = parameter as RibbonCommandItem;
            if (command == null)
            {
                return;
            }

            RibbonMessageHandler.ExecuteCommand(command.Id);
            if (ComponentManager.ApplicationMenu.MenuContent != null)
            {
                // IndexOf returns -1 for commands that are not top-level items, such as submenu
                // entries, and that -1 is passed on unchanged.
                int index = ComponentManager.ApplicationMenu.MenuContent.Items.IndexOf(command);
                RibbonMessageHandler.RecordCIP_AppMenuCommandClick(index, command.Id);
            }
        }

        #endregion
    }
}
