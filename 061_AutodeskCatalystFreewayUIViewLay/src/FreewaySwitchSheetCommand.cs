using Autodesk.Catalyst.Components.Framework.Objects;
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
    }
}
