using System;
using System.Collections.Generic;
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
    /// to initiate all work needed to create a work point
    /// at the intersection of a face/plane and axis/edge.
    /// </summary>
    [Serializable()]
    public class FreewayFaceAxisWorkPointCommand : FreewayWorkPointCommand
    {
        /// <summary>
        /// The command builds a new interactor for the active document each time it runs.
        /// </summary>
        public FreewayFaceAxisWorkPointCommand(Application application)
            : base(application)
        {
        }

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            return new FaceAxisWorkPointCmdInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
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
                return Names.Commands.FaceAxisWorkPointCommand;
            }
        }

        /// <summary>
        /// Get the selection criteria list used for "context command invocation"
        /// In this case, there is a single selection criteria returned.
        /// Faces, planes, work points, work axes and sketch lines are allowed.
        /// </summary>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Hands off to the interactor so that context invocation and the selection state
            // accept the same five kinds of object.
            return FaceAxisWorkPointCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
    }
}
