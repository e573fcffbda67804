/*
 * Exposes the application's help command as a WPF ICommand, so a bound button can trigger help.
 * CanExecute always reports true, and Execute looks up the help entry in the application's command
 * manager and runs it.
 */
using System;
using System.Windows.Input;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Objects
{
    public class HelpButtonHandler : ICommand
    {
        private EventHandler mEventCanExecuteChanged;

        private Application mApplication;
        /// <summary>
        /// Internal, so only code in this assembly can create one; the given application supplies
        /// the command manager used by Execute.
        /// </summary>
        internal HelpButtonHandler(Application application)
        {
            this.mApplication = application;
        }

        ///<summary>
        /// Required for ICommand
        ///</summary>
        bool ICommand.CanExecute(Object parameter)
        {
            return true;
        }

        ///<summary>
        /// Required for ICommand
        ///</summary>
        event EventHandler ICommand.CanExecuteChanged
        {
            add { this.mEventCanExecuteChanged += value; }
            remove { this.mEventCanExecuteChanged -= value; }
        }

        ///<summary>
        /// Required for ICommand
        ///</summary>
        void ICommand.Execute(Object parameter)
        {
            // execute the help command
            Command commandHelp = mApplication.CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandHelp];
            // When the lookup gives null, Execute returns without doing anything.
            if (commandHelp != null)
            {
                commandHelp.Execute();
            }
        }
    }
}
