using System;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.CommandFramework;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    /// <summary>
    /// The command.
    /// </summary>
    public class IsolateComponentCommand : FreewayCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IsolateComponentCommand"/> class.
        /// Constructor.
        /// </summary>
        /// <param name="application"></param>
        public IsolateComponentCommand(Application application)
            : base(application)
        {
            IsInteractorBased = false;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="IsolateComponentCommand"/> class.
        /// Destructor
        /// </summary>
        ~IsolateComponentCommand()
        {
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value> The identifier. </value>
        /// <returns> . </returns>
        public override String UniqueIdentifier
        {
            get { return Names.Commands.IsolateComponentCommand; }
        }

        /// <summary>
        /// Executes the command given a context.
        /// </summary>
        /// <param name="status"></param>
        protected override void ExecuteCommand(ref FreewayStatus status)
        {
            // A context of this type means the command came from a context menu on one instance;
            // anything else is treated as the pushbutton path.
            var executeCtx = (ExecuteContext as IsolateComponentCommandContext);
            if (executeCtx != null) // Command invoked from InstanceOverflow via context menu
            {
                FreewayDocument doc = executeCtx.Document as FreewayDocument;
                // The selection is cleared before the request so only the context target, not
                // earlier picks, is isolated.
                doc.SelectionSet.Clear();
                PathedObject pathedObject = executeCtx.TargetInstance;

                var isolateComponentRequest = new IsolateComponentRequest(doc, pathedObject);
                doc.ProcessChangeRequest(isolateComponentRequest, ref status);
                // The command always finishes on one of these branches: EndCommand on success,
                // AbortCommand on any failure status.
                if (status.IsOK())
                {
                    EndCommand();
                }
                else
                {
                    AbortCommand();
                }
            }
            else // Pushbutton
            {
                var doc = Application.ActiveDocument as FreewayDocument;

                // With nothing selected there is nothing to isolate, so the command aborts before
                // building a request.
                if (doc.SelectionSet.Count == 0)
                {
                    AbortCommand();
                    return;
                }

                // The whole current selection is isolated, so several components can be shown
                // together.
                var isolateComponentRequest = new IsolateComponentRequest(doc, doc.SelectionSet);
                doc.ProcessChangeRequest(isolateComponentRequest, ref status );

                if (status.IsOK())
                {
                    EndCommand();
                }
                else
                {
                    AbortCommand();                    
                }

                // The selection is cleared after the request, since the request is built from it,
                // and this runs whether the command ended or aborted.
                doc.SelectionSet.Clear();
            }
        }

        /// <summary>
        /// Sets the CommandType, specific to each command.
        /// </summary>
        protected override void SetCommandType()
        {
            mCommandType = CommandType.Container;
        }

        /// <summary>
        /// Get Selection Criteria For Context Invocation
        /// </summary>
        /// <returns></returns>
        protected override System.Collections.Generic.List<Autodesk.Catalyst.Freeway.CommandFramework.SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            return new System.Collections.Generic.List<Autodesk.Catalyst.Freeway.CommandFramework.SelectionStateInfo>
            { 
                new Autodesk.Catalyst.Freeway.CommandFramework.SelectionStateInfo(
                    Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.SelCmdStateFilter_Components, false) 
            }; 
        }
    }
}
