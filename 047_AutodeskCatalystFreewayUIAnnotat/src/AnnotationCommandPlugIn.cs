/*
 * Registers a Freeway annotation plug-in with the Catalyst framework. It keeps the application
 * passed at activation and adds seven annotation command objects to the application's command
 * manager. It then builds an annotations ribbon page whose buttons use registered commands, looked
 * up by name, as their click handlers. The framework drives it through IPlugIn in a fixed order:
 * OnActivate must run first because every later method reads mApplication, OnCreateCommands fills
 * the collection that OnCreateUI then queries, and OnDestroyUI removes the control context that
 * OnCreateUI stored. Deactivation, command destruction and the properties UI do nothing, and the
 * plug-in supplies no settings and an empty type factory set.
 */
using System;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Controls.Types;
using Autodesk.Catalyst.Components.Controls.Types.Common;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.FreewayResources;
using files = Autodesk.Catalyst.Freeway.Properties;
using r= Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.AnnotationCommands
{
    /// <summary>
    /// plug-in class demnostrating the use of Catalyst PlugIn infrastructure
    /// </summary>
    public class AnnotationCommandPlugIn : IPlugIn
    {
        #region Fields

        // reference to the application
        private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication = null;
        // Control context created by the the plug-in
        private static ControlContext mControlContext;

        #endregion

        #region Public Constructor

        /// <summary>
        /// Constructor for the sap
        /// </summary>
        public AnnotationCommandPlugIn()
        {
                
        }

        #endregion

        #region IPlugIn implementation
        /// <summary>
        /// Set the Unique identifier of the plug-in as demonstrated
        /// </summary>
        string IPlugIn.UniqueIdentifier
        {
            // The same string is passed to ControlContexts.Create in OnCreateUI, so it also names
            // this plug-in's control context; changing it changes both.
            get { return  "FreewayAnnotationCommandPlugIn"; }
        }

        /// <summary>
        /// Configure the plugin
        /// </summary>
        PlugInFlags IPlugIn.Flags 
        {
            get { return PlugInFlags.EventDriven; }
        }

        /// <summary>
        /// Save the application for using it later on
        /// </summary>
        /// <param name="application"></param>
        void IPlugIn.OnActivate(IApplication application)
        {
            // The as cast yields null when the framework passes an IApplication that is not the
            // concrete Application class; OnCreateCommands, OnCreateUI and OnDestroyUI all
            // dereference mApplication without a check and would then throw
            // NullReferenceException.
            mApplication = application as Autodesk.Catalyst.Components.Framework.Objects.Application;
        }

        /// <summary>
        /// Release any unmanaged resources in case of plugin is required to be deactivated
        /// </summary>
        void IPlugIn.OnDeactivate()
        {
        }

        /// <summary>
        /// Create commands in this method, it will call each time after activating the new control context
        /// </summary>
        void IPlugIn.OnCreateCommands()
        {
            // OnCreateUI later looks command handlers up by name in this same collection, so this
            // method must have run before the UI is built for those lookups to find the commands
            // added here.
            var commands = mApplication.CommandManager.Commands;

            // Each command receives the application so it works against the same framework
            // objects; one instance of each of the seven command classes is added.
            commands.Add(new FreewayDimensionStyleCommand(mApplication));
            commands.Add(new Freeway3DADimensionCommand(mApplication));
            commands.Add(new FreewayReposition3DADimensionCommand(mApplication));
            commands.Add(new Edit3DAValueCommand(mApplication));
            commands.Add(new FreewayLock3DADimensionCommand(mApplication));
            commands.Add(new Freeway3DADimensionPrecisionCommand(mApplication));
            commands.Add(new FreewayAnnotationPlaneCommand(mApplication));
        }

        /// <summary>
        /// If required application will call this method and all the command in your plugin will be destroy 
        /// </summary>
        void IPlugIn.OnDestroyCommands()
        {
        }

        /// <summary>
        /// Create user interface in this method, application will call automatically whenever new context is 
        /// created
        /// </summary>
        void IPlugIn.OnCreateUI()
        {
            // The context is stored in a static field shared by every instance of this class; if
            // OnCreateUI runs twice without OnDestroyUI in between, the first context is no longer
            // referenced here and only the latest one is deleted later.
            mControlContext = this.mApplication.ControlManager.ControlContexts.Create(((IPlugIn)this).UniqueIdentifier);
            // Every control definition below is created through this context's definitions, which
            // ties them to the context that OnDestroyUI deletes.
            var controlDefinitions = mControlContext.ControlDefinitions;

            var tempRibbonPage = controlDefinitions.CreateRibbonPage("FreewayAnnotationRibbon");
            tempRibbonPage.Text = r.Resources.IDS_ANNOTATIONS_RIBBON_PAGE_TEXT;
            tempRibbonPage.Order = 4294967292; //0xfffffffc

            var tempRibbonPageGroup = controlDefinitions.CreateRibbonPageGroup("FreewayRibbonEdit");
            // The group reuses the page's resource text as its caption.
            tempRibbonPageGroup.Text = r.Resources.IDS_ANNOTATIONS_RIBBON_PAGE_TEXT;

            // The command name doubles as the button's identifier and as the key for finding its
            // handler in the command collection.
            string command = Names.Commands.AddTagsCommand;
            var tempRibbonControlButton = controlDefinitions.CreateRibbonControlButton(command);
            tempRibbonControlButton.Text = Properties.AnnotationCommandsRes.IDS_Command_AddTags;
            tempRibbonControlButton.Icon = Freeway.Properties.FreewayResource.IconAddTags;
            tempRibbonControlButton.Image = Freeway.Properties.FreewayResource.IconAddTags16.ToBitmap();
            // The handler is the command object itself, cast to IRibbonControlButtonHandler; if
            // the command found under this name does not implement that interface, the explicit
            // cast throws InvalidCastException and the rest of the ribbon is not built.
            tempRibbonControlButton.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[command];

            tempRibbonPageGroup.Controls.Add(tempRibbonControlButton);

            command = Names.Commands.Edit3DAValueCommand;
            tempRibbonControlButton = controlDefinitions.CreateRibbonControlButton(command);
            
            tempRibbonControlButton.Text = Properties.AnnotationCommandsRes.IDS_Command_Edit3DAValue;
            tempRibbonControlButton.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[command];
            
            command = Names.Commands.LockDimensionCommand;
            tempRibbonControlButton = controlDefinitions.CreateRibbonControlButton(command);
            tempRibbonControlButton.Text = Properties.AnnotationCommandsRes.IDS_Command_LockDimension;
            tempRibbonControlButton.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[command];
            
            // The as cast gives null if the factory returns another type, and the next line would
            // then throw; the concrete split button type is needed to set the list-related
            // properties below.
            RibbonControlSplitButton styleSplit = controlDefinitions.CreateRibbonControlSplitButton("Annotation.Style.", RibbonListButtonStyle.ListButton) as RibbonControlSplitButton;
            styleSplit.Text = Properties.AnnotationCommandsRes.IDS_Command_DimensionStyle;
            styleSplit.Icon = Freeway.Properties.FreewayResource.IconDimStyle;
            // Together these settings make a large vertical split button whose dropdown list holds
            // the two style buttons added further down.
            styleSplit.IsSynchronizedWithCurrentItem = true;
            styleSplit.IsSplit = true;
            styleSplit.Orientation = RibbonControlButton.LayOutOrientation.Vertical;
            styleSplit.ListStyle = RibbonSplitButtonListStyle.Dropdown;
            styleSplit.RibbonControlSize = RibbonControlSize.Large;

            tempRibbonPageGroup.Controls.Add(styleSplit);

            // This entry and the next share the DimensionStyleCommand handler and differ only in
            // their text, ANSI versus ISO, so one command instance serves both list items.
            command = Names.Commands.DimensionStyleCommand;
            tempRibbonControlButton = controlDefinitions.CreateRibbonControlButton(command);
            tempRibbonControlButton.Text = Properties.AnnotationCommandsRes.IDS_DimensionStyle_ANSI;
            tempRibbonControlButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
            tempRibbonControlButton.Icon = Freeway.Properties.FreewayResource.IconDimStyle;
            tempRibbonControlButton.RibbonControlSize = RibbonControlSize.Large;
            tempRibbonControlButton.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[command];

            // Items go into the split button's list rather than the group's Controls, so they
            // appear only in its dropdown.
            styleSplit.Items.Add(tempRibbonControlButton);

            command = Names.Commands.DimensionStyleCommand;
            tempRibbonControlButton = controlDefinitions.CreateRibbonControlButton(command);
            tempRibbonControlButton.Text = Properties.AnnotationCommandsRes.IDS_DimensionStyle_ISO;
            tempRibbonControlButton.Orientation = RibbonControlButton.LayOutOrientation.Horizontal;
            tempRibbonControlButton.Icon = Freeway.Properties.FreewayResource.IconDimStyle;
            tempRibbonControlButton.RibbonControlSize = RibbonControlSize.Large;
            tempRibbonControlButton.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[command];

            styleSplit.Items.Add(tempRibbonControlButton);
            
            // The group is attached to the page only after its controls are added; the second
            // group below follows the same pattern.
            tempRibbonPage.Groups.Add(tempRibbonPageGroup);


            // A second group on the same page holds the named view buttons, captioned with the
            // view layout resource text.
            var tempRibbonPageGroup2 = controlDefinitions.CreateRibbonPageGroup("FreewayRibbonEdit");
            tempRibbonPageGroup2.Text = r.Resources.IDS_VIEW_LAYOUT_RIBBONPAGE_TEXT;
            command = Names.Commands.NamedViewCommand;
            tempRibbonControlButton = controlDefinitions.CreateRibbonControlButton(command);
            tempRibbonControlButton.Text = Properties.Resources.IDS_NAMED_VIEW_BUTTON_TEXT;
            tempRibbonControlButton.Icon = Freeway.Properties.FreewayResource.IconNamedView;
            // As with the other buttons, the named view command must already be in the command
            // collection under this name for the handler lookup and cast to succeed.
            tempRibbonControlButton.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[command];
            tempRibbonPageGroup2.Controls.Add(tempRibbonControlButton);
            ((RibbonControlButton)tempRibbonControlButton).Image = Freeway.Properties.FreewayResource.IconNamedView16.ToBitmap();

            command = Names.Commands.RedefineNamedViewCommand;
            tempRibbonControlButton = controlDefinitions.CreateRibbonControlButton(command);
            tempRibbonControlButton.Text = Properties.Resources.IDS_REDEFINE_NAMED_VIEW_BUTTON_TEXT;
            tempRibbonControlButton.Icon = Freeway.Properties.FreewayResource.IconRedefineNamedView16;
            tempRibbonControlButton.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[command];
            ((RibbonControlButton)tempRibbonControlButton).Image = Freeway.Properties.FreewayResource.IconRedefineNamedView16.ToBitmap();
            tempRibbonPageGroup2.Controls.Add(tempRibbonControlButton);

            // Both groups now belong to the one ribbon page created from this context.
            tempRibbonPage.Groups.Add(tempRibbonPageGroup2);

        }

        /// <summary>
        /// Called automatically if the control context is destroyed, typically also the control context is destroyed 
        /// with each library unloading
        /// </summary>
        void IPlugIn.OnDestroyUI()
        {
            // Deletes the context saved by the most recent OnCreateUI; because mControlContext is
            // static, this removes that context for every instance of the class.
            mApplication.ControlManager.ControlContexts.Delete(mControlContext);
        }

        /// <summary>
        /// Gets the RegisteredTypeFactories for the plugin
        /// </summary>
        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get
            {
                // A new, empty RegisteredTypeFactories is built on each read, so this plug-in
                // registers no type factories and each caller gets a different object.
                var typeFactories = new RegisteredTypeFactories();

                return typeFactories;
            }
        }

        /// <summary>
        /// Nothing is added to the property UI passed in.
        /// </summary>
        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        /// <summary>
        /// Gets the settings for the plugin
        /// </summary>
        IFrameworkSettings IPlugIn.Settings
        {
            // Returning null means the plug-in offers no framework settings object.
            get { return null; }
        }
        #endregion IPlugIn implementation
    }
}
