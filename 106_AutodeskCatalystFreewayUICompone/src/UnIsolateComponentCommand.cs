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
    public class UnIsolateComponentCommand : FreewayCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnIsolateComponentCommand"/> class.
        /// Constructor.
        /// </summary>
        /// <param name="application"></param>
        public UnIsolateComponentCommand(Application application)
            : base(application)
        {
            IsInteractorBased = false;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="UnIsolateComponentCommand"/> class.
        /// Destructor
        /// </summary>
        ~UnIsolateComponentCommand()
        {
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value> The identifier. </value>
        /// <returns> . </returns>
        public override String UniqueIdentifier
        {
            get { return Names.Commands.UnIsolateComponentCommand; }
        }

        /// <summary>
        /// Executes the command given a context.
        /// </summary>
        /// <param name="status"></param>
        protected override void ExecuteCommand(ref FreewayStatus status)
        {
            var executeCtx = (ExecuteContext as UnIsolateComponentCommandContext);
            FreewayDocument doc = null;
            // Both invocation paths only pick the document; restoring all components needs no
            // target instance.
            if (executeCtx != null) // Command invoked from InstanceOverflow via context menu
            {
                doc = executeCtx.Document as FreewayDocument;
            }
            else // Pushbutton
            {
                doc = Application.ActiveDocument as FreewayDocument;
            }
            // When no document is resolved, no request is sent and the outcome rests on the status
            // as it came in.
            if (doc != null)
            {
                // Any selection is dropped before everything is brought back into view.
                doc.SelectionSet.Clear();
                var unIsolateComponentRequest = new UnIsolateComponentRequest(doc);
                doc.ProcessChangeRequest(unIsolateComponentRequest, ref status);
            }

            // set this out to be safe, we passed into the unisolate change request 
            // the document. This is the context of the command, as it can be invoked 
            // from document scoped overflow and at the end of the command, we check if the
            // command succeeded and end the command else we abort.
            if (status.IsOK())
            {
                EndCommand();
            }
            else
            {
                AbortCommand();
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
