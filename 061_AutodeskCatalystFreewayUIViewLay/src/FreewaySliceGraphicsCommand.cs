/*
 * Runs the slice-graphics command: it is a navigate-type command whose interactor is a
 * SliceGraphicsInteractor for the active document. Before running, OnExecute can take a target
 * from ExecuteContext. If that context is an object array whose first element is a work plane or a
 * sketch, that object becomes the document's only selection. Base execution then proceeds with
 * that selection in place.
 */
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using System;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    public class FreewaySliceGraphicsCommand : FreewayCommand
    {
        bool mbInteracting = false;
        bool mbInvokedViaHotKey = false;

        public FreewaySliceGraphicsCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application)
            : base(application)
        {
        }

        protected override void SetCommandType()
        {
            // Places the command in the navigate category rather than a modeling one.
            mCommandType = CommandType.eNavigate;
        }

        public override string UniqueIdentifier
        {
            get
            {
                return Names.Commands.SliceGraphicsCommand;
            }
        }

        public bool InvokedViaHotKey
        {
            get { return mbInvokedViaHotKey; }
            set { mbInvokedViaHotKey = value; }
        }

        public void Interacting(bool stat)
        {
            mbInteracting = stat;
        }

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The interactor is built for the active document cast to FreewayDocument, and it
            // receives this command.
            FreewayDocument document = Application.ActiveDocument as FreewayDocument;
            return new SliceGraphicsInteractor(Application, document, this);
        }

        protected override void OnExecute()
        {
            // Only an object array is taken up here; any other context type yields null, and the
            // current selection is left untouched.
            object[] input = ExecuteContext as object[];
            // Cleared so the next run from the ribbon or F7 does not take up this target again.
            ExecuteContext = null;
            if(input != null)
            {
                // Get Pathed Object Entity
                PathedObject activeSelection = input[0] as PathedObject;
                // Only work planes and sketches replace the selection; any other first element
                // leaves the existing selection set as it was.
                if(IsValidActiveSelection(activeSelection) == true)
                {
                    // Make active selection the only selection for previewing section graphics.
                    (Application.ActiveDocument as FreewayDocument).SelectionSet.Clear();
                    // Wraps the picked path in a ModelSelection with a default selection context,
                    // so it can enter the document's selection set.
                    ModelSelection modelSelection = new ModelSelection(new Autodesk.Catalyst.Components.Framework.Selections.DefaultSelectionContext(), activeSelection, null);
                    (Application.ActiveDocument as FreewayDocument).SelectionSet.Add(modelSelection);
                }
            }

            // Runs on every path, after any selection swap, so the interactor starts from the
            // chosen object.
            base.OnExecute();
        }

        /// <summary>
        /// Returns true only when the pathed object is a FreewayWorkPlane or a Sketch.
        /// </summary>
        private bool IsValidActiveSelection(PathedObject activeSelection)
        {
            if(activeSelection.Object is FreewayWorkPlane || activeSelection.Object is Sketch)
                return true;
            else
                return false;
        }
    }
}
