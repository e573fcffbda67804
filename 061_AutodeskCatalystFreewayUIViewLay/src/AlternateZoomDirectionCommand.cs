using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    public class AlternateZoomDirectionCommand : FreewayCommand
    {
        public AlternateZoomDirectionCommand(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get
            {                
                return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.AlternateZoomDirectionCommand; 
            }
        }

        protected override void SetCommandType()
        {
            // Marked Temporary rather than a regular command type. The identifier above must match
            // the name listed in Names.Commands.
            mCommandType = CommandType.Temporary;
        }
    }
}
