/*
 * Drives the interactive step of canvas placement by adding an OK/Cancel ribbon page and mapping
 * the buttons, the Return key and marking-menu items onto OnOk and OnCancel. OnBegin builds the
 * page through OptionPageUtility and subscribes to the air-menu events, which it looks up by name
 * in the event manager. OnEnd removes the page, drops the button handlers and unsubscribes. OK
 * starts disabled and is enabled once image editing begins. Cancel sets the state to
 * CommandCanceled, and that state also stops Return from confirming and disables the marking
 * menu's select item.
 */
using System;
using Autodesk.Catalyst.UI.Common.Commands.Image;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Editing;
using Autodesk.Catalyst.Components.Framework.Events;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Model.Commands;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Components.OverlayControls.Events;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

namespace Autodesk.Catalyst.Freeway.UI.ImageCommands
{
    public class FreewayCommandPlaceCanvasInteractor : CommandPlaceCanvasInteractor, IFreewayCanvasOptionPageImplementation, ISupportMarkingMenu
    {
        /// <summary>
        /// Holds the OK and Cancel handlers created in NewOptionPage; the list is created in
        /// OnBegin and cleared in OnEnd, so OnEnd relies on OnBegin having run.
        /// </summary>
        List<FreewayCanvasOption> mCommandStates;
        public FreewayCommandPlaceCanvasInteractor(Application application, Document document, Autodesk.Catalyst.Components.Framework.Objects.Command command)
            : base(application, document, command)
        {

        }

        public override void BeginEditImage()
        {
            base.BeginEditImage();
            // OptionPageUtility creates the OK button disabled; it is enabled here, once there is
            // an image being edited. The button is found by the same OK resource string it was
            // created with.
            EnableButton(Properties.Resources.OK, true);
        }

        public override void OnBegin()
        {
            base.OnBegin();
            NewOptionPage();

            // Subscribe to the qui events for marking menu support
            //
            Autodesk.Catalyst.Components.OverlayControls.Events.AirMenuEvents airMenuEvents =
                      (Application.EventManager["Catalyst-Events-AirMenu"] 
                                        as Autodesk.Catalyst.Components.OverlayControls.Events.AirMenuEvents);
            if (airMenuEvents != null)
            {
                airMenuEvents.OnItemSelected += new MarkingMenuItemSelectEventHandler(menuEvents_OnItemSelected);
                airMenuEvents.OnShowMarkingMenu += new MarkingMenuEventHandler(menuEvents_OnShowMarkingMenu);
            }
        }


        public override void OnEnd(Interactor.ReasonsForEnding reason)
        {
            base.OnEnd(reason);
            RemoveOptionPage();
            // Drops the handler objects that the removed buttons pointed to.
            mCommandStates.Clear();

            // Unsubscribe from the qui events for marking menu support
            //
            Autodesk.Catalyst.Components.OverlayControls.Events.AirMenuEvents airMenuEvents =
                      (Application.EventManager["Catalyst-Events-AirMenu"]
                                            as Autodesk.Catalyst.Components.OverlayControls.Events.AirMenuEvents);
            if (airMenuEvents != null)
            {
                // A new delegate on the same method and instance compares equal to the one added
                // in OnBegin, so these lines detach the earlier subscriptions.
                airMenuEvents.OnItemSelected -= new MarkingMenuItemSelectEventHandler(menuEvents_OnItemSelected);
                airMenuEvents.OnShowMarkingMenu -= new MarkingMenuEventHandler(menuEvents_OnShowMarkingMenu);
            }
        }

        public void OnOk()
        {
            End();
        }

        public void OnCancel()
        {
            // Cancel move editing
            //
            if (this.Command.UniqueIdentifier == Names.Commands.CommandEditCanvas)
            {
                FreewayCommandEditCanvas cmd = this.Command as FreewayCommandEditCanvas;
                this.Image.Location = cmd.OldLocation;
            }

            // The state is set before End, so the ending runs as a cancel; the Return key and
            // marking-menu checks also read this state.
            State = CommandState.CommandCanceled;

            End();
        }

        public void NewOptionPage(Autodesk.Catalyst.Components.Controls.Objects.ControlContext controlContext = null)
        {   
            Autodesk.Catalyst.Components.Controls.Objects.RibbonControlButton btnOK = null;
            Autodesk.Catalyst.Components.Controls.Objects.RibbonControlButton btnCancel = null;

            OptionPageUtility.NewOptionPage(controlContext, out btnOK, out btnCancel);

            mCommandStates = new List<FreewayCanvasOption>(2);

            // Each handler gets this interactor and the button's label. FreewayCanvasOption calls
            // OnOk when the label equals the OK resource and OnCancel otherwise.
            FreewayCanvasOption commandStateOK = new FreewayCanvasOption(this, Properties.Resources.OK);
            btnOK.Handler = commandStateOK;
            mCommandStates.Add(commandStateOK);

            FreewayCanvasOption commandStateCancel = new FreewayCanvasOption(this, Properties.Resources.Cancle);
            btnCancel.Handler = commandStateCancel;
            mCommandStates.Add(commandStateCancel);
        }


        public void RemoveOptionPage()
        {
            OptionPageUtility.RemoveOptionPage();
        }


        public void EnableButton(string btnId, bool bEnable)
        {
            OptionPageUtility.EnableButton(btnId, bEnable);
        }


        public int GetMarkingMenuType()
        {
            return 1;
        }



        protected void menuEvents_OnItemSelected(Object sender)
        {
            
            Autodesk.Catalyst.Components.OverlayControls.Menus.AirMenuItem markItem = sender as Autodesk.Catalyst.Components.OverlayControls.Menus.AirMenuItem;
            if (markItem != null)
            {
                //Enter
                if (markItem.Id == Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect)
                {
                    OnOk();
                }
                //Cancel
                else if (markItem.Id == Freeway.Components.FreewayInterfaces.Names.MarkingMenuNames.CancelItem)
                {
                    OnCancel();
                }
            }
        }


        protected override void keyboardEvents_OnKeyboardEventKeyDown(Autodesk.Catalyst.Components.Framework.Events.KeyboardEventContext context)
        {
            // Return confirms only if no earlier handler took the key and the command is not
            // already canceled; the event is then marked handled. The base handler still runs in
            // every case, including after OnOk has ended the interaction.
            if (!context.Handled && context.KeyEventArgs.KeyCode == Keys.Return)
            {
                bool bOk = true;
                if (State == CommandState.CommandCanceled)
                {
                    bOk = false;
                }

                if (bOk)
                {
                    context.Handled = true;
                    OnOk();
                }
            }

            base.keyboardEvents_OnKeyboardEventKeyDown(context);
        }


        protected void menuEvents_OnShowMarkingMenu(Object sender)
        {
            bool bEnabled = true;

            if (State == CommandState.CommandCanceled)
            {
                bEnabled = false;
            }

            // If the sender is not the Freeway marking-menu type, the cast yields null and
            // EnableMarkingMenuItem returns without doing anything.
            UI.Controls.MarkingMenu.FwCmdMarkingMenu cmdMarkingMenu = sender as UI.Controls.MarkingMenu.FwCmdMarkingMenu;

            OptionPageUtility.EnableMarkingMenuItem(cmdMarkingMenu, Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect, bEnabled);
        }
    }
}
