using Autodesk.Catalyst.Components.Controls;
using Autodesk.Catalyst.Components.Controls.OLD;
using Autodesk.Catalyst.Components.Controls.OLD.Common.Enums;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Resources;
using Autodesk.Catalyst.Components.Framework.Resources.Steps;
using Autodesk.Catalyst.Components.Selection;
using Autodesk.Catalyst.Components.Interfaces.Controls.OLD;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FIModeling.Selection;
using Autodesk.Catalyst.Freeway.Components.FIModeling.Selection.Modeling;
using Autodesk.Catalyst.Freeway.Components.Requests.Selection;
// using Container = Autodesk.Catalyst.Components.Framework.Objects.Container; (unused; no part or stand-in holds the type)
using Resources = Autodesk.Catalyst.Freeway.PlugIns.TestCommands.Properties.Resources;
// using SelectionCommand = Autodesk.Catalyst.Components.Interfaces.Selection.Commands.Modeling.SelectionCommand; (unused; no part or stand-in holds the type)
using Selection = Autodesk.Catalyst.Components.Framework.Selections.Selection;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Interfaces.Base.Exceptions;

namespace Autodesk.Catalyst.Freeway.PlugIns.TestCommands
{
    /// <summary>
    /// Selection-type command that opens SelectObjectByPointCommandInteractor on the active
    /// document.
    /// </summary>
    public class FreewaySelectObjectByPointCommand : FreewayCommand
    {
        public FreewaySelectObjectByPointCommand(Application application)
            : base(application)
        {
        }

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The active document is cast with "as", so a document that is not a FreewayDocument
            // reaches the interactor as null.
            return new SelectObjectByPointCommandInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
        }

        /// <summary>
        /// IMPLEMENTED FROM AbstractFreewayCommand
        /// This function is called from the constructor for FreewayCommnd to determine
        /// whether the command is part of a standard tool bar, a selection dependent 
        /// tool bar or an interactive tool bar (but not associated by selection).
        /// Typically the default behavior is StandardCommand, but selection commands override 
        /// this function to implement a SelectionCommand behavior.
        /// </summary>
        protected override void SetCommandType()
        {
            // Override the default behavior for this class and implement a 
            // selection command type
            mCommandType = CommandType.SelectionCommand;
        }

        public override string UniqueIdentifier
        {
            get
            {
                // This identifier links the command to its registration in the host; changing it
                // unlinks any UI bound to the old name.
                return Components.FreewayInterfaces.Names.Commands.SelectObjectByPointCommand;
            }
        }
    }
}
