/*
 * Creates a new surface group by sending a NewGroupRequest to the active document. The command
 * runs without an interactor. ExecuteCommand picks a target path from one of three places: the
 * invocation context, the first selected item, or the active component's surface groups
 * collection. It then hands the request to the document's change processing, ends the command and
 * clears the selection. The remaining members state when the command is enabled and how it is
 * offered for context invocation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Body.Util;
using Autodesk.Catalyst.Components.Body.BodyModification;
using Autodesk.Catalyst.Components.Body.Scan;

using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.BodyModificationComponent;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.BodyModificationRequests;
using Autodesk.Catalyst.Freeway.Components.Display;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.ExternalDataAccess;
using Autodesk.Catalyst.Freeway.FreewayResources;

using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.UI.Core.MKSelector;
using Autodesk.Catalyst.Freeway.UI.Core.Models;
using Autodesk.Catalyst.Freeway.UI.Core.ProgressUtility;
using Autodesk.Catalyst.Freeway.UI.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.CommonWpf;
using Autodesk.Catalyst.Freeway.UI.Controls.CommonWpf.Draw3D.Behaviors;
using Autodesk.Catalyst.Freeway.UI.Parametric;

using Autodesk.Catalyst.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    public class NewGroupCommand : FreewayCommand
    {
        #region Construction/Destruction
        public NewGroupCommand(Application application) : base(application)
        {
            // Turned off because the work happens directly in ExecuteCommand; unlike the loft and
            // validate commands, this class has no CreateCommandInteractor override.
            IsInteractorBased = false;
        }
        ~NewGroupCommand (){}
        #endregion

        #region FreewayCommand Members
        /// <summary>
        /// Returns a single criterion, built from the Component state filter and the Nil body type
        /// filter, with the third argument set to true.
        /// </summary>
        protected override System.Collections.Generic.List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            List<SelectionStateInfo> selectCrit = new List<SelectionStateInfo>();

            // Despite its name, this local holds only the Component filter value.
            SelectionCommandState.SelectionCmdStateFilter all = SelectionCommandState.SelectionCmdStateFilter.Component;

            SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyType =
                SelectionCommandState.SelectionCmdStateBodyTypeFilter.Nil;

            selectCrit.Add(new SelectionStateInfo(all, bodyType, true));

            //Return the criteria
            return selectCrit;
        }

        public override string UniqueIdentifier { get { return Names.Commands.NewGroupCommand; } }
        protected override void ExecuteCommand(ref FreewayStatus status)
        {
            FreewayDocument document = Application.ActiveDocument as FreewayDocument;
            // The as cast gives null for a missing context and also for a context that is not a
            // PathedObject, so both cases take the branch below.
            PathedObject pathedObject = ExecuteContext as PathedObject;

            // With no usable path, the target comes from the selection. A selected group or groups
            // object is used as is; any other selection, or an empty one, falls back to the active
            // component's surface groups.
            if(pathedObject == null)
            {
                PathedObject pOb = null;
                if (document.SelectionSet.Count > 0)
                {
                    if (document.SelectionSet[0].Object is FreewaySurfaceGroup || document.SelectionSet[0].Object is FreewaySurfaceGroups)
                    {
                        pOb = document.SelectionSet[0];
                    }
                    else
                    {
                        // The selected item is neither a group nor a groups collection, so it is
                        // ignored and the component's groups collection becomes the target.
                        FreewayComponent freewayComponent = document.ActiveComponent as FreewayComponent;
                        FreewaySurfaceGroups sGroups = freewayComponent.FreewaySurfaceGroups;
                        pOb = new PathedObject(sGroups);
                    }
                }
                else
                {
                    FreewayComponent freewayComponent = document.ActiveComponent as FreewayComponent;
                    FreewaySurfaceGroups sGroups = freewayComponent.FreewaySurfaceGroups;
                    pOb = new PathedObject(sGroups);
                }

                // The document applies the request through ProcessChangeRequest and reports the
                // outcome through the shared status.
                NewGroupRequest newGroupRequest = new NewGroupRequest(document, pOb, true);
                document.ProcessChangeRequest(newGroupRequest, ref status);

                EndCommand();
                // Clearing comes after the request is processed, because pOb may have been taken
                // from SelectionSet[0].
                document.SelectionSet.Clear();
                return;
            }
            
            // A context path is acted on only when it points at a groups collection or a single
            // group. Any other object leaves the method without a request or an EndCommand call,
            // and the selection stays untouched.
            if (pathedObject.Object is FreewaySurfaceGroups || pathedObject.Object is FreewaySurfaceGroup)
            {
                NewGroupRequest newGroupRequest = new NewGroupRequest(document, pathedObject, true);
                document.ProcessChangeRequest(newGroupRequest, ref status);

                EndCommand();
                document.SelectionSet.Clear();
            }
        }

        public override Boolean Enabled
        {
            get
            {
                // Availability depends only on an open document, not on what is selected.
                return (Application.ActiveDocument != null );
            }
        }

        public override bool IsSelectionUsed()
        {
            return true;
        }
        protected override void SetCommandType()
        {
            mCommandType = CommandType.CreateFeature;
        }
        #endregion
    }
}
