/*
 * Runs the canvas calibration interaction and adds an OK/Cancel option page and marking-menu
 * handling around the base calibration steps. OnBegin builds the option page and subscribes to the
 * air menu events, and OnEnd undoes both after the base has ended. Marking-menu selections are
 * routed to OnOk and OnCancel. OnOk and OnEnd also walk the desktop windows and post Escape to
 * windows under a StandardHostTextBox window whose title contains mCurrentValue.
 */
using Autodesk.Catalyst.UI.Common.Commands.Image;
using Autodesk.Catalyst.Components.Framework.Objects;
using System.Runtime.InteropServices;
using System.Text;
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Menus;
using Autodesk.Catalyst.Components.OverlayControls.Events;
using FwCmdMarkingMenu = Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.FwCmdMarkingMenu;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Win32;
using Autodesk.Catalyst.Components.Model.Objects;
using Properties = Autodesk.Catalyst.Freeway.UI.ImageCommands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.ImageCommands
{
    internal class FreewayCommandCanvasCalibrateIteractor : CommandCanvasCalibrateInteractor, IFreewayCanvasOptionPageImplementation, ISupportMarkingMenu
    {
        /// <summary>
        /// Holds the two option handlers built by NewOptionPage. OnEnd clears it without a null
        /// check, so OnBegin must have run first.
        /// </summary>
        List<FreewayCanvasOption> mCommandStates;
        public FreewayCommandCanvasCalibrateIteractor(Application application, Document document, Command command, FreewayCanvas canvas)
            : base(application, document, command, canvas)
        {
        }

        /// <summary>
        /// After the base shows the edit control, the OK button on the option page is switched on.
        /// </summary>
        public override void ShowEditControl(System.Drawing.Point point)
        {
            base.ShowEditControl(point);
            EnableButton(Properties.Resources.OK, true);
        }

        public override void OnBegin()
        {
            base.OnBegin();
            NewOptionPage();
            // Subscription is skipped when the event manager has no AirMenuEvents under this key.
            // OnEnd looks up the same key to unsubscribe.
            AirMenuEvents airMenuEvents = Application.EventManager["Catalyst-Events-AirMenu"] as AirMenuEvents;
            if (airMenuEvents != null)
            {
                airMenuEvents.OnItemSelected += airMenuEvents_OnItemSelected;
                airMenuEvents.OnShowMarkingMenu += airMenuEvents_OnShowMarkingMenu;
            }
        }

        public override void OnEnd(ReasonsForEnding reason)
        {
            base.OnEnd(reason);
            // lParam 0 marks top-level windows: the callback only descends into them and never
            // posts keys to them.
            EnumWindows(new EnumWindowsCallBack(EnumWindowCallBack), 0);
            RemoveOptionPage();
            mCommandStates.Clear();
            AirMenuEvents airMenuEvents = Application.EventManager["Catalyst-Events-AirMenu"] as AirMenuEvents;
            if (airMenuEvents != null)
            {
                airMenuEvents.OnItemSelected -= airMenuEvents_OnItemSelected;
                airMenuEvents.OnShowMarkingMenu -= airMenuEvents_OnShowMarkingMenu;
            }
        }

        [DllImport("User32.Dll", EntryPoint = "EnumWindows")]
        public extern static bool EnumWindows(EnumWindowsCallBack lpEnumFunc, int lParam);
        public delegate bool EnumWindowsCallBack(IntPtr hWnd, int lParam);

        private bool EnumWindowCallBack(IntPtr hwnd, int lParam)
        {
            StringBuilder title = new StringBuilder(256);
            GetWindowText(hwnd, title, title.Capacity);

            // A matching window's children are enumerated with lParam 1, and the walk recurses
            // again into any child whose own title matches.
            if (title.ToString().Contains("StandardHostTextBox"))
            {
                EnumChildWindows(hwnd, new EnumWindowsCallBack(EnumWindowCallBack), 1);
            }
            // A nonzero lParam is required, so only child windows qualify, and an empty or null
            // mCurrentValue disables the match.
            if (lParam != 0 && !string.IsNullOrEmpty(mCurrentValue) && title.ToString().Contains(mCurrentValue))
            {
                // 256 and 257 are WM_KEYDOWN and WM_KEYUP, and 27 is the Escape virtual key, so
                // the pair posts one Escape press asynchronously.
                User32.PostMessage(hwnd, 256u, 27, 0);
                User32.PostMessage(hwnd, 257u, 27, 0);
            }
            return true;
        }

        [DllImport("user32.Dll", EntryPoint = "GetWindowText")]
        public extern static void GetWindowText(IntPtr hWnd, StringBuilder param, int length);
        [DllImport("user32.Dll", EntryPoint = "EnumChildWindows")]
        public extern static bool EnumChildWindows(IntPtr hWndParent, EnumWindowsCallBack lpEnumFunc, int lParam);
        /// <summary>
        /// Runs the same window walk as OnEnd, sending Escape to matching child windows, but leaves
        /// the interaction running.
        /// </summary>
        public void OnOk()
        {
            EnumWindows(new EnumWindowsCallBack(EnumWindowCallBack), 0);
        }

        /// <summary>
        /// While a point is still being picked, cancel simply ends. From Complete it first resets
        /// State to Point1 and then ends. Any other state is ignored.
        /// </summary>
        public void OnCancel()
        {
            if (State == CommandCanvasCalibrateInteractor.CommandState.Point1 ||
                    State == CommandCanvasCalibrateInteractor.CommandState.Point2 ||
                    State == CommandCanvasCalibrateInteractor.CommandState.Point3)
            {
                End();
            }
            else if (State == CommandCanvasCalibrateInteractor.CommandState.Complete)
            {
                State = CommandCanvasCalibrateInteractor.CommandState.Point1;
                End();
            }
        }

        /// <summary>
        /// The back button is bound to the OK option and the next button to the Cancle option, in
        /// that order in mCommandStates.
        /// </summary>
        public void NewOptionPage(ControlContext controlContext = null)
        {
            RibbonControlButton cmdBackButton;
            RibbonControlButton cmdNextButton;
            OptionPageUtility.NewOptionPage(controlContext, out cmdBackButton, out cmdNextButton);
            mCommandStates = new List<FreewayCanvasOption>(2);

            var state1 = new FreewayCanvasOption(this, Properties.Resources.OK);
            cmdBackButton.Handler = state1;
            mCommandStates.Add(state1);

            var state2 = new FreewayCanvasOption(this, Properties.Resources.Cancle);
            cmdNextButton.Handler = state2;
            mCommandStates.Add(state2);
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

        /// <summary>
        /// Only the select item and the cancel item act; other items, and senders that are not an
        /// AirMenuItem, are ignored.
        /// </summary>
        protected void airMenuEvents_OnItemSelected(object sender)
        {
            AirMenuItem item = sender as AirMenuItem;
            if (item == null)
            {
                return;
            }
            if (item.Id == Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect)
            {
                OnOk();
                return;
            }
            if (item.Id == Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.MarkingMenuNames.CancelItem)
            {
                OnCancel();
                return;
            }
        }

        /// <summary>
        /// The select item is disabled during Point1, Point2 and Point3 and enabled in every other
        /// state, so OK is offered only once point picking is done.
        /// </summary>
        protected void airMenuEvents_OnShowMarkingMenu(object sender)
        {
            bool show = true;
            if (State == CommandState.Point1 ||
                State == CommandState.Point2 ||
                State == CommandState.Point3)
            {
                show = false;
            }

            var menu = sender as FwCmdMarkingMenu;
            OptionPageUtility.EnableMarkingMenuItem(menu, Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect, show);
        }
    }
}
