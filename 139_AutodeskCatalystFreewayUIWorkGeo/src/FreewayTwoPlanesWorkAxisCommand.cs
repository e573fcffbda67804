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
    /// to initiate all work needed to create a work axis
    /// from planes.
    /// </summary>
    [Serializable()]
    public class FreewayTwoPlanesWorkAxisCommand : FreewayWorkAxisCommand
    {
        /// <summary>
        /// The command builds a fresh interactor for the active document each time it runs.
        /// </summary>
        public FreewayTwoPlanesWorkAxisCommand(Application application)
            : base(application)
        {
        }

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            return new TwoPlanesWorkAxisCmdInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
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
                // Names the command through the shared Names.Commands table rather than through a
                // literal string.
                return Names.Commands.TwoPlanesWorkAxisCommand;
            }
        }

        /// <summary>
        /// Get the selection criteria list used for "context command invocation"
        /// In this case, there is a single "face selection criteria" returned.
        /// Faces, planes or combination are allowed.
        /// </summary>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Hands off to the interactor so that the command and its selection state use the same
            // face and work plane filter.
            return TwoPlanesWorkAxisCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
    }
}
