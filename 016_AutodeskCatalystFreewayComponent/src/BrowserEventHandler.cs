/*
 * Keeps the browser trees of a BrowserControl, the assembly tree and the favorite folders, in step
 * with changes to the model. The constructor subscribes to application and document events and to
 * several named event sources from the event manager, and Unadvise detaches the same handlers.
 * Each model event (component instances, bodies, sketches, constraints, canvases, section planes)
 * is wrapped in a FreewayObjectEventContext and routed through the common browser-object added and
 * removed handlers. Those handlers keep only events for the control's own document and then call
 * AddNode or the removal helpers. Before a structural edit, nodes are taken off the window with
 * RecursivelyRemoveFromWindow, and afterwards Redraw refreshes both trees. Group objects such as
 * sketches, mesh bodies, constraint groups and section groups are added or removed as one node
 * depending on how many members the group holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.UI;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.PlugIns.Events;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Controls;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Model.Events;
using Autodesk.Catalyst.Components.Body.Events;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Turns application, document and model events into edits of the control's two trees. Its only
    /// state is the control it was built for.
    /// </summary>
    public class BrowserEventHandler
    {
        /// <summary>
        /// Every handler reads this control's AssemblyTree, FavoriteFolders and FreewayDocument, so
        /// all edits land in the trees of the one control passed to the constructor.
        /// </summary>
        BrowserControl mBrowserControl;

        /// <summary>
        /// Subscribes right away, so the instance receives events from construction until Unadvise
        /// is called.
        /// </summary>
        public BrowserEventHandler(BrowserControl browserControl)
        {
            mBrowserControl = browserControl;
            Advise();
        }

        /// <summary>
        /// Each event source is fetched from the event manager by its string key and cast with as.
        /// If a key returns nothing or an object of another type, the cast yields null and the
        /// following += throws NullReferenceException. Calling Advise a second time without
        /// Unadvise adds every handler again, so each event would then be handled twice.
        /// </summary>
        public void Advise()
        {
            mBrowserControl.Application.ApplicationEvents.OnEnvironmentChanged += new ApplicationEventContextHandler(AppEvents_OnEnvironmentChanged);
            // The browser-object source raises add, remove and modify events for objects shown in
            // the browser. Its three handlers are also the common path that every other model
            // handler below feeds into.
            var bpoe = mBrowserControl.Application.EventManager["Freeway-Events-BrowserObject"] as FreewayObjectEvents;
            bpoe.OnObjectRemovedEvent += new ObjectEventContextHandler(browserObjectEvents_OnBrowserObjectRemoved);
            bpoe.OnObjectAddedEvent += new ObjectEventContextHandler(browserObjectEvents_OnBrowserObjectAdded);
            bpoe.OnObjectModifiedEvent += new ObjectEventContextHandler(browserObjectEvents_OnBrowserObjectModified);

            ComponentInstanceEvents cie = mBrowserControl.Application.EventManager["Catalyst-Events-ComponentInstance"] as ComponentInstanceEvents;
            cie.OnComponentInstanceEventAdded += new ComponentInstanceEventContextHandler(componentInstanceEvents_OnComponentInstanceEventAdded);
            cie.OnComponentInstanceEventRemoved += new ComponentInstanceEventContextHandler(componentInstanceEvents_OnComponentInstanceEventRemoved);

            BodiesEvents be = mBrowserControl.Application.EventManager["Catalyst-Events-Bodies"] as BodiesEvents;
            be.OnBodyEventAdded += new BodiesEventContextHandler(bodiesEvents_OnBodyEventAdded);
            be.OnBodyEventRemoved += new BodiesEventContextHandler(bodiesEvents_OnBodyEventRemoved);

            // Sketch events add an activation handler besides add and remove. That handler changes
            // the active sketch rather than the tree.
            SketchEvents se = mBrowserControl.Application.EventManager["Freeway-Sketch-Events-Sketch"] as SketchEvents;
            se.OnSketchEventAdded += new SketchEventContextHandler(sketchEvents_OnSketchEventAdded);
            se.OnSketchEventRemoved += new SketchEventContextHandler(sketchEvents_OnSketchEventRemoved);
            se.OnSketchEventActivated += new SketchEventContextHandler(sketchEvents_OnSketchEventActivated);

            // Document events come from a dedicated property of the event manager rather than from
            // the string-keyed indexer.
            DocumentEvents docEvents = mBrowserControl.Application.EventManager.DocumentEvents;
            docEvents.OnDocumentEventFileTranslation += new DocumentTranslationContextHandler(browserDocumentEvents_OnFileTranslation);
            docEvents.OnDocumentEventActivated += new DocumentEventContextHandler(docEvents_OnDocumentEventActivated);

            AssyConstraintEvents ace = mBrowserControl.Application.EventManager["Freeway-Events-AssyConstraints"] as AssyConstraintEvents;
            ace.OnConstraintEventAdded += new AssyConstraintEventsContextHandler(assyConstraintEvents_OnAssyConstraintEventAdded);
            ace.OnConstraintEventRemoved += new AssyConstraintEventsContextHandler(assyConstraintEvents_OnAssyConstraintEventRemoved);

            ImagesEvents ie = mBrowserControl.Application.EventManager["Catalyst-Events-Images"] as ImagesEvents;
            ie.OnImageEventAdded += new ImagesEventContextHandler(imagesEvents_OnImageEventAdded);
            ie.OnImageEventRemoved += new ImagesEventContextHandler(imagesEvents_OnImageEventRemoved);

            // Section planes use the generic BaseEventContextHandler with
            // SectionPlaneEventContexts instead of a dedicated delegate type, so their handlers
            // take that context type.
            var spe = mBrowserControl.Application.EventManager["Catalyst-Events-SectionPlane"] as SectionPlaneEvents;
            spe.OnAdded += new BaseEventContextHandler<SectionPlaneEventContexts>(sectionPlaneEvents_OnAdded);
            spe.OnRemoved += new BaseEventContextHandler<SectionPlaneEventContexts>(sectionPlaneEvents_OnRemoved);
        }

        /// <summary>
        /// Mirrors Advise source by source. Removing a newly created delegate still detaches the
        /// handler, because delegate equality compares target and method. The same null-cast rule
        /// applies: a key that no longer resolves to the expected type makes the -= throw.
        /// </summary>
        public void Unadvise()
        {
            mBrowserControl.Application.ApplicationEvents.OnEnvironmentChanged -= new ApplicationEventContextHandler(AppEvents_OnEnvironmentChanged);
            var bpoe = mBrowserControl.Application.EventManager["Freeway-Events-BrowserObject"] as FreewayObjectEvents;
            bpoe.OnObjectRemovedEvent -= new ObjectEventContextHandler(browserObjectEvents_OnBrowserObjectRemoved);
            bpoe.OnObjectAddedEvent -= new ObjectEventContextHandler(browserObjectEvents_OnBrowserObjectAdded);
            bpoe.OnObjectModifiedEvent -= new ObjectEventContextHandler(browserObjectEvents_OnBrowserObjectModified);

            ComponentInstanceEvents cie = mBrowserControl.Application.EventManager["Catalyst-Events-ComponentInstance"] as ComponentInstanceEvents;
            cie.OnComponentInstanceEventAdded -= new ComponentInstanceEventContextHandler(componentInstanceEvents_OnComponentInstanceEventAdded);
            cie.OnComponentInstanceEventRemoved -= new ComponentInstanceEventContextHandler(componentInstanceEvents_OnComponentInstanceEventRemoved);

            BodiesEvents be = mBrowserControl.Application.EventManager["Catalyst-Events-Bodies"] as BodiesEvents;
            be.OnBodyEventAdded -= new BodiesEventContextHandler(bodiesEvents_OnBodyEventAdded);
            be.OnBodyEventRemoved -= new BodiesEventContextHandler(bodiesEvents_OnBodyEventRemoved);

            SketchEvents se = mBrowserControl.Application.EventManager["Freeway-Sketch-Events-Sketch"] as SketchEvents;
            se.OnSketchEventAdded -= new SketchEventContextHandler(sketchEvents_OnSketchEventAdded);
            se.OnSketchEventRemoved -= new SketchEventContextHandler(sketchEvents_OnSketchEventRemoved);
            se.OnSketchEventActivated -= new SketchEventContextHandler(sketchEvents_OnSketchEventActivated);

            DocumentEvents docEvents = mBrowserControl.Application.EventManager.DocumentEvents;
            docEvents.OnDocumentEventFileTranslation -= new DocumentTranslationContextHandler(browserDocumentEvents_OnFileTranslation);
            docEvents.OnDocumentEventActivated -= new DocumentEventContextHandler(docEvents_OnDocumentEventActivated);

            AssyConstraintEvents ace = mBrowserControl.Application.EventManager["Freeway-Events-AssyConstraints"] as AssyConstraintEvents;
            ace.OnConstraintEventAdded -= new AssyConstraintEventsContextHandler(assyConstraintEvents_OnAssyConstraintEventAdded);
            ace.OnConstraintEventRemoved -= new AssyConstraintEventsContextHandler(assyConstraintEvents_OnAssyConstraintEventRemoved);

            ImagesEvents ie = mBrowserControl.Application.EventManager["Catalyst-Events-Images"] as ImagesEvents;
            ie.OnImageEventAdded -= new ImagesEventContextHandler(imagesEvents_OnImageEventAdded);
            ie.OnImageEventRemoved -= new ImagesEventContextHandler(imagesEvents_OnImageEventRemoved);

            var spe = mBrowserControl.Application.EventManager["Catalyst-Events-SectionPlane"] as SectionPlaneEvents;
            spe.OnAdded -= new BaseEventContextHandler<SectionPlaneEventContexts>(sectionPlaneEvents_OnAdded);
            spe.OnRemoved -= new BaseEventContextHandler<SectionPlaneEventContexts>(sectionPlaneEvents_OnRemoved);
        }

        /// <summary>
        /// Returns true only when the control has a document and the event's document is that same
        /// instance. A null argument therefore never matches, so events for other open documents,
        /// or events whose document is not a FreewayDocument, are ignored.
        /// </summary>
        private bool MyDoc(FreewayDocument thisDoc)
        {
            if (mBrowserControl.FreewayDocument != null && mBrowserControl.FreewayDocument == thisDoc)
                return true;
            return false;
        }

        #region Browser events
        /// <summary>
        /// Entry point for every addition. The model handlers below wrap their objects in a
        /// FreewayObjectEventContext and call this method. Objects that are not
        /// IFreewayBrowserObject are dropped. The sender can be null or any object; AddNode only
        /// tests whether it is a favorites folder.
        /// </summary>
        void browserObjectEvents_OnBrowserObjectAdded(FreewayObjectEventContext context)
        {
            var doc = context.Document as FreewayDocument;
            if (!MyDoc(doc))
                return;
            IFreewayBrowserObject addedObj = context.Object as IFreewayBrowserObject;
            if (addedObj == null)
                return;

            IFreewayBrowserObject sender = context.Sender as IFreewayBrowserObject;

            AddNode(addedObj, sender);
        }

        /// <summary>
        /// A favorites sender removes just the matching child under that folder. Any other sender,
        /// including a null one, removes every node of the object from the assembly tree. Feature
        /// objects are then also scrubbed from favorites.
        /// </summary>
        void browserObjectEvents_OnBrowserObjectRemoved(FreewayObjectEventContext context)
        {
            var doc = context.Document as FreewayDocument;
            if (!MyDoc(doc))
                return;
            IFreewayBrowserObject removedObj = context.Object as IFreewayBrowserObject;
            if (removedObj == null)
                return;

            IFreewayBrowserObject sender = context.Sender as IFreewayBrowserObject;

            if (sender is FreewayFavorites)
            {
                RemoveNodeFromFavorites(removedObj, sender);
            }
            else
            {
                RemoveDeleteObjectFromAssyTree(removedObj);
            }

            // Feature removals also clear the object out of favorites with undo transactions
            // unless the removal came from favorites itself, the browser manager's
            // DoNotRemoveFromFavorites flag is set, or the control's document is closing. In those
            // cases no ScrubFromFavoritesTransaction is built.
            if (removedObj is IFreewayFeatureObject && 
                !(sender is FreewayFavorites) &&
                !Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.DoNotRemoveFromFavorites &&
                !mBrowserControl.FreewayDocument.IsClosing)
            {
                RemoveDeletedObjectFromFavoritesAndCreateTransaction(removedObj);
            }

            // The document drawn is the one from the event, which MyDoc has already matched to
            // this control's document.
            doc.DrawLater();
        }

        /// <summary>
        /// Info panes in both trees are invalidated before the document check, so they refresh even
        /// when the modified object belongs to another document. The tree edits after the check run
        /// only for this control's document.
        /// </summary>
        void browserObjectEvents_OnBrowserObjectModified(FreewayObjectEventContext context)
        {
            IFreewayBrowserObject modifiedObj = context.Object as IFreewayBrowserObject;
            if (modifiedObj == null)
                return;

            if (mBrowserControl.AssemblyTree.BrowserInfoPaneList.Count > 0)
            {
                foreach (BrowserInfoPane ip in mBrowserControl.AssemblyTree.BrowserInfoPaneList)
                {
                    ip.InvalidateInfo();
                }
            }
            if (mBrowserControl.FavoriteFolders.BrowserInfoPaneList.Count > 0)
            {
                foreach (BrowserInfoPane ip in mBrowserControl.FavoriteFolders.BrowserInfoPaneList)
                {
                    ip.InvalidateInfo();
                }
            }
            var doc = context.Document as FreewayDocument;
            if (!MyDoc(doc))
                return;

            // This is the same object as modifiedObj, passed untyped because
            // UpdateBrowserFeatureNodeData branches on concrete model types.
            object modifiedObj2 = context.Object;

            // inFront is passed by ref and is set back to false before each
            // RecursivelyRemoveFromWindow call, so every pass starts from the same state.
            bool inFront = false;
            mBrowserControl.AssemblyTree.TopComponent.RecursivelyRemoveFromWindow(
                mBrowserControl.AssemblyTree.TopComponent, ref inFront);   // remove all to prevent ghosting

            UpdateBrowserFeatureNodeData(modifiedObj2);

            inFront = false;
            mBrowserControl.FavoriteFolders.TopComponent.RecursivelyRemoveFromWindow(
                mBrowserControl.AssemblyTree.TopComponent, ref inFront);

            // The refresh happens after the node data changed so the new names and images show.
            // CheckBrowserIntegrity is called after every structural change in this class.
            Redraw();
            CheckBrowserIntegrity();
        }

        void browserEvents_OnToggleBrowserVisibilityEvent(FreewayObjectEventContext context)
        {
            FreewayDocument doc = context.Object as FreewayDocument;
            if (doc == null)
                return;

            ToggleBrowserVisibility();
        }

        void browserEvents_OnBrowserHideEvent(FreewayObjectEventContext context)
        {
            FreewayDocument doc = context.Object as FreewayDocument;
            if (doc == null)
                return;

            if (mBrowserControl.AssemblyTree.IsShowing())
            {
                mBrowserControl.AssemblyTree.Show();
            }
        }

        #endregion

        #region model events ----------
        /// <summary>
        /// A component instance addition is sent on as a generic browser-object event with the
        /// instance as its object. It therefore gets the same document filter and AddNode placement
        /// as any other object.
        /// </summary>
        void componentInstanceEvents_OnComponentInstanceEventAdded(ComponentInstanceEventContext context)
        {
            FreewayObjectEventContext foec = new FreewayObjectEventContext(mBrowserControl.Application, context.Sender, context.Document, context.Instance);
            browserObjectEvents_OnBrowserObjectAdded(foec);
        }

        /// <summary>
        /// The same translation for removals: the instance becomes the removed object and goes
        /// through the favorites-or-assembly-tree choice and the feature scrub.
        /// </summary>
        void componentInstanceEvents_OnComponentInstanceEventRemoved(ComponentInstanceEventContext context)
        {
            FreewayObjectEventContext foec = new FreewayObjectEventContext(mBrowserControl.Application, context.Sender, context.Document, context.Instance);
            browserObjectEvents_OnBrowserObjectRemoved(foec);
        }

        /// <summary>
        /// Only two body kinds reach the tree: a FreewayBody that has an ASM body, and a
        /// FreewayMeshBody. Every other body type returns at the first check.
        /// </summary>
        void bodiesEvents_OnBodyEventAdded(BodiesEventContext context)
        {
            FreewayBody fb = context.Body as FreewayBody;
            FreewayMeshBody meshb = context.Body as FreewayMeshBody;
            if (meshb == null && fb == null)  // check for other types
                return; // failed, do not add to tree

            // A FreewayBody without an ASM body gets no node at all. Its removal event later still
            // goes through the removal path.
            if (fb != null && !fb.HasASMBody())
                return;

            // The mesh body's browser parent must be a FreewayMeshBodies, otherwise the cast
            // yields null and Count throws. With a count of 1, the first mesh body of a component,
            // the whole group is added and its subtree is built from its browseable objects. For
            // example, a count of 3 adds only the new body under the group that already exists.
            if (meshb != null && (meshb.BrowserParent() as FreewayMeshBodies).Count == 1)
            {
                // this fake MeshBodies object will be compared with the previous MeshBodies
                FreewayComponent comp = (meshb.BrowserParent() as FreewayMeshBodies).Owner as FreewayComponent;
                // The group comp.MeshBodies becomes the added object. AddNode places it under the
                // nodes of the group's own browser parent; the component as sender only matters
                // for the favorites test.
                FreewayObjectEventContext foec2 = new FreewayObjectEventContext(mBrowserControl.Application, comp, context.Document, comp.MeshBodies);
                browserObjectEvents_OnBrowserObjectAdded(foec2);
                return;
            }
            // The object that was added/removed from the browser tree
            FreewayObjectEventContext foec = new FreewayObjectEventContext(mBrowserControl.Application, context.Sender, context.Document, context.Body);
            browserObjectEvents_OnBrowserObjectAdded(foec);
        }

        /// <summary>
        /// Removes the body's node first. Then, for a mesh body whose group's Count reads 0 at that
        /// point, it removes the group node as well, so a component with no mesh bodies left shows
        /// no empty group.
        /// </summary>
        void bodiesEvents_OnBodyEventRemoved(BodiesEventContext context)
        {
            // The object that was added/removed from the browser tree
            FreewayObjectEventContext foec = new FreewayObjectEventContext(mBrowserControl.Application, context.Sender, context.Document, context.Body);
            browserObjectEvents_OnBrowserObjectRemoved(foec);
            FreewayMeshBody meshb = context.Body as FreewayMeshBody;
            if (meshb != null && (meshb.BrowserParent() as FreewayMeshBodies).Count == 0)
            {
                // this fake MeshBodies object will be compared with the previous MeshBodies
                FreewayComponent comp = (meshb.BrowserParent() as FreewayMeshBodies).Owner as FreewayComponent;
                FreewayObjectEventContext foec2 = new FreewayObjectEventContext(mBrowserControl.Application, comp, context.Document, comp.MeshBodies);
                browserObjectEvents_OnBrowserObjectRemoved(foec2);
            }
        }

        /// <summary>
        /// The sketch's browser parent must be a Sketches. With Count 1, for example the first
        /// sketch of a component, the whole Sketches group is added under the component's nodes and
        /// the sketch comes in through the group's browseable objects. With a larger count, only
        /// the new sketch node joins the group that already exists.
        /// </summary>
        void sketchEvents_OnSketchEventAdded(SketchEventContext context)
        {
            Sketch sketch = context.Sketch;
            Sketches sketches = sketch.BrowserParent() as Sketches;
            if (sketches.Count == 1)
            {
                var comp = sketches.Owner as FreewayComponent;
                FreewayObjectEventContext foec2 = new FreewayObjectEventContext(mBrowserControl.Application, comp, context.Document, sketches);
                browserObjectEvents_OnBrowserObjectAdded(foec2);
            }
            else
            {
                FreewayObjectEventContext foec = new FreewayObjectEventContext(mBrowserControl.Application, context.Sender, context.Document, context.Sketch);
                browserObjectEvents_OnBrowserObjectAdded(foec);
            }
        }

        /// <summary>
        /// Removes the sketch's node, then also removes the Sketches group node when the group's
        /// Count is 1 at this point.
        /// </summary>
        void sketchEvents_OnSketchEventRemoved(SketchEventContext context)
        {
            FreewayObjectEventContext foec = new FreewayObjectEventContext(mBrowserControl.Application, context.Sender, context.Document, context.Sketch);
            browserObjectEvents_OnBrowserObjectRemoved(foec);
            Sketch sketch = context.Sketch;
            Sketches sketches = sketch.BrowserParent() as Sketches;
            if (sketches.Count == 1)
            {
                var comp = sketches.Owner as FreewayComponent;
                FreewayObjectEventContext foec2 = new FreewayObjectEventContext(mBrowserControl.Application, comp, context.Document, sketches);
                browserObjectEvents_OnBrowserObjectRemoved(foec2);
            }
        }

        /// <summary>
        /// Makes the activated sketch the active sketch of the document's 3D creation context. The
        /// comparison skips the assignment when that sketch is already active. The context's
        /// document must be a FreewayDocument with a Sheet3D.
        /// </summary>
        void sketchEvents_OnSketchEventActivated(SketchEventContext context)
        {
            FreewayDocument doc = context.Document as FreewayDocument;
            if (doc.Sheet3D.Freeway3DCreationContext.ActiveSketch != context.Sketch)
            {
                doc.Sheet3D.Freeway3DCreationContext.ActiveSketch = context.Sketch;
            }
        }

        #endregion model events ----------

        #region document and application events ------------

        /// <summary>
        /// Acts only on Post timing. After a translation, both trees clear their display lists and
        /// rebuild their bounding boxes from 0 before anything is drawn.
        /// </summary>
        void browserDocumentEvents_OnFileTranslation(DocumentTranslationContext ctx)
        {
            if (ctx.Timing == EventContextTiming.Post)
            {
                mBrowserControl.AssemblyTree.ResetBrowserDisplayList();
                mBrowserControl.AssemblyTree.UpdateTreeBoundingBox(0);
                mBrowserControl.FavoriteFolders.ResetBrowserDisplayList();
                mBrowserControl.FavoriteFolders.UpdateTreeBoundingBox(0);

                // Only the first entry of ctx.Documents is drawn, and only if it is a Document. A
                // null or empty list skips the draw, but the tree resets above have already
                // happened.
                if (ctx.Documents != null && ctx.Documents.Count > 0)
                {
                    Document doc = ctx.Documents[0] as Document;
                    if (doc != null)  // exclude IPT and IAM to prevent freezing on open
                    {
                        doc.Draw(); 
                    }
                }
            }
        }
   
        /// <summary>
        /// With no active document, nothing is shown or hidden. On Post timing, each tree is shown
        /// or hidden according to its IsUserVisible preference. A null context or any other timing
        /// leaves both trees as they are.
        /// </summary>
        void docEvents_OnDocumentEventActivated(DocumentEventContext context)
        {
            if (mBrowserControl.Application.ActiveDocument == null)
                return;

            // wasToggled records that the assembly tree was shown, and isFavVisible does the same
            // for favorites. OnResize runs only if at least one of them was shown, so hiding both
            // triggers no resize.
            bool wasToggled = false;
            bool isFavVisible = false;
            if (context != null && context.Timing == EventContextTiming.Post)
            {
                if (mBrowserControl.AssemblyTree != null)
                {
                    if (mBrowserControl.AssemblyTree.IsUserVisible())
                    {
                        mBrowserControl.AssemblyTree.Show();
                        wasToggled = true;
                    }
                    else
                        mBrowserControl.AssemblyTree.Hide();
                }
                if (mBrowserControl.FavoriteFolders != null)
                {
                    if (mBrowserControl.FavoriteFolders.IsUserVisible())
                    {
                        mBrowserControl.FavoriteFolders.Show();
                        isFavVisible = true;
                    }
                    else
                        mBrowserControl.FavoriteFolders.Hide();
                }
            }
            if (wasToggled || isFavVisible)
            {
                mBrowserControl.OnResize();
            }
        }

        #endregion document and application events  -----------

        #region new events -----------
        /// <summary>
        /// The constraint's browser parent must be a FreewayAssyConstraints. When
        /// ConstraintsAddedToBrowser holds exactly one entry, the whole constraints group is added
        /// with the constraint's parent component as sender. Otherwise only the constraint node
        /// joins the group that already exists.
        /// </summary>
        void assyConstraintEvents_OnAssyConstraintEventAdded(AssyConstraintEventsContext context)
        {

            FreewayAssyConstraint freewayAssyConstraint = context.AssyConstraint;
            FreewayAssyConstraints freewayAssyConstraints = freewayAssyConstraint.BrowserParent() as FreewayAssyConstraints;
            if (freewayAssyConstraints.ConstraintsAddedToBrowser.Count == 1)
            {
                FreewayComponent comp = freewayAssyConstraint.ParentComponent;
                FreewayObjectEventContext foec2 = new FreewayObjectEventContext(mBrowserControl.Application, comp, context.Document, freewayAssyConstraints);
                browserObjectEvents_OnBrowserObjectAdded(foec2);
            }
            else
            {
                FreewayObjectEventContext foec = new FreewayObjectEventContext(mBrowserControl.Application, context.Sender, context.Document, context.AssyConstraint);
                browserObjectEvents_OnBrowserObjectAdded(foec);
            }
        }

        /// <summary>
        /// Removes the constraint's node, then removes the group node too once
        /// ConstraintsAddedToBrowser is empty. This keeps the group present only while at least one
        /// constraint is listed.
        /// </summary>
        void assyConstraintEvents_OnAssyConstraintEventRemoved(AssyConstraintEventsContext context)
        {
            FreewayObjectEventContext foec = new FreewayObjectEventContext(mBrowserControl.Application, context.Sender, context.Document, context.AssyConstraint);
            browserObjectEvents_OnBrowserObjectRemoved(foec);
            FreewayAssyConstraint freewayAssyConstraint = context.AssyConstraint;
            FreewayAssyConstraints freewayAssyConstraints = freewayAssyConstraint.BrowserParent() as FreewayAssyConstraints;
            if (freewayAssyConstraints.ConstraintsAddedToBrowser.Count == 0)
            {
                FreewayComponent comp = freewayAssyConstraint.ParentComponent;
                FreewayObjectEventContext foec2 = new FreewayObjectEventContext(mBrowserControl.Application, comp, context.Document, freewayAssyConstraints);
                browserObjectEvents_OnBrowserObjectRemoved(foec2);
            }
        }

        /// <summary>
        /// Canvases take a different route from the other handlers: instead of calling AddNode
        /// directly, they raise object-add events through ObjectEvents. Images that are not
        /// FreewayCanvas are ignored.
        /// </summary>
        void imagesEvents_OnImageEventAdded(ImagesEventContext context)
        {
            FreewayCanvas canvas = context.Image as FreewayCanvas;
            if (canvas == null)
                return;
            if (mBrowserControl.AssemblyTree == null)   // context.Document is a new document
                return;
            // The canvas's own document is checked, not context.Document, so canvases of other
            // open documents are skipped.
            if (!MyDoc(canvas.Document as FreewayDocument))
                return;
            // Searches only the direct children of the top node for a BrowserCanvasesNode, and
            // stops at the first one found.
            TopBrowserComponentNode topComponentNode = mBrowserControl.AssemblyTree.TopComponent as TopBrowserComponentNode;
            BrowserCanvasesNode canvasesNode = null;
            if (topComponentNode.HasChildren())   // a new document's top node has none yet
            foreach (var child in topComponentNode.Children)
            {
                if (child is BrowserCanvasesNode)
                {
                    canvasesNode = child as BrowserCanvasesNode;
                    break;
                }
            }
            // No canvases group exists yet, so an add is raised for the definition's whole Images
            // collection and the FreewayCanvases parent, when it is one, is made visible.
            if (canvasesNode == null)
            {
                ObjectEvents.FireObjectAddEvent(canvas.ComponentDefinition.Document, canvas.ComponentDefinition.Images, canvas.ComponentDefinition);
                var canvases = canvas.BrowserParent() as FreewayCanvases;
                if (canvases != null)
                    canvases.Visible = true;
            }
            else
            {
                // A canvases group exists, so the canvas is added only when none of the group's
                // children already refers to this same canvas instance. A repeated add event
                // therefore creates no second node.
                FreewayCanvas fw;
                bool foundThisCanvas = false;
                foreach (var child in canvasesNode.Children)
                {
                    fw = child.ModelObject.Object as FreewayCanvas;
                    if (fw == canvas)
                    {
                        foundThisCanvas = true;
                        break;
                    }
                }
                if (!foundThisCanvas)
                    ObjectEvents.FireObjectAddEvent(canvas.ComponentDefinition.Document, canvas, canvas.ComponentDefinition);
            }
        }

        /// <summary>
        /// Raises a remove for the canvas. When the component definition's ImageList is empty, it
        /// also raises one for the canvas's browser parent so the group node goes away.
        /// </summary>
        void imagesEvents_OnImageEventRemoved(ImagesEventContext context)
        {
            FreewayCanvas canvas = context.Image as FreewayCanvas;
            if (canvas == null)
                return;

            ObjectEvents.FireObjectRemoveEvent(canvas.ComponentDefinition.Document, canvas, canvas.ComponentDefinition);
            if (canvas.ComponentDefinition.Images.ImageList.Count == 0)
            {
                ObjectEvents.FireObjectRemoveEvent(canvas.ComponentDefinition.Document, canvas.BrowserParent(), canvas.ComponentDefinition);
            }
        }

        /// <summary>
        /// Only senders that are FreewaySectionGroup are handled. A group with Count 1 is added as
        /// a whole under its owning component, with the plane inside it. With more planes, only the
        /// new plane is added beside the others.
        /// </summary>
        void sectionPlaneEvents_OnAdded(SectionPlaneEventContexts context)
        {
            FreewaySectionGroup fsg = context.Sender as FreewaySectionGroup;
            if (fsg != null)
            {
                if (fsg.Count == 1)
                {
                    var comp = fsg.Owner as FreewayComponent;
                    FreewayObjectEventContext foec2 = new FreewayObjectEventContext(mBrowserControl.Application, comp, context.Document, fsg);
                    browserObjectEvents_OnBrowserObjectAdded(foec2);
                }
                else
                {
                    FreewayObjectEventContext foec = new FreewayObjectEventContext(mBrowserControl.Application, context.Sender, context.Document, context.SectionPlane);
                    browserObjectEvents_OnBrowserObjectAdded(foec);
                }
            }
        }

        /// <summary>
        /// The plane must be a FreewaySectionPlane whose browser parent is a FreewaySectionGroup.
        /// After the plane's node is removed, the group node is removed too when the group's Count
        /// is 1 at this point.
        /// </summary>
        void sectionPlaneEvents_OnRemoved(SectionPlaneEventContexts context)
        {
            FreewayObjectEventContext foec = new FreewayObjectEventContext(mBrowserControl.Application, context.Sender, context.Document, context.SectionPlane);
            browserObjectEvents_OnBrowserObjectRemoved(foec);
            FreewaySectionPlane fsp = context.SectionPlane as FreewaySectionPlane;
            FreewaySectionGroup fsg = fsp.BrowserParent() as FreewaySectionGroup;
            if (fsg.Count == 1)
            {
                var comp = fsg.Owner as FreewayComponent;
                FreewayObjectEventContext foec2 = new FreewayObjectEventContext(mBrowserControl.Application, comp, context.Document, fsg);
                browserObjectEvents_OnBrowserObjectRemoved(foec2);
            }
        }
        #endregion new events -----------

        #region Application Events ---------
        /// <summary>
        /// Acts only when this control's document is the active one. On a 2D sheet both trees are
        /// hidden whatever the user prefers. On a 3D sheet each tree follows its own IsUserVisible.
        /// A sheet of any other type leaves the trees unchanged.
        /// </summary>
        void AppEvents_OnEnvironmentChanged(ApplicationEventContext context)
        {
            if (mBrowserControl.FreewayDocument == context.Application.ActiveDocument)
            {
                if (mBrowserControl.AssemblyTree != null)
                {
                    if (mBrowserControl.FreewayDocument.ActiveModelSheet is FreewaySheet2D)
                        mBrowserControl.AssemblyTree.Hide();
                    else if (mBrowserControl.FreewayDocument.ActiveModelSheet is FreewaySheet3D)
                    {
                        if (mBrowserControl.AssemblyTree.IsUserVisible())
                            mBrowserControl.AssemblyTree.Show();
                        else
                            mBrowserControl.AssemblyTree.Hide();
                    }
                }
                if (mBrowserControl.FavoriteFolders != null)
                {
                    if (mBrowserControl.FreewayDocument.ActiveModelSheet is FreewaySheet2D)
                        mBrowserControl.FavoriteFolders.Hide();
                    else if (mBrowserControl.FreewayDocument.ActiveModelSheet is FreewaySheet3D)
                    {
                        if (mBrowserControl.FavoriteFolders.IsUserVisible())
                            mBrowserControl.FavoriteFolders.Show();
                        else
                            mBrowserControl.FavoriteFolders.Hide();
                    }
                }
            }
        }
        #endregion Application Events ---------

        #region Commands ------------
        /// <summary>
        /// Switches both trees together, based only on the assembly tree: if it is hidden, both are
        /// shown and the control is resized; otherwise both are hidden. Favorites that were out of
        /// step with the assembly tree are brought into line.
        /// </summary>
        public void ToggleBrowserVisibility()
        {
            if (!mBrowserControl.AssemblyTree.IsShowing())      // if hidden
            {
                mBrowserControl.AssemblyTree.Show();
                mBrowserControl.FavoriteFolders.Show();
                mBrowserControl.OnResize();
            }
            else
            {
                mBrowserControl.AssemblyTree.Hide();
                mBrowserControl.FavoriteFolders.Hide();
            }
        }  // ToggleBrowserVisibility()

        /// <summary>
        /// Reports the assembly tree's state only; the favorites tree is not consulted.
        /// </summary>
        public bool IsVisible()
        {
            return mBrowserControl.AssemblyTree.IsShowing();
        }  // IsVisible()
        #endregion Commands ------------

        #region Internal Functions -----------
        //  this sub is for the Extrude Pattern Feature
        private void UpdateBrowserFeatureNodeData(object freewayObject)
        {
            // Branches on the modified object's type. A feature refreshes its nodes, and a pattern
            // feature rebuilds its occurrence children. Constraints and component instances only
            // refresh gadget images in both trees. Any other type changes nothing.
            if (freewayObject is FreewayFeature)
            {
                // Collects every assembly-tree node that shows this feature before deciding per
                // node what to do.
                Set<BrowserNode> foundNodes = new Set<BrowserNode>();
                mBrowserControl.AssemblyTree.TopComponent.FindAllTheObjectOccurrences(freewayObject, foundNodes);
                // remove all the pattern occurrences from assy tree
                Set<FreewayPatternOccurrence> foundOcc = new Set<FreewayPatternOccurrence>();  // fake occurrence to find pat occ node in FAV
                foreach (BrowserNode foundNode in foundNodes)
                {
                    BrowserFeatureNode currentNode = foundNode as BrowserFeatureNode;
                    if (currentNode != null)
                    {
                        // For a pattern feature, the occurrence objects under each found node are
                        // gathered into a set, so each old occurrence is removed once even if
                        // several nodes list it. Every child is cast to
                        // BrowserPatternOccurrenceNode by the foreach, so a child of another type
                        // throws InvalidCastException.
                        if( freewayObject is FreewayPatternFeature)
                        {
                            if (currentNode.Children != null)
                            {
                                foreach (BrowserPatternOccurrenceNode fwBrowserItem in currentNode.Children)
                                {
                                    foundOcc.Add(fwBrowserItem.ModelObject.Object as FreewayPatternOccurrence);
                                }
                            }
                        }
                        else
                            currentNode.UpdateFeatureNode(); // rename dynamic displayname features (e.g fillet, chamfer)
                    }
                }
                // Old occurrence nodes are removed before the current pat.Occurrences are added. A
                // pattern edited from 4 to 6 occurrences therefore does not keep the 4 stale nodes
                // next to the 6 new ones.
                if (freewayObject is FreewayPatternFeature)
                {
                    // remove all the pattern occurrences from assy tree
                    foreach (var occ in foundOcc)
                    {
                        RemoveDeleteObjectFromAssyTree(occ);
                    }
                    var pat = freewayObject as FreewayPatternFeature;
                    // The pattern is passed as sender. It is not a favorites folder, so each
                    // occurrence is placed under the nodes of its browser parent in both trees.
                    foreach (var occ in pat.Occurrences)
                    {
                        AddNode(occ, pat);
                    }
                }
            }
            else if (freewayObject is FreewayAssyConstraint)
            {
                // The same foundNodes set is used for both trees without being cleared, so the
                // second loop visits the assembly-tree nodes again as well as the favorites nodes,
                // calling SetImages on them once more.
                Set<BrowserNode> foundNodes = new Set<BrowserNode>();
                mBrowserControl.AssemblyTree.TopComponent.FindAllTheObjectOccurrences(freewayObject, foundNodes);
                foreach (BrowserNode node in foundNodes)
                {
                    BrowserAssyConstraintNode constraintNode = node as BrowserAssyConstraintNode;
                    constraintNode.AssyConstraintGadget.SetImages();
                }
                mBrowserControl.FavoriteFolders.TopComponent.FindAllTheObjectOccurrences(freewayObject, foundNodes);
                foreach (BrowserNode node in foundNodes)
                {
                    BrowserAssyConstraintNode constraintNode = node as BrowserAssyConstraintNode;
                    constraintNode.AssyConstraintGadget.SetImages();
                }
            }
            else if (freewayObject is FreewayComponentInstance)
            {
                // Refreshes the component gadget images wherever the instance appears. Nodes that
                // are not BrowserComponentNode, or that have no gadget, are skipped.
                Set<BrowserNode> foundNodes = new Set<BrowserNode>();
                mBrowserControl.AssemblyTree.TopComponent.FindAllTheObjectOccurrences(freewayObject, foundNodes);
                foreach (BrowserNode node in foundNodes)
                {
                    BrowserComponentNode componentNode = node as BrowserComponentNode;
                    if (componentNode != null)
                    {
                        if (componentNode.ComponentGadget != null)
                            componentNode.ComponentGadget.SetImages();
                    }
                }
                mBrowserControl.FavoriteFolders.TopComponent.FindAllTheObjectOccurrences(freewayObject, foundNodes);
                foreach (BrowserNode node in foundNodes)
                {
                    BrowserComponentNode componentNode = node as BrowserComponentNode;
                    if (componentNode != null)
                    {
                        if (componentNode.ComponentGadget != null)
                            componentNode.ComponentGadget.SetImages();
                    }
                }
            }
        }
        /// <summary>
        /// if fwAddedObj is a Favorite, then sender should also be a Favorite.  It means it is a new Favorite in a different document
        /// </summary>
        /// <param name="fwAddedObj"></param>
        /// <param name="sender"></param>
        private void AddNode(IFreewayBrowserObject fwAddedObj, IFreewayBrowserObject sender)
        {
            // There are three cases. A favorites sender adds the object under every node of that
            // folder. An added Favorites folder is added under its browser parent's nodes in the
            // favorites tree. Anything else is inserted in both trees under each node of its
            // browser parent.
            if (sender is FreewayFavorites)
            {
                bool inFront = false;
                mBrowserControl.FavoriteFolders.TopComponent.RecursivelyRemoveFromWindow(
                    mBrowserControl.FavoriteFolders.TopComponent, ref inFront);   // remove all to prevent ghosting

                // A new Favorite folder has to be added to each document
                Set<BrowserNode> foundNodes = new Set<BrowserNode>();
                // The sender folder can have several nodes in the favorites tree; one new node is
                // built for each of them.
                mBrowserControl.FavoriteFolders.TopComponent.FindAllTheObjectOccurrences(sender, foundNodes); // find this document's FavoriteFolders

                AddNewNodeToSetOfOccurences(fwAddedObj, mBrowserControl.FavoriteFolders, foundNodes);
            }
            else if (fwAddedObj is FreewayFavorites)
            {
                bool inFront = false;
                mBrowserControl.FavoriteFolders.TopComponent.RecursivelyRemoveFromWindow(
                    mBrowserControl.FavoriteFolders.TopComponent, ref inFront);   // remove all to prevent ghosting

                // A new Favorite folder has to be added to each document
                Set<BrowserNode> foundNodes = new Set<BrowserNode>();
                // The new folder has no node yet, so its browser parent's nodes serve as anchors.
                mBrowserControl.FavoriteFolders.TopComponent.FindAllTheObjectOccurrences(fwAddedObj.BrowserParent(), foundNodes); // find this document's FavoriteFolders

                AddNewNodeToSetOfOccurences(fwAddedObj, mBrowserControl.FavoriteFolders, foundNodes);
            }
            else 
            {
                bool inFront = false;
                mBrowserControl.AssemblyTree.TopComponent.RecursivelyRemoveFromWindow(
                    mBrowserControl.AssemblyTree.TopComponent, ref inFront);   // remove all to prevent ghosting
                inFront = false;
                mBrowserControl.FavoriteFolders.TopComponent.RecursivelyRemoveFromWindow(
                    mBrowserControl.AssemblyTree.TopComponent, ref inFront);


                // Find nodes of the parent
                Set<BrowserNode> foundNodes = new Set<BrowserNode>();
                // Looks for a node of the added object that already exists. If one is found, the
                // first such node's branch is cloned for each anchor, keeping any children it has,
                // instead of being rebuilt from the model.
                mBrowserControl.AssemblyTree.TopComponent.FindAllTheObjectOccurrences(fwAddedObj, foundNodes);
                BrowserNode originalNode = null;
                if (foundNodes.Count > 0)
                    originalNode = foundNodes.GetAt(0);
                Set<BrowserNode> focusOnNodes = null;
                // When the parent is a component definition, the node has to appear under every
                // instance of that definition and under each favorites node of those instances.
                // For example, a definition used by 3 instances, one of them favorited once, gives
                // 4 anchor nodes.
                if (fwAddedObj.BrowserParent() is ComponentDefinition)
                {
                    ComponentDefinition componentDef = fwAddedObj.BrowserParent() as ComponentDefinition;
                    BrowserComponentNode browserComponentNode = mBrowserControl.AssemblyTree.TopComponent as BrowserComponentNode;
                    Set<BrowserNode> instanceFoundNodes = new Set<BrowserNode>();
                    // find  component's new component instance
                    browserComponentNode.FindAllTheInstancesOfCompDefinition(componentDef, instanceFoundNodes);
                    Set<BrowserNode> favoriteFoundNodes = new Set<BrowserNode>();
                    foreach (BrowserNode instanceNode in instanceFoundNodes)
                    {
                        // find instance's new occurrence
                        mBrowserControl.FavoriteFolders.TopComponent.FindAllTheObjectOccurrences(
                            instanceNode.ModelObject.Object, favoriteFoundNodes);
                    }
                    // one list focusOnNodes
                    focusOnNodes = instanceFoundNodes.union(favoriteFoundNodes);
                }
                else
                {
                    // Otherwise the anchors are all nodes of the browser parent in both trees,
                    // gathered into one set.
                    focusOnNodes = new Set<BrowserNode>();
                    mBrowserControl.AssemblyTree.TopComponent.FindAllTheObjectOccurrences(fwAddedObj.BrowserParent(), focusOnNodes);
                    mBrowserControl.FavoriteFolders.TopComponent.FindAllTheObjectOccurrences(fwAddedObj.BrowserParent(), focusOnNodes);
                }
                BrowserNode addedNode;
                foreach (BrowserNode foundNode in focusOnNodes)
                {
                    addedNode = null;
                    // Because && binds tighter than ||, this reads as originalNode == null ||
                    // (Parent non-null and a BrowserAssyConstraintNode). With no node yet, or an
                    // existing node under a constraint node, a fresh node is built from the
                    // object's hierarchy; otherwise the original branch is cloned.
                    if (originalNode == null || originalNode.Parent != null && originalNode.Parent is BrowserAssyConstraintNode)
                    {
                        // the first new child will be the original but with no children
                        addedNode = BrowserNodesFactory.Create(fwAddedObj.BrowserNodeType(), foundNode.Browser, fwAddedObj.FreewayDisplayName, new PathedObject(fwAddedObj));
                        RecursivelyVisitObjectsHierarchy(fwAddedObj, addedNode);
                    }
                    else
                        addedNode = CloneBrowserBranch(originalNode);

                    // Each anchor gets its own node, built or cloned inside the loop. A null
                    // result from the factory adds nothing to that anchor.
                    if (addedNode != null)
                        foundNode.AddChild(addedNode);
                }
            }
            // Adding a component instance while the assembly tree is hidden sets ShowBrowser in
            // the view settings, when they are ViewSettings, and then toggles the browser through
            // the control.
            if (fwAddedObj is ComponentInstance && !mBrowserControl.AssemblyTree.IsShowing())
            {
                // This is a direct cast, so the application has to implement IFreewayApplication
                // or the cast throws.
                IFreewayApplication app = (IFreewayApplication)mBrowserControl.Application;
                var viewSettings = app.FreewayViewSettings as ViewSettings;

                if (viewSettings != null)
                    viewSettings.ShowBrowser = true;
                mBrowserControl.ToggleBrowserVisibility();
            }
            // Both trees are redrawn in every branch, including the two favorites-only cases.
            Redraw();
            CheckBrowserIntegrity();
        }  // AddNode()

        /// <summary>
        /// Builds a separate new node with its full sub-hierarchy for each anchor node. An empty
        /// set adds nothing.
        /// </summary>
        private void AddNewNodeToSetOfOccurences(IFreewayBrowserObject fwAddedObj, BrowserTree browser, Set<BrowserNode> setOfOccurrences)
        {
            foreach (BrowserNode foundNode in setOfOccurrences)
            {
                // Create the proper derived BrowserNode
                BrowserNode newNode = null;
                newNode = BrowserNodesFactory.Create(fwAddedObj.BrowserNodeType(), browser, fwAddedObj.FreewayDisplayName, new PathedObject(fwAddedObj));
                RecursivelyVisitObjectsHierarchy(fwAddedObj, newNode);

                // Add the BrowserNode to the parent node
                if (newNode != null)
                    foundNode.AddChild(newNode);
            }
        }

        /// <summary>
        /// Edits only when the sender is a favorites folder, but it redraws in every case. Under
        /// each node of that folder, the first child whose object is the removed one is removed.
        /// The loop then breaks, which also avoids changing Children while it is being enumerated.
        /// </summary>
        private void RemoveNodeFromFavorites(IFreewayBrowserObject fwRemovedObj, IFreewayBrowserObject sender)
        {
            bool inFront = false;
            if (sender is FreewayFavorites)
            {
                mBrowserControl.FavoriteFolders.TopComponent.RecursivelyRemoveFromWindow(
                    mBrowserControl.FavoriteFolders.TopComponent, ref inFront);   // remove all to prevent ghosting

                Set<BrowserNode> foundNodes = new Set<BrowserNode>();
                mBrowserControl.FavoriteFolders.TopComponent.FindAllTheObjectOccurrences(sender, foundNodes);

                foreach (BrowserNode foundNode in foundNodes)
                {
                    if (foundNode.HasChildren())
                    {
                        foreach (BrowserNode child in foundNode.Children)
                        {
                            if ((child.ModelObject.Object as IFreewayBrowserObject) == fwRemovedObj)
                            {
                                foundNode.RemoveChild(child);
                                break;
                            }
                        }
                    }
                }
            }
            Redraw();
            CheckBrowserIntegrity();
        }  // RemoveNodeFromFavorites()

        /// <summary>
        /// Takes the whole assembly tree off the window, drops the nodes bound to the object
        /// through RemoveBrowserNodesOf, then redraws both trees.
        /// </summary>
        private void RemoveDeleteObjectFromAssyTree(IFreewayBrowserObject fwRemovedObj)
        {
            bool inFront = false;
            // remove references from UI nodes
            mBrowserControl.AssemblyTree.TopComponent.RecursivelyRemoveFromWindow(mBrowserControl.AssemblyTree.TopComponent, ref inFront);
            mBrowserControl.AssemblyTree.RemoveBrowserNodesOf(fwRemovedObj);
            Redraw();
            CheckBrowserIntegrity();
        }

        private List<BrowserNode> RemoveFromFavorites(IFreewayBrowserObject fwRemovedObj)
        {
            #region Clean up Ghosts of FaceCounts
            bool inFront = false;
            List<BrowserNode> removedList = new List<BrowserNode>();
            var faceCountNode = new BrowserFaceCountNode(mBrowserControl.AssemblyTree, null);
            Set<BrowserNode> setFaceCountFavo = new Set<BrowserNode>();
            mBrowserControl.FavoriteFolders.TopComponent.FindAllTheNodesOfType(faceCountNode.GetType(), ref setFaceCountFavo);
            if (setFaceCountFavo != null && setFaceCountFavo.Count > 0)
            {
                foreach (BrowserFaceCountNode nodeFaceCount in setFaceCountFavo)
                {
                    if(nodeFaceCount.ModelObject != null && nodeFaceCount.ModelObject.Object is FreewayFaceCount)
                    {
                        FreewayFaceCount freewayFaceCount = nodeFaceCount.ModelObject.Object as FreewayFaceCount;
                        bool areValidFaces = freewayFaceCount.AreFacesValid();
                        if (!areValidFaces)
                        {
                            // we can remove the ghost
                            inFront = false;
                            FreewayFavorites favs = nodeFaceCount.Parent.ModelObject.Object as FreewayFavorites;
                            if (favs != null)
                            {
                                favs.Remove(freewayFaceCount);
                                removedList.Add(nodeFaceCount);
                            }
                            FreewayFeature ffbro = nodeFaceCount.Parent.ModelObject.Object as FreewayFeature;
                            if (ffbro != null)
                            {
                                FreewayFavorites favro = nodeFaceCount.Parent.Parent.ModelObject.Object as FreewayFavorites;
                                if (favro != null)
                                {
                                    favro.Remove(ffbro);
                                    removedList.Add(nodeFaceCount.Parent);
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            #region Clean up Ghosts of FaceSets
            var faceSetNode = new BrowserFaceSetNode(mBrowserControl.AssemblyTree, null);
            Set<BrowserNode> setFaceSetFavo = new Set<BrowserNode>();
            mBrowserControl.FavoriteFolders.TopComponent.FindAllTheNodesOfType(faceSetNode.GetType(), ref setFaceSetFavo);
            if (setFaceSetFavo != null && setFaceSetFavo.Count > 0)
            {
                foreach (BrowserFaceSetNode nodeFaceSet in setFaceSetFavo)
                {
                    if(nodeFaceSet.ModelObject != null && nodeFaceSet.ModelObject.Object is FreewayFaceSet)
                    {
                        FreewayFaceSet freewayFaceSet = nodeFaceSet.ModelObject.Object as FreewayFaceSet;
                        bool areValidFaces = freewayFaceSet.AreFacesValid();
                        if (!areValidFaces)
                        {
                            // we can remove the ghost
                            inFront = false;
                            FreewayFavorites favs = nodeFaceSet.Parent.ModelObject.Object as FreewayFavorites;
                            if (favs != null)
                            {
                                favs.Remove(freewayFaceSet);
                                removedList.Add(nodeFaceSet);
                            }
                        }
                    }
                }
            }
            #endregion
            #region Remove Favorites that belong to sender
            inFront = false;
            mBrowserControl.FavoriteFolders.TopComponent.RecursivelyRemoveFromWindow(mBrowserControl.FavoriteFolders.TopComponent, ref inFront);
            mBrowserControl.FavoriteFolders.RemoveOnlyNestedBrowserNodesOf(fwRemovedObj);
            #endregion
            return removedList;
        }
        /// <summary>
        /// Non-browser objects return at once. The favorites tree is taken off the window, and each
        /// favorites node of the object that sits directly in a FolderNode is removed with its own
        /// undo transaction. Then any favorites entry left with no assembly-tree counterpart is
        /// swept as well.
        /// </summary>
        public void RemoveDeletedObjectFromFavoritesAndCreateTransaction(object removedObj)
        {
            IFreewayBrowserObject fwRemovedObj = removedObj as IFreewayBrowserObject;
            if(fwRemovedObj == null)
                return;
            // disable fav folder optimizations to do this
            bool notInFront = false;
            mBrowserControl.FavoriteFolders.TopComponent.RecursivelyRemoveFromWindow(
                mBrowserControl.FavoriteFolders.TopComponent, ref notInFront);   // remove all to prevent ghosting
            Set<BrowserNode> foundNodes = new Set<BrowserNode>();
            mBrowserControl.FavoriteFolders.TopComponent.FindAllTheObjectOccurrences(fwRemovedObj, foundNodes);
            foreach (BrowserNode node in foundNodes)
            {
                // only remove the first level
                if (node.Parent is FolderNode)
                    RemoveFromFavoritesAndCreateUndoTransaction(node);
            }
            // Runs after the direct removals, so favorites entries whose objects no longer have
            // any node in the assembly tree are also removed, each with its own transaction.
            CleanUpGhosts();
            Redraw();
            CheckBrowserIntegrity();
        }
        /// <summary>
        /// A node without a parent is left alone. The parent's object is used as a
        /// FreewayFavorites. The following object is read before Remove, while the removed object
        /// is still in the folder, and is passed with the object and the folder to
        /// ScrubFromFavoritesTransaction.
        /// </summary>
        public void RemoveFromFavoritesAndCreateUndoTransaction(BrowserNode bn)
        {
            BrowserNode parent = bn.Parent;
            if (parent != null)
            {
                FreewayFavorites fav = parent.ModelObject.Object as FreewayFavorites;
                IFreewayBrowserObject removingObject = bn.ModelObject.Object as IFreewayBrowserObject;
                IFreewayBrowserObject nextObject = fav.FindNextObject(removingObject);
                fav.Remove(removingObject);
                ScrubFromFavoritesTransaction scrubFromFavoritesTransaction = new ScrubFromFavoritesTransaction(mBrowserControl.FreewayDocument, removingObject, nextObject, fav);
            }
        }

        /// <summary>
        /// Collects every node under favorites, skips face-set nodes, and marks those whose object
        /// has no node in the assembly tree. For example, a favorited item whose feature was
        /// deleted finds zero occurrences and is marked. Marked nodes are then removed with undo
        /// transactions.
        /// </summary>
        private void CleanUpGhosts()
        { 
            // clean up ghosts from the Favorites
            Set<BrowserNode> foundNodesInFavorites = new Set<BrowserNode>();
            mBrowserControl.FavoriteFolders.TopComponent.FindAllTheNodesInFavorites(ref foundNodesInFavorites); // find all the nodes under Favorites
            Set<BrowserNode> foundOccurrences;
            Set<BrowserNode> ghostsToDelete = new Set<BrowserNode>(); // cannot delete verything, must be enumerated first
            foreach (BrowserNode node in foundNodesInFavorites)
            {
                if (!(node.ModelObject.Object is FreewayFaceSet))  // faceset nodes are not duplicated
                {
                    foundOccurrences = new Set<BrowserNode>();
                    // A new set for each node makes the zero test depend only on that node's
                    // object.
                    mBrowserControl.AssemblyTree.TopComponent.FindAllTheObjectOccurrences(node.ModelObject.Object as IFreewayBrowserObject, foundOccurrences);
                    if (foundOccurrences.Count == 0)
                    {
                        ghostsToDelete.Add(node);
                    }
                }
            }
            foreach (BrowserNode node in ghostsToDelete)
            {
                RemoveFromFavoritesAndCreateUndoTransaction(node);
            }
        }

        // The model has changed, let it be reflected on screen
        private void Redraw()
        {
            // Both trees are refreshed on every change, because an object may appear in either
            // tree.
            mBrowserControl.AssemblyTree.ResetExtentsSliderAndRedraw();
            mBrowserControl.FavoriteFolders.ResetExtentsSliderAndRedraw();
        }

        /// <summary> 
        /// this sub is called over and over deeper and deeper into hierarchy
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="fatherNode"></param>
        internal void RecursivelyVisitObjectsHierarchy(IFreewayBrowserObject obj, BrowserNode fatherNode)
        {
            // now we check the sub browsablilty and objectlists of the new object
            List<IFreewayBrowserObject> subBrowseableObjs = obj.BrowseableObjects();
            // Builds obj's subtree from BrowseableObjects, depth first. A null list, null entries
            // and group objects that report IsGroupNodeEmpty are skipped, so empty groups get no
            // node. Each created node is attached to fatherNode and then filled in its turn.
            if (subBrowseableObjs != null)
            {
                foreach (IFreewayBrowserObject aSubBrowseableObj in subBrowseableObjs)
                {
                    if (aSubBrowseableObj != null)
                    {
                        if (!aSubBrowseableObj.IsGroupNodeEmpty())
                        {
                            // create the proper derived BrowserNode
                            BrowserNode node = BrowserNodesFactory.Create(
                                aSubBrowseableObj.BrowserNodeType(), 
                                fatherNode.Browser, 
                                aSubBrowseableObj.FreewayDisplayName, 
                                new PathedObject(aSubBrowseableObj));
                            // The constraint test is made on the parent obj, not on the child.
                            // Children of a constraint context therefore still get nodes, but no
                            // grandchildren.
                            if (node != null && fatherNode != null)
                                fatherNode.AddChild(node);

                            // recursively search this new object
                            // a constraints browser node should never contain anything so stop recursive search
                            if (!(obj is IFreewayBrowserContextForConstraint))
                                RecursivelyVisitObjectsHierarchy(aSubBrowseableObj, node);
                        }
                    }
                }
            }
        }  // RecursivelyVisitObjectsHierarchy

        /// <summary>
        /// Copies depth first: Clone copies the node, and each child branch is cloned recursively
        /// and attached to that copy. For example, a node with two children that have one child
        /// each results in five Clone calls.
        /// </summary>
        public BrowserNode CloneBrowserBranch(BrowserNode currentNode)
        {
            // make a new node for right here
            BrowserNode clonedParentNode = currentNode.Clone() as BrowserNode;
            //  look for children to clone and add to One New Node, which is the clone of currentNode 
            if (currentNode.HasChildren())
            {
                // descend this children of this node and put it under newparentNode
                foreach (BrowserNode nodeChild in currentNode.Children)
                {
                    // recurse on this node's children and put it under -> newParentNode
                    BrowserNode newclonedChildNode = CloneBrowserBranch(nodeChild);
                    clonedParentNode.AddChild(newclonedChildNode);
                }
            }
            return clonedParentNode;

        }  // CloneBrowserBranch(

        internal void CheckBrowserIntegrity()
        {
        }  // CheckBrowser()

        internal void CheckBrowserIntegrity(FreewayDocument doc)
        {
        }  // CheckBrowser()

        private int CountFavoritesItems(FreewayDocument doc)
        {
            FreewayFavorites fav = doc.Favorites;
            int count = 0;
            fav.RecursivelyCountItems(ref count);
            return count;
        }  // CountFavoritesItems()

        private int CountFavoritesItems()
        {
            FreewayFavorites fav = mBrowserControl.FreewayDocument.Favorites;
            int count = 0;
            fav.RecursivelyCountItems(ref count);
            return count;
        }  // CountFavoritesItems()

        /// <summary>
        /// Counts instances and bodies recursively into the ref arguments, so callers start both at
        /// 0. Each FreewayComponentInstance with a child definition adds 1 and descends into that
        /// definition. Then each of comp's bodies adds 1. For example, a top with 1 body and two
        /// instances of a 3-body part gives 2 components and 7 bodies.
        /// </summary>
        public void RecursivelyCheckAssembly(ComponentDefinition comp, ref int assemblyComponents, ref int assemblyBodies)
        {
            // count this comp's subs
            if (comp.ReferencedComponentInstances.Count > 0)
            {
                foreach (ComponentInstance compInst in comp.ReferencedComponentInstances)
                {
                    FreewayComponentInstance freewayCompInst = compInst as FreewayComponentInstance;
                    ComponentDefinition def = compInst.Child;
                    if (def != null && freewayCompInst != null)
                    {
                        assemblyComponents++;
                        RecursivelyCheckAssembly(def, ref assemblyComponents, ref assemblyBodies);
                    }
                }
            }
            // count all comp's bodies
            Bodies bodies = comp.Bodies;
            if (bodies.Count > 0)
            {
                foreach (Autodesk.Catalyst.Components.Body.Objects.Body body in bodies)
                {
                    // This is a direct cast, so every body in the collection has to be a
                    // FreewayBody or the cast throws InvalidCastException.
                    FreewayBody freewayBody = (FreewayBody)body;
                    assemblyBodies++;
                }
            }
        }  // RecursivelyCheckAssembly()
        
        private void RecursivelyCheckBrowser(BrowserNode n, ref int browserComponents, ref int browserBodies, 
            ref int totalItems)
        {
            if (n == null)
                return;
            if (n.HasChildren())
            {
                foreach (BrowserNode node in n.Children)
                {
                    totalItems++;
                    if (node is BrowserComponentNode)
                        browserComponents++;
                    if (node is BrowserBodyNode)
                        browserBodies++;
                    RecursivelyCheckBrowser(node, ref browserComponents, ref browserBodies, ref totalItems);
                }
            }
        }  // RecursivelyCheckBrowser()

        private void RecursivelyCheckFavoriteFolders(BrowserNode n, ref int totalItems)
        {
            if (n == null)
                return;
            if (n.HasChildren())
            {
                foreach (BrowserNode node in n.Children)
                {
                    totalItems++;
                    if (node is FolderNode)
                        RecursivelyCheckFavoriteFolders(node, ref totalItems);
                }
            }
        }  // RecursivelyCheckFavoriteFolders()
        #endregion Internal Functions -----------
    }

}
