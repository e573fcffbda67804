using Commands = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    // Summary:
    //     Define class FreewaySwitchSheetCommand.
    public class FreewaySwitchSheetCommand : Command
    {
        public FreewaySwitchSheetCommand(Application application)
            : base(application)
        {
        }
        ~FreewaySwitchSheetCommand()
        {
        }

        public override string UniqueIdentifier
        {
            get { return Commands.SwitchSheetCommand; }
        }

        /// <summary>
        /// The command is enabled only while some document is active; it doesn't matter whether
        /// that document has sheets.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return (null == Application.ActiveDocument) ? false : true;
            }
        }

        /// <summary>
        /// Makes the sheet given as the command's context active (its id, as the sheet selector
        /// lists it: 0 the 3-D sheet) and, as the sheet selector does, sets the environment of that
        /// sheet (0 the 3D environment, any other id 2D) and fires the environment change.
        /// </summary>
        protected override void OnExecute()
        {
            FreewayDocument document = Application.ActiveDocument as FreewayDocument;
            if (null != document && ExecuteContext is int)
            {
                document.SwitchSheet((int)ExecuteContext);
                ((Autodesk.Catalyst.Freeway.Components.Application.Objects.Application)Application).EnvironmentManager.ActiveEnvironment = ((int)ExecuteContext == 0) ? Autodesk.Catalyst.Freeway.Components.Application.Objects.FreewayEnvironment.ENVIRONMENT_3D : Autodesk.Catalyst.Freeway.Components.Application.Objects.FreewayEnvironment.ENVIRONMENT_2D;
                Application.ApplicationEvents.FireEnvironmentChange(new ApplicationEventContext(Application, this, EventContextTiming.After));
            }
        }
    }
}
