using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    /// <summary>
    /// Command that grounds (fixes in place) the component instances taken from the right-click
    /// context and the current selection, as a single request.
    /// </summary>
    public class GroundComponentCommand : FreewayCommand
    {
        public GroundComponentCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application) : base(application)
        {
            // Runs straight through in ExecuteCommand with no interactor, so it must end or abort
            // itself before returning.
            IsInteractorBased = false;
        }

        /// <summary>
        /// Right-click invocation is offered only when the selection holds component instances; the
        /// criteria list has exactly one entry.
        /// </summary>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            var lSelectionCriteria = new List<SelectionStateInfo>();
            var lComponentInstanceFilter = SelectionCommandState.SelectionCmdStateFilter.SelectComponentInstance;
            var lAllBodyTypeFilter = SelectionCommandState.SelectionCmdStateBodyTypeFilter.All;
            lSelectionCriteria.Add(new SelectionStateInfo(lComponentInstanceFilter, lAllBodyTypeFilter, true));
            return lSelectionCriteria;
        }

        public override string UniqueIdentifier
        {
            get { return Names.Commands.GroundComponentCommand; }
        }

        protected override void ExecuteCommand(ref Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayStatus status)
        {
            // Check for an active document - if none, bail. 
            if (Application.ActiveDocument == null)
            {
                return;
            }

            // Check our active document - if none, bail.
            var lComponentsDocument = Application.ActiveDocument as FreewayDocument;
            if (lComponentsDocument == null)
            {
                return;
            }

            // Get our Ground Component Instance
            var lComponentInstances = new List<FreewayComponentInstance>();
            
            // Next check our command execution context. If we were executed as the result of a context/interactor context, the context will have contained the selected object.
            var lContext = ExecuteContext as object[];
            // ExecuteContext is an object array only for a context invocation; its first element
            // is expected to be the picked PathedObject.
            if (lContext != null)
            {
                // Right-click invocation context. 
                var lStartPathedObject = lContext[0] as Autodesk.Catalyst.Components.Core.Utility.PathedObject;
                // If the picked object is not a FreewayComponentInstance, null is added to the
                // list and later reaches the request.
                var lComponentInstance = lStartPathedObject.Object as FreewayComponentInstance;
                lComponentInstances.Add(lComponentInstance);
            }

            // Also add the selection.
            foreach (var lPathedObject in lComponentsDocument.SelectionSet)
            {
                var lComponentInstance = lPathedObject.Object as FreewayComponentInstance;
                if (lComponentInstance != null)
                {
                    // Contains keeps an instance picked by right-click from being added a second
                    // time when it is also selected.
                    if (!lComponentInstances.Contains(lComponentInstance))
                        lComponentInstances.Add(lComponentInstance);
                }
            }

            // Clear selection so that the command doesn't do a mass move.
            lComponentsDocument.SelectionSet.Clear();

            // Execute Ground Request
            if (lComponentInstances.Count > 0)
            {
                // The request takes the child component of the first instance, so list order
                // matters: the right-click pick, when present, comes first.
                var lGroundComponentRequest = new FIGroundComponentRequest(lComponentsDocument, ((Autodesk.Catalyst.Components.Model.Objects.ComponentInstance)lComponentInstances[0]).Child as FreewayComponent, lComponentInstances);
                lComponentsDocument.ProcessChangeRequest(lGroundComponentRequest, ref status);
            }

            // Report status.
            if (status.IsOK())
            {
                // With an empty list no request is sent, and the outcome rests only on the status
                // value passed in.
                EndCommand();
            }
            else
            {
                AbortCommand();
            }
        }

        /// <summary>
        /// Each command must override this function and sets its command usage type.
        /// </summary>
        protected override void SetCommandType()
        {
            mCommandType = CommandType.Document;
        }

    }
}
