/*
 * Adds view-layout features to the host application and wires them to its ribbon and input events.
 * On activation it keeps the application object and subscribes to document-open and key-down
 * events. On command creation it registers the view commands and, unless FreewaySheet2D.Disabled
 * is set, the 2D sheet commands plus two static mouse handlers. On UI creation it builds a drawing
 * ribbon page whose buttons take their handlers from those registered commands by name, so
 * OnCreateCommands has to have run first. At run time F7 runs the slice command, Ctrl+0 and Ctrl+1
 * hide and show the viewing controls, and every opened Freeway document gets its own SceneSlicer.
 */
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using System;
using Autodesk.Catalyst.Freeway.Components.FIViewLayoutRequests;
using Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands.Properties;
using Autodesk.Catalyst.Freeway.UI.CommandHandlers;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.PlugIns.ACSupport;
using Autodesk.Catalyst.Freeway.Components.FITag;
using System.Drawing;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Framework.Commands.Handlers;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.Slicer;
using Autodesk.Catalyst.Components.Interfaces.Model.Document;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Names;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    public class ViewLayoutCommandPlugIn : IPlugIn
    {
        /// <summary>
        /// The applications reference
        /// </summary>
        private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication = null;
        #region IPlugIn Members

        /// <summary>
        /// The plugIns unique identifier
        /// </summary>
        string IPlugIn.UniqueIdentifier
        {
            // The same constant string is used as the control context name in OnCreateUI, so the
            // plug-in and its UI context share one identifier.
            get { return "FreewayViewLayoutCommandPlugIn"; }
        }

        /// <summary>
        /// The flags.
        /// </summary>
        PlugInFlags IPlugIn.Flags
        {
            // Asks the host to load this plug-in when the application starts rather than on
            // demand.
            get { return PlugInFlags.LoadOnApplicationStart; }
        }

        /// <summary>
        /// OnActivate
        /// </summary>
        /// <param name="application"></param>
        void IPlugIn.OnActivate(Autodesk.Catalyst.Components.Interfaces.Framework.IApplication application)
        {
            // The 'as' cast gives null when the host passes some other IApplication
            // implementation, and then the event subscriptions below are skipped.
            this.mApplication = application as Autodesk.Catalyst.Components.Framework.Objects.Application;

            // subscribe to events
            if (this.mApplication != null)
            {
                // Each document opened from now on reaches documentEvents_OnDocumentEventOpened,
                // which attaches a scene slicer to Freeway documents.
                this.mApplication.EventManager.DocumentEvents.OnDocumentEventOpened += new DocumentOpenEventContextHandler(this.documentEvents_OnDocumentEventOpened);
                this.mApplication.EventManager.KeyboardEvents.OnKeyboardEventKeyDown += new KeyboardEventContextHandler(this.keyboardEvents_OnKeyboardEventKeyDown);
            }
        }

        /// <summary>
        /// Ondeactivate.
        /// </summary>
        void IPlugIn.OnDeactivate()
        {
            // unsubscribe from events
            this.mApplication.EventManager.DocumentEvents.OnDocumentEventOpened -= new DocumentOpenEventContextHandler(this.documentEvents_OnDocumentEventOpened);
            // Removing a freshly built delegate still detaches the handler added in OnActivate,
            // because delegate removal matches on target object and method, not on the delegate
            // instance.
            this.mApplication.EventManager.KeyboardEvents.OnKeyboardEventKeyDown -= new KeyboardEventContextHandler(this.keyboardEvents_OnKeyboardEventKeyDown);
        }

        /// <summary>
        /// Oncreatecommands
        /// </summary>
        void IPlugIn.OnCreateCommands()
        {
            // shortcut to commands
            Autodesk.Catalyst.Components.Framework.Objects.Commands commands = this.mApplication.CommandManager.Commands;

            // Add custom commands
            commands.Add(new FreewayNamedViewCommand(this.mApplication));
            // The slice command is later looked up by name and cast to FreewaySliceGraphicsCommand
            // in the F7 handler, so it has to stay registered here.
            commands.Add(new FreewaySliceGraphicsCommand(this.mApplication));
            commands.Add(new FreewayRedefineNamedViewCommand(this.mApplication));

            // Registration order here does not place any ribbon buttons; the ribbon layout is
            // built separately in OnCreateUI by looking these commands up by name.
            commands.Add(new BackgroundCommand(this.mApplication));
            commands.Add(new ToggleTransparencyCommand(this.mApplication));
            commands.Add(new AlternateZoomDirectionCommand(this.mApplication));
            commands.Add(new ToggleAntialiasingCommand(this.mApplication));
            commands.Add(new ToggleAdaptivePerformanceCommand(this.mApplication));
            // Add command for view zebra effect
            commands.Add(new CommandZebraEffect(this.mApplication));

            // OnCreateUI tests the same flag, so when sheets are disabled no ribbon button is
            // created that would look up one of the commands skipped here.
            if (!FreewaySheet2D.Disabled)
            {
                // Add 2D sheet commands to the application
                commands.Add(new FreewayAddSheet2DCommand(this.mApplication));
                commands.Add(new FreewayDrawingSheetPropertiesCommand(this.mApplication));
                commands.Add(new FreewayDrawingBorderPropertiesCommand(this.mApplication));
                commands.Add(new FreewaySwitchSheetCommand(this.mApplication));
                commands.Add(new FreewayInsertViewCommand(this.mApplication));
                commands.Add(new FreewayResizeMoveViewCommand(this.mApplication));
                commands.Add(new FreewayViewPropertiesCommand(this.mApplication));

                // The title block command is registered inside this block as well, so it is absent
                // whenever sheets are disabled.
                commands.Add(new FreewayDrawingTitleBlockCommand(this.mApplication));

                // Double click on a view will bring up context ui page
                MouseEventContextHandler eventHandler = new MouseEventContextHandler(FreewayViewPropertiesCommand.ShowContextPage);
                // Both mouse handlers are static methods attached through the static
                // ApplicationInstance, so they belong to no instance of this plug-in and fire for
                // every double click and mouse move in the application.
                Autodesk.Catalyst.Components.Framework.Objects.Application.ApplicationInstance.EventManager.MouseEvents.OnMouseEventDoubleClick += eventHandler;

                // Just to update cursor in the view.
                MouseEventContextHandler eventHandler2 = new MouseEventContextHandler(ResizeMoveViewManipulator.UpdateCursor);
                // Every mouse move passes through ResizeMoveViewManipulator.UpdateCursor, so any
                // work added there runs at pointer-move frequency.
                Autodesk.Catalyst.Components.Framework.Objects.Application.ApplicationInstance.EventManager.MouseEvents.OnMouseEventMove += eventHandler2;
            }
        }

        /// <summary>
        /// Ondestroycommands
        /// </summary>
        void IPlugIn.OnDestroyCommands()
        {

        }

        /// <summary>
        /// The plugIns control context
        /// </summary>
        private static Autodesk.Catalyst.Components.Controls.Objects.ControlContext mControlContext = null;

        /// <summary>
        /// Oncreateui
        /// </summary>
        void IPlugIn.OnCreateUI()
        {
            // only one context for plug-ins which provide UI. This context will be disposed automatically
            mControlContext = mApplication.ControlManager.ControlContexts.Create("FreewayViewLayoutCommandPlugIn");

            // Get ControlDefinitions for current ControlContext
            Autodesk.Catalyst.Components.Controls.Objects.ControlDefinitions contextUI = mControlContext.ControlDefinitions;

            // The context is created before this check, so even with sheets disabled OnDestroyUI
            // has a context to delete; only the ribbon page and its groups are skipped.
            if (FreewaySheet2D.Disabled)
            {
                return;
            }

            // Create page for plugin, called 'FreewayViewLayoutRibbon'
            Autodesk.Catalyst.Components.Controls.Objects.RibbonPage ribbonPage = contextUI.CreateRibbonPage("FreewayViewLayoutRibbon");
            // Display text comes from the resource file, while the ids passed to the Create calls
            // are fixed names.
            ribbonPage.Text = Properties.ViewLayoutCommandsRes.IDS_RIBBONPAGE_DRAWING_TEXT;
            // Page in a second order to put our page on the right hand side of the default one.
            ribbonPage.Order = 0xFFFFFFFD;

            // Groups are created first and then filled with buttons; a group only reaches the page
            // when it is added to ribbonPage.Groups.
            Autodesk.Catalyst.Components.Controls.Objects.RibbonPageGroup ribbonPageGroupSheets = contextUI.CreateRibbonPageGroup("Freeway2DSheetsGroup");
            ribbonPageGroupSheets.Text = ViewLayoutCommandsRes.IDS_SHEETS_GROUP_TEXT;

            // Every icon is scaled to this 16 by 16 size to make the button's small image, so all
            // buttons in the groups share one image size.
            Size imageSize = new Size(16, 16);

            // Add commands to page like this...
            String cmdName = Names.Commands.AddSheet2DCommand;
            // The button id is the command name itself, which is also the key used for the handler
            // lookup a few lines below.
            Autodesk.Catalyst.Components.Controls.Objects.RibbonControlButton ribbonButton = contextUI.CreateRibbonControlButton(cmdName);
            ribbonButton.Text = ViewLayoutCommandsRes.IDS_ADD_2DSHEET_BUTTON_TEXT;
            ribbonButton.Icon = Freeway.Properties.FreewayResource.IconAdd2DSheet;
            // The Bitmap(Image, Size) constructor draws the icon's bitmap into a new bitmap of the
            // requested size, for example a 32 by 32 icon comes out as 16 by 16.
            ribbonButton.Image = new Bitmap(ribbonButton.Icon.ToBitmap(), imageSize);
            // The registered command object doubles as the button handler, so clicking the button
            // runs the command stored under the same name; the cast needs that command to
            // implement IRibbonControlButtonHandler.
            ribbonButton.Handler = (IRibbonControlButtonHandler)this.mApplication.CommandManager.Commands[cmdName];
            ribbonPageGroupSheets.Controls.Add(ribbonButton);

            // The sheets group is added first, so its buttons appear before the views and
            // properties groups on the page.
            ribbonPage.Groups.Add(ribbonPageGroupSheets);

            Autodesk.Catalyst.Components.Controls.Objects.RibbonPageGroup ribbonPageGroupViews = contextUI.CreateRibbonPageGroup("Freeway2DViewsGroup");
            ribbonPageGroupViews.Text = ViewLayoutCommandsRes.IDS_VIEWS_GROUP_TEXT;

            // cmdName and ribbonButton are reused for each button; every assignment to
            // ribbonButton overwrites the previous reference, which is only kept through the group
            // it was added to.
            cmdName = Names.Commands.InsertViewCommand;
            ribbonButton = contextUI.CreateRibbonControlButton(cmdName);
            ribbonButton.Text = ViewLayoutCommandsRes.IDS_INSERTVIEW_CONTEXTPAGE_NAME;
            ribbonButton.Icon = Freeway.Properties.FreewayResource.IconInsertView;
            ribbonButton.Image = new Bitmap(ribbonButton.Icon.ToBitmap(), imageSize);
            // Normal size is set explicitly on these buttons; the add-sheet button above keeps
            // whatever size the framework assigns by default.
            ribbonButton.RibbonControlSize = RibbonControlSize.Normal;
            ribbonButton.Handler = (IRibbonControlButtonHandler)this.mApplication.CommandManager.Commands[cmdName];
            ribbonPageGroupViews.Controls.Add(ribbonButton);

            ribbonPage.Groups.Add(ribbonPageGroupViews);

            cmdName = Names.Commands.ResizeMoveViewCommand;
            ribbonButton = contextUI.CreateRibbonControlButton(cmdName);
            ribbonButton.Text = ViewLayoutCommandsRes.IDS_RESIZEMOVEVIEW_CONTROL_TEXT;
            ribbonButton.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[cmdName];

            cmdName = Names.Commands.ViewPropertiesCommand;
            ribbonButton = contextUI.CreateRibbonControlButton(cmdName);
            ribbonButton.Text = ViewLayoutCommandsRes.IDS_VIEWPROPERTIES_CONTROL_TEXT;
            ribbonButton.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[cmdName];

            // Sheet, border and title block properties share this group, which is the last one
            // added to the page.
            Autodesk.Catalyst.Components.Controls.Objects.RibbonPageGroup ribbonPageGroupProps = contextUI.CreateRibbonPageGroup("Freeway2DPropsGroup");
            ribbonPageGroupProps.Text = ViewLayoutCommandsRes.IDS_PROPS_GROUP_TEXT;

            cmdName = Names.Commands.SheetPropsCommand;
            ribbonButton = contextUI.CreateRibbonControlButton(cmdName);
            ribbonButton.Text = ViewLayoutCommandsRes.IDS_SHEETPROPS_TEXT;
            ribbonButton.Icon = Freeway.Properties.FreewayResource.IconSheetProps;
            ribbonButton.Image = new Bitmap(ribbonButton.Icon.ToBitmap(), imageSize);
            ribbonButton.RibbonControlSize = RibbonControlSize.Normal;
            ribbonButton.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[cmdName];
            ribbonPageGroupProps.Controls.Add(ribbonButton);

            cmdName = Names.Commands.BorderPropsCommand;
            ribbonButton = contextUI.CreateRibbonControlButton(cmdName);
            ribbonButton.Text = ViewLayoutCommandsRes.IDS_BORDERPROPS_TEXT;
            ribbonButton.Icon = Freeway.Properties.FreewayResource.IconBorderProps;
            ribbonButton.Image = new Bitmap(ribbonButton.Icon.ToBitmap(), imageSize);
            ribbonButton.RibbonControlSize = RibbonControlSize.Normal;
            ribbonButton.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[cmdName];
            ribbonPageGroupProps.Controls.Add(ribbonButton);

            cmdName = Names.Commands.TitleBlockCommand;
            ribbonButton = contextUI.CreateRibbonControlButton(cmdName);
            ribbonButton.Text = ViewLayoutCommandsRes.IDS_TITLEBLOCK_TEXT;
            ribbonButton.Icon = Freeway.Properties.FreewayResource.IconTitleBlockProps;
            ribbonButton.Image = new Bitmap(ribbonButton.Icon.ToBitmap(), imageSize);
            ribbonButton.RibbonControlSize = RibbonControlSize.Normal;
            ribbonButton.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[cmdName];
            ribbonPageGroupProps.Controls.Add(ribbonButton);

            ribbonPage.Groups.Add(ribbonPageGroupProps);

            // Add this new page object to the ribbon
            ribbonPage.Visible = true;
            // The page is shown only after being added to the application's ribbon; until then it
            // exists only in this plug-in's control context.
            this.mApplication.ControlManager.Ribbon.Pages.Add(ribbonPage);
        }

        /// <summary>
        /// Ondestroyui
        /// </summary>
        void IPlugIn.OnDestroyUI()
        {
            // dispose our created context
            this.mApplication.ControlManager.ControlContexts.Delete(mControlContext);
        }

        /// <summary>
        /// Registeredtypefactories
        /// </summary>
        Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get
            {
                Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeFactories typeFactories = new Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeFactories();
                // A new empty collection is returned on each read, meaning this plug-in registers
                // no type factories with the host.
                return typeFactories;
            }
        }

        /// <summary>
        /// Oncreatepropertiesui
        /// </summary>
        /// <param name="propUI"></param>
        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
            // do nothing
        }

        /// <summary>
        /// Settings
        /// </summary>
        IFrameworkSettings IPlugIn.Settings
        {
            get 
            {
                // Returning null tells the host the plug-in exposes no settings object.
                return null;
            }
        } 
        #endregion

        #region Event Handlers
        
        private void keyboardEvents_OnKeyboardEventKeyDown(KeyboardEventContext context)
        {
            // InvokedViaHotKey is set before Execute so the slice command can tell a keyboard
            // start from a ribbon click.
            if (context.KeyEventArgs.KeyCode == Keys.F7)
            {
                Autodesk.Catalyst.Components.Framework.Objects.Command slice = this.mApplication.CommandManager.Commands[Names.Commands.SliceGraphicsCommand];
                (slice as FreewaySliceGraphicsCommand).InvokedViaHotKey = true;
                slice.Execute();
            }
        
            // The Control key is read from the current keyboard state through
            // Control.ModifierKeys, not from the event arguments, so the check reflects what is
            // held down at the moment the handler runs.
            bool bControlKey = (System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control;

            if (bControlKey)
            {
                // Both the number-row digit and the numeric keypad digit are accepted, so Ctrl+0
                // and Ctrl+NumPad0 behave the same.
                if ((context.KeyEventArgs.KeyCode == Keys.NumPad0) || context.KeyEventArgs.KeyCode == Keys.D0)
                {
                    // Ctrl+0 hides and Ctrl+1 shows; other digits with Control fall through
                    // without effect.
                    HideAllUIControls();
                }
                else if ((context.KeyEventArgs.KeyCode == Keys.NumPad1) || context.KeyEventArgs.KeyCode == Keys.D1)
                {
                    ShowAllUIControls();
                }
            }
        }
        
        /// <summary>
        /// Runs for every opened document; documents that are not FreewayDocument are left
        /// untouched.
        /// </summary>
        private void documentEvents_OnDocumentEventOpened(DocumentEventContext context)
        {
            FreewayDocument dwgDoc = context.Document as FreewayDocument;
            if ( null!=dwgDoc)
            {
                // Each Freeway document receives its own SceneSlicer built from the shared
                // application object, replacing any slicer it had before.
                dwgDoc.SceneSlicer = new SceneSlicer(this.mApplication);
            }
        }

        /// <summary>
        /// The browser commands act as toggles, so each one is executed only when its Pressed flag
        /// is false; running Execute on one already shown would flip it off again.
        /// </summary>
        private void ShowAllUIControls()
        {
            // Sets the ribbon back to the auto-hide mode that HideAllUIControls switches off,
            // before the browsers are shown.
            mApplication.ControlManager.Ribbon.AutoHideMode = RibbonAutoHideMode.AlwaysOn;
            Autodesk.Catalyst.Components.Framework.Objects.Command viewBrowser = this.mApplication.CommandManager.Commands[Names.Commands.ViewBrowserCommand];
            if (viewBrowser.Pressed == false)
                viewBrowser.Execute();
            Autodesk.Catalyst.Components.Framework.Objects.Command viewCubeBrowser = this.mApplication.CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandACViewCube];
            if (viewCubeBrowser.Pressed == false)
                viewCubeBrowser.Execute();
            Autodesk.Catalyst.Components.Framework.Objects.Command navigationBarBrowser = this.mApplication.CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandACNavigationBar];
            if (navigationBarBrowser.Pressed == false)
                navigationBarBrowser.Execute();
            // With all four already pressed, for example after a second Ctrl+1, none of the
            // Execute calls run and only the ribbon mode is set again.
            Autodesk.Catalyst.Components.Framework.Objects.Command snapFlatjec = this.mApplication.CommandManager.Commands[Names.Commands.ViewSnapBarCommand];
            if (snapFlatjec.Pressed == false)
                snapFlatjec.Execute();
        }

        /// <summary>
        /// Undoes ShowAllUIControls step by step in reverse order, running each toggle only when it
        /// is pressed, so pressing Ctrl+0 twice leaves everything hidden rather than showing it
        /// again.
        /// </summary>
        private void HideAllUIControls()
        {
            Autodesk.Catalyst.Components.Framework.Objects.Command snapFlatjec = this.mApplication.CommandManager.Commands[Names.Commands.ViewSnapBarCommand];
            if (snapFlatjec.Pressed == true)
                snapFlatjec.Execute();
            Autodesk.Catalyst.Components.Framework.Objects.Command navigationBarBrowser = this.mApplication.CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandACNavigationBar];
            if (navigationBarBrowser.Pressed == true)
                navigationBarBrowser.Execute();
            Autodesk.Catalyst.Components.Framework.Objects.Command viewCubeBrowser = this.mApplication.CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandACViewCube];
            if (viewCubeBrowser.Pressed == true)
                viewCubeBrowser.Execute();
            Autodesk.Catalyst.Components.Framework.Objects.Command viewBrowser = this.mApplication.CommandManager.Commands[Names.Commands.ViewBrowserCommand];
            if (viewBrowser.Pressed == true)
                viewBrowser.Execute();
            // The ribbon mode is changed last, after all the browser toggles have been turned off.
            mApplication.ControlManager.Ribbon.AutoHideMode = RibbonAutoHideMode.AlwaysOff;
        }

        #endregion
    }
}
