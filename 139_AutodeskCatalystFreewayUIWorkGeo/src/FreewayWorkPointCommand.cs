/*
 * Abstract base shared by work point commands such as the two-edges command; beyond passing the
 * application to FreewayCommand it only fixes the command type.
 */
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.Properties;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    /// <summary>
    /// Command for the workpoint option, based off FreewayCommand
    /// </summary>
    public abstract class FreewayWorkPointCommand : FreewayCommand
    {
        /// <summary>
        /// The FreewayWorkPointCommand is constructed
        /// </summary>
        /// <param name="application">Framework application</param>
        public FreewayWorkPointCommand(Application application)
            : base(application)
        {
        }

        protected override void SetCommandType()
        {
            // Converts the interfaces' CommandItem value to the framework CommandType by cast, so
            // every work point command reports CommandItem as its type.
            this.mCommandType = (CommandType)Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.CommandType.CommandItem;
        }


    }

}
