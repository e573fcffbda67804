/*
 * Registers the image-canvas commands with the Catalyst framework as a plug-in. On activation it
 * keeps the application and hooks the context-menu query, and deactivation unhooks it. The query
 * offers six canvas commands when exactly one FreewayCanvas is targeted. OnCreateCommands adds
 * eight command objects to the command manager. OnCreateUI creates the control context named by
 * Globals.PlugInName, which OptionPageUtility later searches for, and OnDestroyUI deletes it.
 */
using System;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Undo;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Draw;
using Autodesk.Catalyst.Components.Interfaces.Editing;
using Autodesk.Catalyst.Components.Interfaces.Editing.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Context;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.MarkingMenuLink;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Model.Commands;
using Autodesk.Catalyst.Components.Model.Context.Gestures;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Model.OffsetsControl;
using Autodesk.Catalyst.Components.Model.Rendering;
using Autodesk.Catalyst.Components.Model.Utility;
using Component = Autodesk.Catalyst.Components.Model.Objects.Component;
using Autodesk.Catalyst.Components.Interfaces.Draw.Objects;
using Autodesk.Catalyst.Components.OverlayControls;
using Autodesk.Catalyst.Components.OverlayControls.Menus;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.OverlayControls.Events;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;


namespace Autodesk.Catalyst.Freeway.UI.ImageCommands
{
    public class ImageCommandsPlugIn : IPlugIn
    {
        /// <summary>
        /// Set in OnActivate; OnCreateCommands, OnCreateUI and OnDestroyUI read it, so they depend
        /// on OnActivate having run first.
        /// </summary>
        private Application mApplication = null;

        // Holds registered control contexts
        //
        private static ControlContext mControlContext = null;

        #region Catalyst.Components.Interfaces.Framework.IPlugIn Members

        String IPlugIn.UniqueIdentifier
        {
            // The same name is also used as the control context identifier by OnCreateUI and
            // OptionPageUtility.
            get { return Globals.PlugInName; }
        }

        PlugInFlags IPlugIn.Flags
        {
            get { return PlugInFlags.RecordCommands; }
        }

        void IPlugIn.OnActivate(IApplication application)
        {
            mApplication = application as Application;

            CtxMenuManager.OnCtxMenuCmdQuery += new CtxMenuCmdQueryHandler(OnCtxMenuQuery);
        }

        void IPlugIn.OnDeactivate()
        {
            // A new delegate for the same instance method equals the one added in OnActivate, so
            // this line removes that subscription.
            CtxMenuManager.OnCtxMenuCmdQuery -= new CtxMenuCmdQueryHandler(OnCtxMenuQuery);
        }

        void IPlugIn.OnCreateCommands()
        {
            Commands commands = mApplication.CommandManager.Commands;

            commands.Add( new FreewayCommandCanvasBackGround(mApplication) );
            commands.Add( new FreewayCommandCanvasCalibrate(mApplication) );
            commands.Add( new FreewayCommandCanvasTransparency(mApplication) );
            commands.Add( new FreewayCommandEditCanvas(mApplication) );
            commands.Add( new FreewayCommandEditCanvasInAliasSketch(mApplication) );
            commands.Add( new FreewayCommandUpdateCanvas(mApplication) );
            commands.Add( new FreewayCommandPlaceCanvas(mApplication) );
            commands.Add( new FreewayCommandNewCanvas(mApplication) );
        }

        void IPlugIn.OnDestroyCommands()
        {
        }

        void IPlugIn.OnCreateUI()
        {
            // The interactors build their OK/Cancel option page inside this context's definitions.
            mControlContext = mApplication.ControlManager.ControlContexts.Create( Globals.PlugInName );

            ControlDefinitions definitions = mControlContext.ControlDefinitions;
        }

        void IPlugIn.OnDestroyUI()
        {
            mApplication.ControlManager.ControlContexts.Delete(mControlContext);
        }

        /// <summary>
        /// The plug-in supplies no type factories, settings or property UI.
        /// </summary>
        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get { return null; }
        }

        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        IFrameworkSettings IPlugIn.Settings
        {
            get { return null; }
        }


        #endregion

        /// <summary>
        /// Adds context-menu entries only when the query is non-null and targets exactly one
        /// object, and that object is a FreewayCanvas. With no targets, several targets or any
        /// other kind of object, nothing is added.
        /// </summary>
        protected virtual void OnCtxMenuQuery(CtxMenuCmdQuery queryCtx)
        {
            if (queryCtx == null)
            {
                return;
            }

            PathedObjectSet objectsSet = queryCtx.TargetObjectsSet;
            if (objectsSet.Count != 1)
            {
                return;
            }

            if (!(objectsSet[0].Object is FreewayCanvas))
            {
                return;
            }

            // Six of the eight registered commands are offered here; place-canvas and new-canvas
            // are not in the context menu.
            queryCtx.AddInterest(new CtxMenuCmdInfo(Names.Commands.CommandEditCanvas, 1));
            queryCtx.AddInterest(new CtxMenuCmdInfo(Names.Commands.CommandCanvasCalibrate, 1));
            queryCtx.AddInterest(new CtxMenuCmdInfo(Names.Commands.CommandCanvasTransparency, 1));
            queryCtx.AddInterest(new CtxMenuCmdInfo(Names.Commands.CommandCanvasBackGround, 1));
            queryCtx.AddInterest(new CtxMenuCmdInfo(Names.Commands.CommandUpdateCanvas, 1));
            queryCtx.AddInterest(new CtxMenuCmdInfo(Names.Commands.CommandEditCanvasInAliasSketch, 1));
        }
    }

    internal class Globals
    {
        /// <summary>
        /// One name serves as both the plug-in's identity and its control context's identifier, so
        /// changing it changes both.
        /// </summary>
        public static readonly String PlugInName = "ImageCommandsPlugIn";
    }
}
