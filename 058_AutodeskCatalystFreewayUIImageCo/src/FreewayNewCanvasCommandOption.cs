/*
 * Builds and manages a temporary ribbon page with OK and Cancel buttons that is shown while a
 * canvas interactor runs. The new-canvas interactor creates the page in OnBegin, enables OK when
 * image editing begins and removes the page in OnEnd. FreewayCanvasOption is the button handler:
 * it routes a click to the interactor's OnOk or OnCancel by comparing its stored label with the OK
 * resource string. OptionPageUtility does the ribbon work through the control context registered
 * under the plug-in's name. It treats the first ribbon page of that context, and that page's first
 * group, as the option page.
 */
using System;
using System.Linq;
using Autodesk.Catalyst.UI.Common.Commands.Image;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core;

namespace Autodesk.Catalyst.Freeway.UI.ImageCommands
{
    public class FreewayNewCanvasCommandInteractor : CommandNewCanvasInteractor, IFreewayCanvasOptionPageImplementation
    {
        /// <summary>
        /// Holds the OK and Cancel handlers; the list is set in NewOptionPage and cleared in OnEnd.
        /// </summary>
        List<FreewayCanvasOption> mCommandStates;
        public FreewayNewCanvasCommandInteractor(Application application,
                                        Document document,
                                        Command command)
            : base(application, document, command)
        {
        }

        public override void BeginEditImage()
        {
            base.BeginEditImage();
            EnableButton(Properties.Resources.OK, true);
        }

        public override void OnBegin()
        {
            base.OnBegin();
            NewOptionPage();
        }

        public override void OnEnd(ReasonsForEnding reason)
        {
            base.OnEnd(reason);
            RemoveOptionPage();
            mCommandStates.Clear();
        }

        public void OnOk()
        {
            End();
        }

        public void OnCancel()
        {
            // Unlike the place-canvas interactor, no location is restored here; cancel only marks
            // the state before ending.
            State = CommandState.CommandCanceled;

            End();
        }

        public void NewOptionPage(ControlContext controlContext = null)
        {   
            RibbonControlButton btnOK = null;
            RibbonControlButton btnCancel = null;

            OptionPageUtility.NewOptionPage(controlContext, out btnOK, out btnCancel);

            mCommandStates = new List<FreewayCanvasOption>(2);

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
    }

    internal class FreewayCanvasOption : IRibbonControlButtonHandler
    {
        IFreewayCanvasOptionPageImplementation mOptionImp = null;
        string mName = "";

        public FreewayCanvasOption(IFreewayCanvasOptionPageImplementation optionImp, string name)
        {
            mOptionImp = optionImp;
            mName = name;
        }

        public void OnClick(IRibbonControlButton button)
        {
            if (mOptionImp != null)
            {
                // Any label other than the OK resource string is treated as cancel; string.Compare
                // with two arguments is case- and culture-sensitive.
                if (string.Compare(mName, Properties.Resources.OK) == 0)
                {
                    mOptionImp.OnOk();
                }
                else
                {
                    mOptionImp.OnCancel();
                }
            }
        }

        /// <summary>
        /// Advise, UnAdvise and OnPreCreate do nothing, because the handler needs no per-control
        /// setup.
        /// </summary>
        public void Advise(IControl control) { }
        public void UnAdvise(IControl control) { }

        public void OnPreCreate(IControl control)
        {
        }
    }

    public class OptionPageUtility
    {
        /// <summary>
        /// Searches the application's control contexts in order for the one whose identifier equals
        /// the plug-in name, which ImageCommandsPlugIn.OnCreateUI registers. The first match wins,
        /// and the result is null when none matches.
        /// </summary>
        private static ControlContext GetControlContext()
        {
            ControlContext controlContext = null;
            foreach (ControlContext context in Autodesk.Catalyst.Components.Framework.Objects.Application.ApplicationInstance.ControlManager.ControlContexts)
            {
                if (context.UniqueIdentifier == Globals.PlugInName)
                {
                    controlContext = context;
                    break;
                }
            }
            return controlContext;
        }
        public static void NewOptionPage(
                ControlContext controlContext, 
                out RibbonControlButton btnOK,
                out RibbonControlButton btnCancel)
        {
            // A context supplied by the caller takes priority; otherwise the plug-in's own context
            // is looked up.
            if (controlContext == null)
            {
                controlContext = GetControlContext();
            }

            // With no context, both buttons come back null and nothing is added to the ribbon.
            if (controlContext == null)
            {
                btnOK = null;
                btnCancel = null;
                return;
            }
            ControlDefinitions definitions = controlContext.ControlDefinitions;

            // The page and the group both use the localized Image string, as their identifier and
            // as their text.
            RibbonPage page             = definitions.CreateRibbonPage( Properties.Resources.Image );
            page.Text                   = Properties.Resources.Image;

            RibbonPageGroup pageGroup   = definitions.CreateRibbonPageGroup( Properties.Resources.Image );
            pageGroup.Text              = Properties.Resources.Image;

            string okString = Properties.Resources.OK;
            // The button identifier is the localized OK text, and EnableButton later looks the
            // button up by that same string.
            btnOK = definitions.CreateRibbonControlButton(okString);
            btnOK.Text = Properties.Resources.OK;
            btnOK.Icon = Freeway.Properties.FreewayResource.IconOK;
            // OK starts disabled, so it cannot be pressed before editing begins.
            btnOK.Enabled = false;
            pageGroup.Controls.Add(btnOK);

            string cancelString = Properties.Resources.Cancle;
            btnCancel = definitions.CreateRibbonControlButton(cancelString);
            btnCancel.Text = Properties.Resources.Cancle;
            btnCancel.Icon = Freeway.Properties.FreewayResource.IconCancel;

            pageGroup.Controls.Add(btnCancel);

            page.Groups.Add(pageGroup);

            // Adding the page and then selecting it brings the option page to the front of the
            // application's ribbon.
            Autodesk.Catalyst.Components.Framework.Objects.Application.ApplicationInstance.ControlManager.Ribbon.Pages.Add(page);
            Autodesk.Catalyst.Components.Framework.Objects.Application.ApplicationInstance.ControlManager.Ribbon.SelectPage(page);
        }

        public static void RemoveOptionPage()
        {
            ControlContext controlContext = GetControlContext();
            if (controlContext == null)
            {
                return;
            }
            ControlDefinitions definitions = controlContext.ControlDefinitions;

            // Takes only the first page of this context off the ribbon, then clears all of the
            // context's page definitions, so the next NewOptionPage again builds its page at index
            // 0.
            Autodesk.Catalyst.Components.Framework.Objects.Application.ApplicationInstance.ControlManager.Ribbon.Pages.Remove(definitions.RibbonPages[0]);
            definitions.RibbonPages.Clear();
        }

        public static void EnableButton(string btnId, bool bEnable)
        {
            ControlContext controlContext = GetControlContext();
            if (controlContext == null)
            {
                return;
            }
            ControlDefinitions definitions = controlContext.ControlDefinitions;

            // Returns without change when no option page exists, for example when the call comes
            // after RemoveOptionPage.
            if (definitions.RibbonPages.Count() == 0)
            {
                return;
            }

            // Finds the button by its identifier string in the first group of the first page.
            RibbonControl btn = definitions.RibbonPages[0].Groups[0].Controls[btnId];

            btn.Enabled = bEnable;
        }

        public static void EnableMarkingMenuItem(Freeway.UI.Controls.MarkingMenu.FwCmdMarkingMenu cmdMarkingMenu, string menuItemId, bool bEnable)
        {
            if (cmdMarkingMenu == null)
            {
                return;
            }

            Autodesk.Catalyst.Components.MarkingMenuLink.MarkingMenuItemMgd menuItem =
                                        cmdMarkingMenu.GetItem(menuItemId);

            // A menu item that is not in the menu is ignored.
            if (menuItem != null)
            {
                menuItem.SetEnabled(bEnable);
            }
        }
    }
}
