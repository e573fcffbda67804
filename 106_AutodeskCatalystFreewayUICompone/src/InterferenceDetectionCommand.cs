/*
 * Defines an assembly-type command that does its interference detection work through an interactor
 * rather than in the command itself. The constructor marks it interactor-based.
 * CreateCommandInteractor hands the interactor the application, the active document cast to
 * FreewayDocument, and the command. Enabled stays false unless that cast succeeds, so the
 * interactor never receives a null document. For context invocation, the command asks for one
 * selection criterion built from the _CMP object filter and the _PART body filter.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    public class InterferenceDetectionCommand : FreewayCommand
    {
        /// <summary>Constructor</summary>
        public InterferenceDetectionCommand(Application application)
            : base(application)
        {
            IsInteractorBased = true;
            NeedsOKCancel = false;
        }

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The cast yields null when the active document is of another type; Enabled returns
            // false in that case, so this path sees a real FreewayDocument.
            return new InterferenceDetectionCmdInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
        }

        protected override void SetCommandType()
        {
            mCommandType = Components.FreewayInterfaces.CommandType.mAssemblyCmd;
        }

        public override String UniqueIdentifier
        {
            get { return Components.FreewayInterfaces.Names.Commands.InterferenceDetectionCommand; }
        }

        /// <summary>
        /// Returns a one-element list, so context invocation has exactly one required criterion to
        /// satisfy.
        /// </summary>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            List<SelectionStateInfo> selectionStateInfo = new System.Collections.Generic.List<SelectionStateInfo>();

            SelectionCommandState.SelectionCmdStateFilter requiredSelectedObjectTypeFilter =
                        SelectionCommandState.SelectionCmdStateFilter.SelectionCmdStateFilter_CMP;

            SelectionCommandState.SelectionCmdStateBodyTypeFilter requiredSelectedBodyTypeFilter =
                        SelectionCommandState.SelectionCmdStateBodyTypeFilter.SelectionCmdSateBodyTypeFilter_PART;

            SelectionStateInfo requiredSelectionStateInfo =
                        new SelectionStateInfo(requiredSelectedObjectTypeFilter,
                                          requiredSelectedBodyTypeFilter,
                                          true);
            selectionStateInfo.Add(requiredSelectionStateInfo);

            return selectionStateInfo;
        }

        /// <summary>
        /// This check is stricter than the note below says: a document that is open but is not a
        /// FreewayDocument also disables the command.
        /// </summary>
        public override bool Enabled
        {
            // When there is no document open, this command would be disabled
            get { return (Application.ActiveDocument as FreewayDocument != null); }
        }

        ~InterferenceDetectionCommand()
        {
        }
    }
}
