/*
 * Provides a select-other mode for sculpting that works with bodies and work planes. When a click
 * selects one of these directly, that selection is kept. Otherwise the entry chosen in the
 * select-other menu becomes a model selection, pairing the entry's path with the matching pick
 * item from the hot-point selection. The interactor assigns the shared Instance to its flyouts.
 */
using System;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther;
using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Selections;
using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Controls;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    // Select-other mode used by the sculpt command
    public class SelectOtherSculptMode : SelectOtherMode
    {
        // Constructor
        public SelectOtherSculptMode()
        {
            // Body and work plane selection are the sub-modes this mode combines.
            Add(FreewayBodySelectionMode.Instance);
            Add(FreewayWorkPlaneSelectionMode.Instance);
        }

        protected override Selection OnSelect(Window window, MouseEventContext context)
        {
            Selection selection = base.OnSelect(window, context);
            if (selection != null)
            {
                // body or work plane selection - return immediately
                if (selection.PathedObject != null && IsAccessorySelection(selection.PathedObject))
                {
                    // An accessory selection from the base is returned unchanged.
                    return selection;
                }
            }

            // Prevent drag before other checks so that Other does not drag if a selection is made
            SelectionEvents.DisableDrag();

            // Otherwise the selection comes from the chosen menu entry and may be null.
            return CreateSelection();
        }

        /// <summary>
        /// Returns null unless the hot point has a model selection and the menu holds an entry at
        /// the current selection index. The pick item may be null when no pick matches the entry.
        /// </summary>
        internal ModelSelection CreateSelection()
        {
            Selection hotPointSelection = GetHotPointModelSelectionCopy();

            ModelSelection selection = null;
            if (hotPointSelection != null && hotPointSelection is ModelSelection)
            {
                ModelSelection modSelect = hotPointSelection as ModelSelection;

                // Create a new selection based on the selection in the other menu
                if (mMenu != null)
                {
                    SelectOtherMenuItem item = mMenu.Items.GetItem(mSelectionIndex) as SelectOtherMenuItem;
                    if (item != null)
                    {
                        PickItem pickItem = GetPickItem(modSelect.PickList, item.PathedObject);
                        selection = new ModelSelection(new DefaultSelectionContext(), item.PathedObject, pickItem);
                    }
                }
            }

            return selection;
        }

        private PickItem GetPickItem(PickList pickList, PathedObject pathedObject)
        {
            PickItem pickItem = null;
            foreach (PickItem tempPickItem in pickList)
            {
                // Each pick path is filtered before comparing, and objects are matched by
                // reference.
                PathedObject tempPathedObject = Filter(tempPickItem.PathedObjectFull);
                if (tempPathedObject.Object == pathedObject.Object)
                {
                    pickItem = tempPickItem;
                    break;
                }
            }

            return pickItem;
        }

        /// <summary>
        /// Selects the menu's chosen entry in the active document when a selection can be made and
        /// a document is open.
        /// </summary>
        protected override void DirectSelectItem()
        {
            ModelSelection selection = CreateSelection();
            if (selection != null)
            {
                if (mMenu != null && mMenu.Application.ActiveDocument != null)
                {
                    SelectObject(mMenu.Application.ActiveDocument, selection);
                }
            }
        }

        /// <summary>
        /// Shared instance, created once when the class is first used.
        /// </summary>
        public static SelectOtherSculptMode Instance = new SelectOtherSculptMode();
    }
}
