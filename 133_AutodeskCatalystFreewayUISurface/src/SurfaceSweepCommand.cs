namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    using System.Collections.Generic;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Freeway.CommandFramework;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.UI.FeatureCommands;
    using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

    /// <summary>
    /// Command to create a surfacesweep.
    /// </summary>
    public class SurfaceSweepCommand : FreewayCommand
    {
        /// <summary>
        /// Initializes a new instance of the SurfaceSweepCommand class.
        /// </summary>
        /// <param name="application">Represents an Application Object instance.</param>
        public SurfaceSweepCommand(Application application)
            : base(application)
        {
        }

        /// <summary>
        /// Create Command interactor for the command.
        /// </summary>
        /// <returns>The command interactor object.</returns>
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The surface body output type is what makes the shared sweep interactor produce a
            // surface rather than a solid; a null document from the cast is passed on unchanged.
            return new SweepCmdInteractor(Application,
                  Application.ActiveDocument as FreewayDocument, this, eOutPutBodyType.SurfaceBody);
        }

        /// <summary>
        /// Sets the type of the command.
        /// </summary>
        protected override void SetCommandType()
        {
            // Marked as a feature command because it builds through an interactor, unlike the
            // simple display delete command.
            mCommandType = CommandType.FeatureCommand;
        }

        /// <summary>
        /// Gets command's String Identifier.
        /// </summary>
        public override string UniqueIdentifier
        {
            get
            {
                return Names.Commands.SurfaceSweepCommand;
            }
        }

        /// <summary>
        /// Get SelectionStateInfo list for context invocation of this command.
        /// </summary>
        /// <returns>List of SelectionStateInfo</returns>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Selection rules come from the sweep interactor keyed by the same surface body type,
            // so context invocation stays consistent with what the interactor accepts.
            return SweepCmdInteractor.GetSelectionCriteriaForContextInvocation(eOutPutBodyType.SurfaceBody);
        }
    }
}
