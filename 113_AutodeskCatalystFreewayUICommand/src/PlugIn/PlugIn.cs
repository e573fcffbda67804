/*
 * Builds a plug-in's ribbon user interface and connects it to application, document and selection
 * events. Activation stores the application in static state and subscribes the handlers. UI
 * creation then makes a control context, the Home, View and external-return ribbon pages, two
 * selection categories and a long run of button definitions, each bound to a command by name. The
 * pages go onto the ribbon only when the application-ready or document-activated event fires, and
 * a shared flag makes sure that happens once. Selection queries later add a contextual category
 * when the selection holds exactly one mesh or component type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Geometricus;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Loaders;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Body.Objects.Operations;
using static Autodesk.Catalyst.Components.Interfaces.Core.Singletons;
using Autodesk.Catalyst.Components.Interfaces.Names;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Utils;
using UI_Commands_Resources = Autodesk.Catalyst.Freeway.UI.Commands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.Commands.PlugIn
{
    /// <summary>
    /// Custom plug-in which initializes commands and ribbon controls.
    /// </summary>
    partial class PlugIn : IPlugIn
    {
        #region PRIVATE MEMBERS

        /// <summary>
        /// Set in OnActivate and read by every other member. Being static, it is shared by all
        /// instances of the plug-in and exposed through the Application property. The handlers and
        /// UI steps dereference it directly, so OnActivate must run before any of them.
        /// </summary>
        private static Autodesk.Catalyst.Components.Framework.Objects.Application mApplication = null;

        /// <summary>
        /// Created in OnCreateUI under the plug-in's unique identifier and deleted in OnDestroyUI.
        /// Every button definition in CreateTemporaryControls is made through it, and the page and
        /// category builders receive it, so it must exist before they run.
        /// </summary>
        private static Autodesk.Catalyst.Components.Controls.Objects.ControlContext mControlContext = null;

        /// <summary>
        /// Built in OnCreateUI but added to the ribbon only by
        /// ApplicationEvents_OnApplicationEventReady or DocumentEvents_OnDocumentEventActivated,
        /// whichever of them first sees the After timing.
        /// </summary>
        private static RibbonPage mPageHome = null;
        private static RibbonPage mPageView = null;
        /// <summary>
        /// Handed to the host application in OnCreateUI. It is added to the ribbon only by the
        /// ready handler, and only when the application was started from an external caller whose
        /// name is not the one excluded literal.
        /// </summary>
        private static RibbonPage mExternalAppReturnPage = null;
        private static RibbonPage mPageMesh = null;

        /// <summary>
        /// Contextual categories that the selection query handler hands out. The component category
        /// is added when the single selected type derives from ComponentInstance, and the mesh
        /// category when it derives from Mesh.
        /// </summary>
        private static RibbonPageCategory mCategoryComponentSelection = null;
        private static RibbonPageCategory mCategoryMeshSelection = null;

        /// <summary>
        /// Guards against adding the Home and View pages twice, because both the ready handler and
        /// the document-activated handler try to add them. Nothing in this class resets it, so once
        /// set, later events leave the ribbon pages alone.
        /// </summary>
        private static bool mRibbonPagesLoaded = false;

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Gives other code static access to the application captured at activation. It returns
        /// null until OnActivate has run, and also when the supplied application was not the
        /// framework's concrete Application type, because the assignment uses an as-cast.
        /// </summary>
        public static Autodesk.Catalyst.Components.Framework.Objects.Application Application
        {
            get { return mApplication; }
        }

        #endregion

        #region IPlugIn IMPLEMENTATION

        /// <summary>
        /// OnCreateUI passes this same identifier to ControlContexts.Create, so the plug-in and its
        /// control context share one key.
        /// </summary>
        string IPlugIn.UniqueIdentifier
        {
            get { return Globals.UniqueIdentifier; }
        }

        Autodesk.Catalyst.Components.Interfaces.Framework.PlugInFlags IPlugIn.Flags
        {
            get { return Autodesk.Catalyst.Components.Interfaces.Framework.PlugInFlags.Standard; }
        }

        /// <summary>
        /// Captures the application and subscribes the handlers that drive the rest of the class.
        /// Application readiness and document activation both load the ribbon pages, and the
        /// selection query supplies contextual categories. The handlers read fields filled in by
        /// OnCreateUI, so they depend on the UI having been created before those events fire.
        /// </summary>
        void IPlugIn.OnActivate(Autodesk.Catalyst.Components.Interfaces.Framework.IApplication application)
        {
            // The as-cast yields null for any other IApplication implementation, and the
            // subscription on the next line would then throw a NullReferenceException.
            mApplication = application as Autodesk.Catalyst.Components.Framework.Objects.Application;

            // Readiness is the main trigger for putting the Home and View pages, and possibly the
            // external-return page, on the ribbon.
            mApplication.ApplicationEvents.OnApplicationEventReady += new ApplicationEventContextHandler(ApplicationEvents_OnApplicationEventReady);

            // The opened handler has an empty body, so of these three document subscriptions only
            // activation changes behavior.
            mApplication.EventManager.DocumentEvents.OnDocumentEventOpened += new DocumentOpenEventContextHandler(DocumentEvents_OnDocumentEventOpened);
            mApplication.EventManager.DocumentEvents.OnDocumentEventActivated += new DocumentEventContextHandler(DocumentEvents_OnDocumentEventActivated);
            mApplication.EventManager.DocumentEvents.OnDocumentEventDeactivated += new DocumentEventContextHandler(DocumentEvents_OnDocumentEventDeactivated);
            // Lets the plug-in add ribbon categories each time the framework asks which contextual
            // pages suit the current selection.
            mApplication.EventManager.SelectionEvents.OnSelectionEventQueryRibbonCategories += new SelectionEventQueryRibbonCategoriesContextHandler(SelectionEvents_OnSelectionEventQueryRibbonCategories);
        }

        /// <summary>
        /// Removes the three document-event subscriptions. C# delegate removal matches by target
        /// and method, so a newly built delegate removes the one added in OnActivate.
        /// </summary>
        void IPlugIn.OnDeactivate()
        {
            mApplication.EventManager.DocumentEvents.OnDocumentEventOpened -= new DocumentOpenEventContextHandler(DocumentEvents_OnDocumentEventOpened);
            mApplication.EventManager.DocumentEvents.OnDocumentEventActivated -= new DocumentEventContextHandler(DocumentEvents_OnDocumentEventActivated);
            mApplication.EventManager.DocumentEvents.OnDocumentEventDeactivated -= new DocumentEventContextHandler(DocumentEvents_OnDocumentEventDeactivated);
        }

        void IPlugIn.OnCreateCommands()
        {
            // Access the commands to automagically instantiate on PlugIn load, so they can handle any necessary command manager events.
            Dictionary<string, Command> commands = mApplication.CommandManager.Commands;
        }

        void IPlugIn.OnDestroyCommands()
        {
        }

        /// <summary>
        /// Builds every UI object that the event handlers use later. Order matters: the control
        /// context must exist before the page builders and CreateTemporaryControls use it, and the
        /// external-return page must exist before it is handed to the host application.
        /// </summary>
        void IPlugIn.OnCreateUI()
        {
            mControlContext = mApplication.ControlManager.ControlContexts.Create(Globals.UniqueIdentifier);

            // The pages are only built here. They reach the ribbon later, when one of the event
            // handlers adds them.
            mPageHome = Ribbons.HomeForModel.Create(mControlContext, mApplication);
            mPageView = Ribbons.ViewForModel.Create(mControlContext, mApplication);
            mExternalAppReturnPage = Ribbons.ExternalAppReturnPage.Create(mControlContext, mApplication);

            // Casts the same object captured in OnActivate to the Freeway-specific application
            // type so that the return page can be registered with it.
            Autodesk.Catalyst.Freeway.Components.Application.Objects.Application application = mApplication as Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;
            application.ExternalAppRibbonPage = mExternalAppReturnPage;

            // Both categories are created once here and reused for every later selection query,
            // not rebuilt per query.
            mCategoryComponentSelection = Ribbons.Categories.ComponentSelection.Create(mControlContext, mApplication);
            mCategoryMeshSelection = Ribbons.Categories.MeshSelection.Create(mControlContext, mApplication);

            // Runs after the control context exists, because every button definition is created
            // through it.
            CreateTemporaryControls();
        }

        /// <summary>
        /// Deletes the control context made in OnCreateUI. The static page and category fields
        /// still refer to their objects afterward.
        /// </summary>
        void IPlugIn.OnDestroyUI()
        {
            mApplication.ControlManager.ControlContexts.Delete(mControlContext);
        }

        /// <summary>
        /// The plug-in supplies no registered type factories, so this member returns null.
        /// </summary>
        Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get { return null; }
        }

        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        /// <summary>
        /// The plug-in supplies no framework settings object, so this member returns null.
        /// </summary>
        Autodesk.Catalyst.Components.Interfaces.Framework.IFrameworkSettings IPlugIn.Settings
        {
            get { return null; }
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Adds the Home and View pages once the application reports that it is ready. Only the
        /// After timing is handled, so the Before notification is ignored. The flag prevents a
        /// second add if the document-activated handler got there first. Example: if a model
        /// document is activated before readiness, that handler sets the flag, and this method then
        /// skips the whole block, including the external-return page.
        /// </summary>
        private void ApplicationEvents_OnApplicationEventReady(ApplicationEventContext context)
        {
            if (context.Timing == EventContextTiming.After && ! mRibbonPagesLoaded)
            {
                // Home is added before View, which fixes their order in the ribbon's page
                // collection.
                mApplication.ControlManager.Ribbon.Pages.Add(mPageHome);
                mApplication.ControlManager.Ribbon.Pages.Add(mPageView);

                Autodesk.Catalyst.Freeway.Components.Application.Objects.Application application = mApplication as Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;
                // The return page is considered only when the Freeway application reports that it
                // was started from another application. A null cast result skips this branch.
                if (application != null && application.InvokedFromExternalApp)
                {
                    FreewayCommandLineManager freewayCommandLineManager = application.CommandLineManager as FreewayCommandLineManager;
                    // A case-insensitive comparison against one external application name excludes
                    // that caller: for it the return page is neither added nor made visible, while
                    // any other caller name gets the page. The command line manager must be a
                    // FreewayCommandLineManager with a non-null name here, or this line throws.
                    if (!freewayCommandLineManager.ExternalApplicationName.Equals("Algor", StringComparison.OrdinalIgnoreCase))
                    {
                        mApplication.ControlManager.Ribbon.Pages.Add(mExternalAppReturnPage);
                        // The page is made visible explicitly, unlike the Home and View pages,
                        // whose visibility is left as their builders set it.
                        mExternalAppReturnPage.Visible = true;
                    }
                }

                // Set only inside the guarded block, so a Before event or any later After event
                // leaves the pages as they are.
                mRibbonPagesLoaded = true;
            }
        }

        /// <summary>
        /// Subscribed and removed along with the other document handlers but has no body, so
        /// opening a document has no effect here.
        /// </summary>
        private void DocumentEvents_OnDocumentEventOpened(DocumentOpenEventContext context)
        {
        }

        /// <summary>
        /// Fallback path for loading the Home and View pages when a model document becomes active
        /// before the ready handler has added them. Non-model documents and the Before timing are
        /// ignored. Unlike the ready handler, this path never adds the external-return page.
        /// </summary>
        void DocumentEvents_OnDocumentEventActivated(DocumentEventContext context)
        {
            if (context.Timing == EventContextTiming.After && context.Document is ModelDocument && ! mRibbonPagesLoaded)
            {
                // Adds the same two pages in the same order as the ready handler, so the ribbon
                // ends up the same whichever event wins.
                mApplication.ControlManager.Ribbon.Pages.Add(mPageHome);
                mApplication.ControlManager.Ribbon.Pages.Add(mPageView);

                mRibbonPagesLoaded = true;
            }
        }

        /// <summary>
        /// Adds contextual ribbon categories for the current selection. Only a type set with
        /// exactly one entry is considered. An empty set gives a count of 0, and a mix such as a
        /// Mesh type plus a ComponentInstance type gives a count of 2; neither adds a category.
        /// </summary>
        private void SelectionEvents_OnSelectionEventQueryRibbonCategories(SelectionEventQueryRibbonCategoriesContext context)
        {
            Autodesk.Catalyst.Components.Core.Utility.Set<Type> types = context.SelectionSet.Types;
            if (types.Count == 1)
            {
                // With a count of exactly one, index 0 is the only entry, so GetAt(0) is always in
                // range here.
                Type type = types.GetAt(0);
                Type typeCompInst = typeof(ComponentInstance);
                Type typeMesh = typeof(Mesh);

                // IsAssignableFrom also matches subclasses, so any type deriving from Mesh gets
                // the mesh category. The two checks are independent rather than else-if, so a type
                // assignable to both would receive both categories, mesh first.
                if (typeMesh.IsAssignableFrom(type))
                {
                    context.PageCategories.Add(mCategoryMeshSelection);
                }

                if (typeCompInst.IsAssignableFrom(type))
                {
                    context.PageCategories.Add(mCategoryComponentSelection);
                }
            }
        }

        /// <summary>
        /// Defines one ribbon button per command in a fixed pattern. It creates the definition
        /// under the command's name, sets the label from a resource string, optionally sets an
        /// image, and binds the handler by looking up the same name in the command manager. The
        /// dictionary indexer throws KeyNotFoundException if no command is registered under a name.
        /// The as-cast leaves Handler null when the command does not implement
        /// IRibbonControlButtonHandler. Each block is its own scope, so the locals name and button
        /// can be reused.
        /// </summary>
        private void CreateTemporaryControls()
        {
            {
                // The button definition and the command lookup use the same name string, which is
                // what ties this control to its command.
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.HoleFeatureEditCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlHoleEdit;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.CircularPatternEditCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlCircularPatternEdit;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.RectangularPatternEditCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlRectangularPatternEdit;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.PathPatternEditCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlPathPatternEdit;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.Circle2PtSketchingCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlCircle2Pt;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
                // Sketching buttons get a 16 by 16 image produced from an icon resource through
                // the image cache manager.
                button.Image = ImageCacheManager.GetImageFromIcon(FreewayResource.Draw_Circle2Pt, new Size(16, 16));
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.Circle3PtSketchingCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlCircle3Pt;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
                button.Image = ImageCacheManager.GetImageFromIcon(FreewayResource.Draw_Circle3Pt, new Size(16, 16));
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.Circle2TangentRadiusSketchingCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlCircleTanTanRad;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
                button.Image = ImageCacheManager.GetImageFromIcon(FreewayResource.Draw_Circle2TangentRadius, new Size(16, 16));
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.Circle3TangentSketchingCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlCircle3Tan;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
                button.Image = ImageCacheManager.GetImageFromIcon(FreewayResource.Draw_Circle3Tangent, new Size(16, 16));
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.Rectangle3PtSketchingCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                // The rectangle, arc, lock, draft, constraint and offset labels come from the
                // Home3D resources, not the ResourcesDummy set that most other buttons use.
                button.Text = UI_Commands_Resources.Home3D.RibbonControlRectangle3P;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
                button.Image = ImageCacheManager.GetImageFromIcon(FreewayResource.Draw_Rectangle3Pt, new Size(16, 16));
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.RectangleCenterSketchingCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.Home3D.RibbonControlRectangleCenter;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
                button.Image = ImageCacheManager.GetImageFromIcon(FreewayResource.Draw_RectangleCenter, new Size(16, 16));
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ArcCenter2PtSketchingCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.Home3D.RibbonControlDrawArcCenter2Pt;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
                button.Image = ImageCacheManager.GetImageFromIcon(FreewayResource.Draw_ArcCenter2Pt, new Size(16, 16));
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.LockGeometrySketchCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.Home3D.RibbonControlLockSketchGeometry;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
                button.Image = ImageCacheManager.GetImageFromIcon(FreewayResource.Sketch_FixConstraint_Cmd_16x16, new Size(16, 16));
            }
            {
                // Framework-level commands are bound the same way. Only their names come from the
                // framework's own Names.Commands rather than the Freeway one.
                string name = Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandViewHome;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlHomeView;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandViewTerminate;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                // The label comes from the view resources, and no image is set for this button.
                button.Text = UI_Commands_Resources.ResourcesView.RibbonControlTerminateViewing;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.DraftFaceCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.Home3D.RibbonControlDraft;
                // Sets both Icon and a 16 by 16 Image from the same resource. Every other button
                // sets at most an Image.
                button.Icon = FreewayResource.Design_FaceDraft16;
                button.Image = ImageCacheManager.GetImageFromIcon(FreewayResource.Design_FaceDraft16, new Size(16, 16));
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ToggleVisibilityCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_ToggleVisibility;
                // The image resource is assigned directly here, with no conversion through the
                // image cache manager.
                button.Image = FreewayResource.Eye;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.NewComponentCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlNewComponent;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ComponentSaveAsCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlComponentSaveAs;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.CopyObjectsCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlCopyComponent;
                // The copy, cut and paste buttons assign their 16-pixel image resources directly
                // instead of converting an icon.
                button.Image = FreewayResource.IconCopy16;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.CutObjectsCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlCutComponent;
                button.Image = FreewayResource.IconCut16;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.MakeComponentIndependentCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlMakeIndependentComponent;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.PasteObjectsCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlPasteComponent;
                button.Image = FreewayResource.IconPaste16;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.PasteNewComponentCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlPasteNewComponent;
                // Uses the same paste image as the plain paste button; only the label and the
                // command differ.
                button.Image = FreewayResource.IconPaste16;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.IsolateComponentCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlIsolateComponent;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.UnIsolateComponentCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlUnIsolateComponent;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.RemoveFromFavoritesCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlRemoveFromFavorites;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.NewFavoriteFolderCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlNewFavoriteFolder;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.DisolveFeatureCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlDisolveFeature;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.DissolveAllFeaturesCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlDissolveFeatures;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.AssyEditConstraintCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlAssyEditConstraint;
                // Only the edit-constraint button among the assembly commands gets an image.
                button.Image = FreewayResource.IconEdit;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.GroundComponentCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlGroundComponent;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.InsertComponentMoveCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlInsertComponent;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.AssySuppressConstraintCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlAssemblySuppressConstraint;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ActivateObjectCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlActivateObject;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ChangeFeatureToHoleCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlFeatureToHole;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ChangeFeatureToExtrudeCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlFeatureToExtrude;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.AddSearchEntToFavoritesCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlSearchUserTags;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ChangeFeatureToRevolveCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlFeatureToRevolve;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.NewSketchCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlNewSketch;
                // The new-sketch image is converted from an icon at 16 by 16, like the sketching
                // buttons above.
                button.Image = ImageCacheManager.GetImageFromIcon(FreewayResource.NewSketch, new Size(16, 16));
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.RenameObjectCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlRenameObject;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.AssyAddConstraintCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.Home3D.RibbonControlAddConstraint;
                button.Image = ImageCacheManager.GetImageFromIcon(FreewayResource.Design_Constrain16, new Size(16, 16));
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                // Undo is a framework command, but its image comes from the Freeway resources.
                string name = Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandUndo;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlUndo;
                button.Image = ImageCacheManager.GetImageFromIcon(FreewayResource.IconUndo, new Size(16, 16));
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.OffsetSketchCommand;
                // altName holds the same command name as name, so the definition and the lookup
                // use one key, as in the other blocks.
                string altName = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.OffsetSketchCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(altName);
                button.Text = UI_Commands_Resources.Home3D.RibbonControlSketchOffset;
                button.Image = ImageCacheManager.GetImageFromIcon(FreewayResource.Draw_Offset, new Size(16, 16));
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;               
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.AllComponentVisibleCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                // The label comes from the browser component's context-menu resources, as with the
                // visibility toggle button.
                button.Text = Autodesk.Catalyst.Freeway.Components.Browser.Properties.Resources.CtxtMenu_AllComponentVisibile;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.FilletFeatureEditCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlFilletEdit;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ChamferFeatureEditCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlChamferEdit;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.EditSketchCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlSketchEdit;
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
            {
                string name = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.MoveToGroupCommand;
                RibbonControlButton button = mControlContext.ControlDefinitions.CreateRibbonControlButton(name);
                button.Text = UI_Commands_Resources.ResourcesDummy.RibbonControlMoveToGroup;
                // Converts the icon resource to a bitmap and scales it to 16 by 16 with a new
                // Bitmap rather than through the image cache manager, so a new Bitmap is created
                // each time this runs.
                button.Image = new Bitmap(FreewayResource.Surface_MoveToGroup.ToBitmap(), new Size(16, 16));
                button.Handler = mApplication.CommandManager.Commands[name] as IRibbonControlButtonHandler;
            }
        }

        #endregion
    }
}
