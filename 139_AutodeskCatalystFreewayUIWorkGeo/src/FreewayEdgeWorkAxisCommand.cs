using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    /// <summary>
    /// This class represents the command whose function it is
    /// to initiate all work needed to create a work axis from
    /// edges.
    /// </summary>
    [Serializable()]
    public class FreewayEdgeWorkAxisCommand : FreewayWorkAxisCommand
    {
        /// <summary>
        /// The command builds a new interactor for the active document each time it runs.
        /// </summary>
        public FreewayEdgeWorkAxisCommand(Application application)
            : base(application)
        {
        }

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            return new EdgeWorkAxisCmdInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
        }

        /// <summary>
        /// This property may be overridden in derived classes to provide a unique identifier
        /// which can be used to uniquely identify a command.  The string should also be
        /// something that is localizable.
        /// </summary>
        public override string UniqueIdentifier
        {
            get
            {
                // Named through the shared Names.Commands table.
                return Names.Commands.EdgeWorkAxisCommand;
            }
        }

        /// <summary>
        /// Get the selection criteria list used for "context command invocation"
        /// </summary>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Hands the selection criteria off to the interactor so that the command and its
            // selection state agree on what can be picked.
            return EdgeWorkAxisCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
    }
}
