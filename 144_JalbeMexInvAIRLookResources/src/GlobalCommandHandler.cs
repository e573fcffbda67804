using System;
using System.Collections.Generic;
using System.Windows.Input;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Runs the commands of ribbon items: the item id, translated where the ribbon's own standard
    /// command stands for an application command, goes to the host through the message dispatcher.
    /// </summary>
    public class GlobalCommandHandler : ICommand
    {
        /// <summary>
        /// Standard quick access toolbar command ids that the application replaces by its own
        /// commands, mapped to those commands.
        /// </summary>
        public static Dictionary<string, string> s_idDictionary = new Dictionary<string, string>()
        {
            { QuickAccessToolBarSource.StandardCommandId(QuickAccessStandardCommands.AppFile), "AppFileNewCmd" },
            { QuickAccessToolBarSource.StandardCommandId(QuickAccessStandardCommands.DocumentSave), "AppFileSaveCmd" },
            { QuickAccessToolBarSource.StandardCommandId(QuickAccessStandardCommands.Help), "AppMenuHelpTopicsCmd" }
        };

        /// <summary>
        /// The application command for a ribbon id; an id that stands for nothing else is returned
        /// as it is.
        /// </summary>
        public static string TranslateCommandId(string id)
        {
            string command;
            if (id != null && s_idDictionary.TryGetValue(id, out command))
                return command;
            return id;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return parameter is RibbonItem;
        }

        /// <summary>
        /// The click is recorded before the command runs.
        /// </summary>
        public void Execute(object parameter)
        {
            RibbonItem item = parameter as RibbonItem;
            if (item == null || InvFlowRibbonUtil.MessageDispatcher == null)
                return;

            string command = TranslateCommandId(item.Id);
            InvFlowRibbonUtil.MessageDispatcher.RibbonButtonClick(command);
            InvFlowRibbonUtil.MessageDispatcher.ExecuteCommand(command);
        }
    }
}
