using System;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.UI.Common.Model;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.PlugIns.TestCommands
{
    /// <summary>
    /// Command used for testing simply displays the application startup time.
    /// Used exclusively for testing and metric gathering.
    /// </summary>
    internal class ApplicationStartupTimeCommand : Command
    {
        /// <summary>
        /// The preferred constructor
        /// </summary>
        /// <param name="application">Instance of the running Application</param>
        public ApplicationStartupTimeCommand(Application application)
            : base(application)
        { }

        /// <summary>
        /// IMPLEMENTED FROM AbstractFreewayCommand
        /// Called to return the unique string associated with this command.
        /// </summary>
        public override string UniqueIdentifier
        {
            get
            {
                return Names.Commands.ApplicationStartupTimeCommand;
            }
        }

        /// <summary>
        /// IMPLEMENTED FROM AbstractFreewayCommand
        /// Called when the the command is "executed" via the UI
        /// </summary>
        protected override void OnExecute()
        {
            // Obtain and display the application's startup time
            TimeSpan startupTime = MDIHost.StartupTimeSpan;
            // The same span is shown in milliseconds and in seconds, e.g. 2500 and 2.5, using the
            // current culture's number format.
            MessageBox.Show("Total Milliseconds : " + startupTime.TotalMilliseconds.ToString() + 
                            "\nTotal Seconds : " + startupTime.TotalSeconds.ToString());
        }
    }
}
