/*
 * Keeps one BrowserControl per open FreewayDocument and ties its lifetime to document events.
 * CreateControls allocates the list and subscribes to open, close and marking-menu query events,
 * and DisposeControls clears the list and unsubscribes. Opening a document builds a control with
 * an assembly tree and a favorites tree, each filled by walking the document's object hierarchy.
 * Closing tears that control down again. A transaction class supports undoable removal from a
 * favorites folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.Slicer;
using Autodesk.Catalyst.Components.OverlayControls;
using Autodesk.Catalyst.Components.OverlayControls.Events;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Interfaces.Storage;

using Autodesk.Catalyst.Freeway.PlugIns.Utils;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class BrowserManager
    {
        private Application mApplication;

        /// <summary>
        /// Null until CreateControls runs. GetBrowserControlFor and the open and close handlers use
        /// it, so CreateControls must come first.
        /// </summary>
        private List<BrowserControl> mBrowserControls;

        public bool DoNotRemoveFromFavorites;

        public BrowserManager(Application application)
        {
            mApplication = application;
        }

        public void Advise()
        {
            DocumentEvents docEvents = Application.EventManager.DocumentEvents;
            docEvents.OnDocumentEventOpened += new DocumentOpenEventContextHandler(documentEvents_OnDocumentEventOpened);
            docEvents.OnDocumentEventClosed += new DocumentEventContextHandler(documentEvents_OnDocumentEventClosed);
            // The air-menu event set is looked up by name and cast with as. If it is absent or of
            // another type, the query handler is simply not attached.
            AirMenuEvents markingMenuEvents = mApplication.EventManager["Catalyst-Events-AirMenu"] as AirMenuEvents;
            if (null != markingMenuEvents)
                markingMenuEvents.OnQueryMarkingMenuPermitted += new MarkingMenuQueryContextHandler(MarkingMenuEvents_OnQueryMarkingMenuPermitted);
        }

        public void Unadvise()
        {
            DocumentEvents docEvents = Application.EventManager.DocumentEvents;
            // Removal uses new delegate instances. C# delegate equality compares target and
            // method, so these detach the handlers attached in Advise.
            docEvents.OnDocumentEventOpened -= new DocumentOpenEventContextHandler(documentEvents_OnDocumentEventOpened);
            docEvents.OnDocumentEventClosed -= new DocumentEventContextHandler(documentEvents_OnDocumentEventClosed);
            AirMenuEvents markingMenuEvents = mApplication.EventManager["Catalyst-Events-AirMenu"] as AirMenuEvents;
            if (null != markingMenuEvents)
                markingMenuEvents.OnQueryMarkingMenuPermitted -= new MarkingMenuQueryContextHandler(MarkingMenuEvents_OnQueryMarkingMenuPermitted);
        }

        public void CreateControls()
        {
            mBrowserControls = new List<BrowserControl>();

            Advise();
        }

        public void DisposeControls()
        {
            mBrowserControls.Clear();
            Unadvise();
        }

        public Application Application
        {
            get { return mApplication; }
        }

        /// <summary>
        /// Finds the control context by its fixed name and returns the first of its ribbon pages
        /// whose Text equals "Vault" exactly (ordinal, case-sensitive). It returns null when the
        /// context is absent or has no such page.
        /// </summary>
        private static Autodesk.Catalyst.Components.Controls.Objects.RibbonPage GetVaultPage(Autodesk.Catalyst.Components.Framework.Objects.Application myApp)
        {
            const string ids_FORMATION_CONTEXT_NAME = "Autodesk.Catalyst.Freeway.UI.VaultCommands";

            if (myApp.ControlManager.ControlContexts.Contains(ids_FORMATION_CONTEXT_NAME))
            {
                ControlContext ctx = myApp.ControlManager.ControlContexts[ids_FORMATION_CONTEXT_NAME];
                {
                    // Get the ribbon pages of the context's control definitions.
                    RibbonPages pages = ctx.ControlDefinitions.RibbonPages;

                    foreach(RibbonPage pg in pages)
                    {
                        if (pg.Text.Equals("Vault"))
                        {
                            return pg;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps the enable-vault command's Pressed state in step with the Vault ribbon page.
        /// Pressed and the result are true only when the page exists and is visible, and both are
        /// false otherwise.
        /// </summary>
        public static bool AllowVaultSpecificFunctionality(Autodesk.Catalyst.Components.Framework.Objects.Application app)
        {
            bool result = false;
            string VAULT_COMMAND_ID = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.EnableVaultCommand;
            Autodesk.Catalyst.Components.Framework.Objects.Command cmdVaultCommand = app.CommandManager.Commands[VAULT_COMMAND_ID];

            Autodesk.Catalyst.Components.Controls.Objects.RibbonPage vaultPage = GetVaultPage(app);

            if (vaultPage != null && vaultPage.Visible)
            {
                cmdVaultCommand.Pressed = true;
                result = true;
            }
            else
            {
                cmdVaultCommand.Pressed = false;
            }

            return result;
        }

        private bool MyDoc(FreewayDocument thisDoc)
        {
            FreewayDocument myDoc = thisDoc;
            if (myDoc == thisDoc)
            {
                return true;
            }
            else 
            { 
                return false; 
            }

        }

        private void documentEvents_OnDocumentEventOpened(DocumentEventContext context)
        {
            FreewayDocument document = context.Document as FreewayDocument;
            if (document != null)
                OnDocumentOpen(document);
        }

        private void documentEvents_OnDocumentEventClosed(DocumentEventContext context)
        {
            FreewayDocument document = context.Document as FreewayDocument;
            // Only the After timing is handled, so the browser is torn down once the close has
            // happened. Other timings and non-Freeway documents are ignored.
            if (document != null && context.Timing == Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.After)
                OnDocumentClosed(document);
        }

        #region 2554-one mouse clic for 3Dconnexion access
        /// <summary>
        /// Vetoes a permitted marking menu requested over an item in either browser tree. Example:
        /// a point that lands on an assembly tree node sets IsPermitted false, while empty tree
        /// space or a point outside both trees leaves it permitted.
        /// </summary>
        private void MarkingMenuEvents_OnQueryMarkingMenuPermitted(MarkingMenuQueryContext context)
        {
            if ((null != context) && (context.IsPermitted))
            {
                MarkingMenuQueryContext airMenuQueryContext = (MarkingMenuQueryContext)context;
                Document activeDocument = mApplication.ActiveDocument;
                Point displayLocation = airMenuQueryContext.DisplayLocation;

                Point localPoint = Point.Empty;
                Point localPoint2 = Point.Empty;
                // Returns null when the document has no browser, for example when it is not a
                // FreewayDocument; the menu is then left permitted.
                BrowserControl activeBrowserControl = GetBrowserControlFor(context.Document as FreewayDocument);
                if (activeBrowserControl == null)
                    return;


                // Occupies maps the display point into each tree's local coordinates through the
                // ref argument. The || short-circuits, so when the assembly tree occupies the
                // point, the favorites tree is not asked and localPoint2 stays empty.
                bool occupies = activeBrowserControl.AssemblyTree.Occupies(displayLocation, ref localPoint) ||
                    activeBrowserControl.FavoriteFolders.Occupies(displayLocation, ref localPoint2);

                if (occupies)
                {
                    if ((activeBrowserControl.AssemblyTree.GetHitItem(localPoint) != null) ||
                        (activeBrowserControl.FavoriteFolders.GetHitItem(localPoint2) != null))
                    {
                        context.IsPermitted = false;
                    }
                }
            }
        }
#endregion

        /// <summary>
        /// Linear search that compares each control's FreewayDocument with == and returns the first
        /// match, or null when none matches.
        /// </summary>
        public BrowserControl GetBrowserControlFor(FreewayDocument doc)
        {
            foreach (BrowserControl browser in mBrowserControls)
            {
                if (browser.FreewayDocument == doc)
                {
                    return browser;
                }
            }
            return null;
        }

        /// <summary>
        /// The control is added to the list only at the end, so lookups made while it is being
        /// built do not find it.
        /// </summary>
        private void OnDocumentOpen(FreewayDocument doc)
        {
            BrowserControl control = new BrowserControl(mApplication, doc);

            // The trees and helpers are given the control itself, so they are created after it and
            // assigned back onto it.
            control.AssemblyTree = new AssemblyTree(mApplication, doc, control);
            control.BrowserEventHandler = new BrowserEventHandler(control);
            control.FavoriteFolders = new FavoriteFolders(mApplication, doc, control);
            control.FavoriteFolders.Show();
			control.BrowserContextMenu = new BrowserContextMenu(control);

            ModelSheet3D ms3d = doc.Sheet3D;
            ComponentInstance ci = ms3d.Model.ComponentInstance;
            ComponentDefinition cd = ms3d.Model.ComponentInstance.Child;
            // Send the document's display name to the top node in the browser.
            if (doc.DocDisplayName != "")
            {
                doc.DisplayName = doc.DocDisplayName;
            }
            // The top node shows the document's DisplayName, which a non-empty DocDisplayName has
            // just replaced.
            control.AssemblyTree.TopComponent = new TopBrowserComponentNode(control.AssemblyTree, doc.DisplayName, new PathedObject(ci));
            List<IFreewayBrowserObject> doList = doc.BrowseableObjects();
            if (doList != null)
            {
                foreach (IFreewayBrowserObject obj in doList)
                {
                    // The factory picks the node class from the object's BrowserNodeType. Each
                    // node is attached to the top node before its own children are visited beneath
                    // it.
                    BrowserNode n = BrowserNodesFactory.Create(obj.BrowserNodeType(), control.AssemblyTree, obj.FreewayDisplayName, new PathedObject(obj));
                    control.AssemblyTree.TopComponent.AddChild(n);
                    control.BrowserEventHandler.RecursivelyVisitObjectsHierarchy(obj, n);
                }
            }
          

            // Skipped when the instance has no child definition. Otherwise its hierarchy is
            // visited directly under the top node, alongside the browseable objects.
            if (cd != null)
                control.BrowserEventHandler.RecursivelyVisitObjectsHierarchy(cd as IFreewayBrowserObject, control.AssemblyTree.TopComponent);

            // Set before Build and Show so that the top node starts expanded.
            control.AssemblyTree.TopComponent.Expanded = true;
            control.AssemblyTree.Build();
            control.AssemblyTree.Show();

            control.FavoriteFolders.TopComponent = new FolderNode(control.FavoriteFolders, Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources.IDS_FAVORITE_DISPLAY_NAME, new PathedObject(doc.Favorites));
            control.BrowserEventHandler.RecursivelyVisitObjectsHierarchy(doc.Favorites, control.FavoriteFolders.TopComponent);
            // The integrity check runs after both trees are filled and before the favorites tree
            // is built and shown.
            control.BrowserEventHandler.CheckBrowserIntegrity(doc);
            control.FavoriteFolders.Build();
            control.FavoriteFolders.Show();

            mBrowserControls.Add(control);
        }

        /// <summary>
        /// Does nothing when no control is registered for the document. Otherwise the control
        /// leaves the list first and stops listening to the keyboard. Both trees are then hidden
        /// before being torn down, and the control drops its references before it is disposed.
        /// </summary>
        private void OnDocumentClosed(FreewayDocument doc)
        {
            BrowserControl control = GetBrowserControlFor(doc);
            if (control != null)
            {
                mBrowserControls.Remove(control);
                control.BrowserControlBehavior.EndListeningToKeyboard();

                control.AssemblyTree.Hide();
                control.FavoriteFolders.Hide();
                control.AssemblyTree.TearDown();
                control.FavoriteFolders.TearDown();
                control.AssemblyTree = null;
                control.FavoriteFolders = null;

                control.BrowserEventHandler.Unadvise();
                control.BrowserEventHandler = null;

                control.Dispose();
                control = null;
            }
        }
    }

    #region Transaction objects
    /// <summary>
    /// Undoable removal of one object from a favorites folder. The constructor records the object,
    /// the folder and the object that followed it (next), so that Undo can reinsert it where it
    /// was.
    /// </summary>
    public class ScrubFromFavoritesTransaction : FreewayTransaction
    {
        IFreewayBrowserObject mObjToRemove;
        IFreewayBrowserObject mNext;
        FreewayFavorites mFolder;

        public ScrubFromFavoritesTransaction(FreewayDocument doc, IFreewayBrowserObject objToRemove, IFreewayBrowserObject next, FreewayFavorites folder)
            : base(doc, false)
        {
            mObjToRemove = objToRemove;
            mNext = next;
            mFolder = folder;
        }

        public override void Undo()
        {
            // With no following object recorded, the object is appended; otherwise it is placed
            // before next. Example: removing B from A, B, C records next = C, and Undo puts B back
            // before C.
            if (mNext == null)
                mFolder.Add(mObjToRemove);
            else
                mFolder.AddOrdered(mObjToRemove, mNext, BrowserUtil.DropPointPosition.BEFORE);
        }

        public override void Redo()
        {
            mFolder.Remove(mObjToRemove);
        }

        public override UInt32 Size
        {
            get { return 100; }
        }
    }
    #endregion
}
