/*
 * Offers a context-menu dropdown that changes the display precision of one selected 3D dimension,
 * and applies the chosen value as a change request. OnCtxMenuQuery stores the dimension, whether
 * it is a two-line angular dimension, and the current style precision in fields.
 * CtxMenuItemSelected, subscribed in the constructor, reads those fields back when a checked item
 * fires. So a query must happen before a selection can do anything. OnExecute is empty, and all
 * the work happens in these two menu callbacks.
 */
using System;
using System.Globalization;

using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Selection;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.Framework.PayloadsSurface;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;
using Autodesk.Catalyst.Components.Framework.TransactionManagerModel.Models;
using Autodesk.Catalyst.Components.Framework.TransactionManagerModel.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

using Autodesk.Catalyst.Components.OverlayControls.Menus;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Core.Model;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.UI.AnnotationCommands
{
    public class Freeway3DADimensionPrecisionCommand : FreewayCommand
    {
        /// <summary>
        /// Set by OnCtxMenuQuery and read by CtxMenuItemSelected; while it is null the selection
        /// handler does nothing.
        /// </summary>
        private Freeway3DADimension mDimension = null;
        private bool mIsAngularDim = false;
        /// <summary>
        /// Precision read at query time, -1 until then; it decides which menu item is shown checked
        /// and lets the handler skip a request when the same value is picked again.
        /// </summary>
        private int mOldPrecision = -1;
        /// <summary>
        /// Highest precision offered; the menu loop is inclusive, so it builds nine items, 0
        /// through 8.
        /// </summary>
        private static int mMaxPrecision = 8;

        public Freeway3DADimensionPrecisionCommand(Application application)
            : base(application)
        {
            MouseEvents mouseEvents = Application.EventManager.MouseEvents;

            // This handler sees checks from any context-menu item, so CtxMenuItemSelected filters
            // them by item Id.
            CtxMenuManager.OnCtxMenuItemChecked += new Freeway.UI.Controls.ContextMenu.Manager.CtxMenuCheckedEventHandler(CtxMenuItemSelected);

            UserName = Freeway.UI.AnnotationCommands.Properties.AnnotationCommandsRes.IDS_Command_Precision_Menu;
        }

        public override string UniqueIdentifier
        {
            get
            {
                return Freeway.Components.FreewayInterfaces.Names.Commands.DimensionPrecisionCommand;
            }
        }

        public override bool Enabled
        {
            get
            {
                // Disabled when there is no active document or when it is not a FreewayDocument.
                if (Application.ActiveDocument != null)
                {
                    return Application.ActiveDocument is FreewayDocument;
                }

                return false;
            }
        }

        protected override void OnExecute()
        {
        }

        protected override void OnCtxMenuQuery(CtxMenuCmdQuery queryCtx)
        {
            PathedObjectSet objectSet = queryCtx.TargetObjectsSet;
            // Zero targets or several targets add no menu entry at all.
            if (objectSet.Count != 1)
                return;

            PathedObject pathedObject = objectSet[0];

            if (pathedObject != null && pathedObject.Object is Freeway3DADimension)
            {
                mDimension = pathedObject.Object as Freeway3DADimension;
                Freeway3DATwoLineAngularDim angularDim = mDimension as Freeway3DATwoLineAngularDim;
                // The angular flag chooses which style precision is read and is passed on to the
                // request.
                mIsAngularDim = (angularDim == null ? false : true);

                // Precision is looked up from the style for the dimension kind, using only the
                // angular flag, not the selected dimension object.
                mOldPrecision = FIDwgUtil.GetStylePrecision(mIsAngularDim);

                CtxMenuDropDownItemInfo dropDownMenuItem = new CtxMenuDropDownItemInfo(Freeway.UI.AnnotationCommands.Properties.AnnotationCommandsRes.IDS_Command_Precision_Menu, UniqueIdentifier);

                for (int index = 0; index <= mMaxPrecision; index++)
                {
                    bool isChecked = (mOldPrecision == index);
                    string menuText = Convert.ToString(index);

                    // Label example: index 0 gives "0", and index 3 gives "3" plus the culture's
                    // decimal separator plus "123", e.g. "3.123"; index 8 gives "8.12345678".
                    if (index != 0)
                    {
                        menuText = menuText + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                        for (int thisDigit = 1; thisDigit <= index; thisDigit++)
                        {
                            menuText += Convert.ToString(thisDigit);
                        }
                    }
                    // The index is stored as the item's tag, and CtxMenuItemSelected reads it back
                    // as the new precision.
                    dropDownMenuItem.AddDropDownItem(new CtxMenuCheckedInfo(UniqueIdentifier, menuText, index, isChecked));
                }
                queryCtx.AddInterest(dropDownMenuItem);
            }
        }

        protected override void SetCommandType()
        {
            mCommandType = CommandType.SingleInvocationCommand;
        }
        
        private void CtxMenuItemSelected(object sender, System.Windows.Forms.CheckState checkState)
        {
            AirMenuItem airMenuItem = sender as AirMenuItem;
            // The Id match ignores other commands' items; a null mDimension means no single
            // dimension has been queried yet.
            if (airMenuItem != null && airMenuItem.Id == this.UniqueIdentifier && mDimension != null)
            {
                FreewayDocument freewayDocument = mDimension.Document as FreewayDocument;
                // The transaction is started and ended even when the precision is unchanged, so
                // nothing but the request sits between the two calls.
                Application.TransactionManager.StartMultiTransaction(freewayDocument, UserName);

                int newPrecision = airMenuItem.Tag;
                
                FreewayComponent rootComponent = freewayDocument.ActiveComponent as FreewayComponent;

                FreewayStatus freewayStatus = new FreewayStatus();

                // don't process this change if the precision has not been changed
                if (mOldPrecision != newPrecision)
                {
                    // change dimension's precision request
                    FI3DADimensionPrecisionRequest fiDimensionPrecisionRequest = new
                           FI3DADimensionPrecisionRequest(freewayDocument, rootComponent, newPrecision, mOldPrecision, mIsAngularDim, false);

                    // The request carries the new and old precision and the angular flag; the
                    // returned status is not examined here.
                    freewayDocument.ProcessChangeRequest(fiDimensionPrecisionRequest, ref freewayStatus);
                }
                
                Application.TransactionManager.EndMultiTransaction();
            }
        }
    }
}
