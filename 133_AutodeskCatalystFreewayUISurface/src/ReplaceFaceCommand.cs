/*
 * Declares a solid-type command that hands all interaction to ReplaceFaceCmdInteractor. The
 * interactor is built from the application and its active document. The context-menu selection
 * rules also come from a static method on the interactor, so the command and the interactor share
 * one definition of what must be selected.
 */
namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    #region Namespaces
    using System.Collections.Generic;
    using Autodesk.Catalyst.Components.Body;
    using Autodesk.Catalyst.Components.Core;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Display;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Freeway.Components.FITag;
    using Autodesk.Catalyst.Freeway.Components.Interfaces;
    using Autodesk.Catalyst.Freeway.Components.Requests;
    using Autodesk.Catalyst.Freeway.CommandFramework;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.FreewayObjects;
    using Autodesk.Catalyst.Freeway.PlugIns.Common;
    using Autodesk.Catalyst.Freeway.PlugIns.PartEditor;
    using Autodesk.Catalyst.Freeway.PlugIns.BodyModificationCommands;
    using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
    #endregion


    public class ReplaceFaceCommand : FreewayCommand
    {
        public ReplaceFaceCommand(Application application) : base(application) { }
    
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The `as` cast yields null when the active document is not a FreewayDocument. In that
            // case the interactor receives null instead of this line throwing an exception.
            return new ReplaceFaceCmdInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
        }

        
        protected override void SetCommandType()
        {
            mCommandType = CommandType.Solid;
        }
        
        public override string UniqueIdentifier
        {
            // The identifier comes from the shared Names.Commands constant rather than from a
            // literal written in this class.
            get { return Names.Commands.ReplaceFaceCommand; }
        }

        /// <summary>
        /// Set the mandatory selection criteria for invoking the command using context menu
        /// </summary>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            return ReplaceFaceCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
       
    }
}
