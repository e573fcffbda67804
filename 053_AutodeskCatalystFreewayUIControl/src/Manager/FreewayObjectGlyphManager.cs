/*
 * Shows and hides clickable glyphs next to selected model objects and the active sketch grid,
 * driven by application events. After CreateControls subscribes the handlers, selection changes
 * decide whether the picked object gets its glyphs. Those glyphs are placed at a world point taken
 * from the cursor, the window pick or a browser tree node. Document, sketch, grid, window and
 * marking-menu events hide, re-show or reposition glyphs, and every glyph list comes from one
 * EntityMapManager. ShowGlyph attaches the click handler as it sets a glyph Active, and the hide
 * methods detach it as they clear Active, so a click runs a command or drives the sketch grid only
 * while its glyph is shown.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.OverlayControls.Events;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls.Commands;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Events;
using Autodesk.Catalyst.Freeway.PlugIns.Events;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Components.Model.Objects;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Catalyst.Freeway.Components.BodyUtil;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Manager
{
    /// <summary>
    /// Call CreateControls before any glyph can appear and DisposeControls when done; the handlers
    /// touch glyphs only through the entity map, so this class keeps no glyph state of its own.
    /// </summary>
    public class FreewayObjectGlyphManager
    {
        /// <summary>
        /// Source of the event manager, the command table and the active document, which nearly
        /// every handler reads.
        /// </summary>
        private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication = null;
        /// <summary>
        /// Fetched once in the constructor; every lookup of glyphs, entity types, visibility and
        /// glyphability goes through it.
        /// </summary>
        private EntityMapManager mEntityMapManager = null;

        public FreewayObjectGlyphManager( Autodesk.Catalyst.Components.Framework.Objects.Application application )
        {
            mApplication = application;
            // Resolved from the same application object, so later lookups are tied to the
            // application passed in.
            mEntityMapManager = EntityMapManager.GetInstance( application );
        }

        private EntityMapManager EntityMapManager
        {
            get { return mEntityMapManager; }
        }

        /// <summary>
        /// Subscribes every handler this class reacts to; CreateControls calls it, and Unadvise
        /// must undo it one for one. The two sketch sources and the air menu source are looked up
        /// by name in the event manager, and only the air menu source is checked for null.
        /// </summary>
        private void Advise()
        {
            // selection events
            Autodesk.Catalyst.Components.Framework.Events.SelectionEvents selectionEvents = mApplication.EventManager.SelectionEvents;
            selectionEvents.OnSelectionEventSelect += new Autodesk.Catalyst.Components.Framework.Events.SelectionEventContextHandler( this.SelectionEvents_OnSelectionEventSelect );
            selectionEvents.OnSelectionEventSelectEmpty += new Autodesk.Catalyst.Components.Framework.Events.SelectionEventContextHandler( this.SelectionEvents_OnSelectionEventSelectEmpty );
            selectionEvents.OnSelectionEventUnSelect += new Autodesk.Catalyst.Components.Framework.Events.SelectionEventContextHandler( this.SelectionEvents_OnSelectionEventUnSelect );

            // document events
            Autodesk.Catalyst.Components.Framework.Events.DocumentEvents documentEvents = mApplication.EventManager.DocumentEvents;
            documentEvents.OnDocumentEventClosed += new Autodesk.Catalyst.Components.Framework.Events.DocumentEventContextHandler( this.DocumentEvents_OnDocumentEventClosed );
            documentEvents.OnDocumentEventDeactivated += new Autodesk.Catalyst.Components.Framework.Events.DocumentEventContextHandler( this.DocumentEvents_OnDocumentEventDeactivated );
            documentEvents.OnDocumentEventActivated +=new Catalyst.Components.Framework.Events.DocumentEventContextHandler(this.DocumentEvents_OnDocumentEventActivated);

            // sketch events
            Autodesk.Catalyst.Freeway.PlugIns.Events.SketchEvents sketchEvents = mApplication.EventManager[ "Freeway-Sketch-Events-Sketch" ] as Autodesk.Catalyst.Freeway.PlugIns.Events.SketchEvents;
            // Deactivating, not deactivated, so the sketch grid glyphs are hidden and the map
            // cleared while the sketch still exists.
            sketchEvents.OnSketchEventDeactivating+=new SketchEventContextHandler(this.sketchEvents_OnSketchEventDeactivating);
            sketchEvents.OnSketchEventActivated+=new SketchEventContextHandler(this.sketchEvents_OnSketchEventActivated);
            
            // sketchGrid events
            Autodesk.Catalyst.Freeway.PlugIns.Events.SketchGridEvents sketchGridEvents = mApplication.EventManager[ "Freeway-Sketch-Events-SketchGrid" ] as Autodesk.Catalyst.Freeway.PlugIns.Events.SketchGridEvents;
            sketchGridEvents.OnSketchGridEventUpdated += new SketchGridEventContextHandler( this.sketchGridEvents_OnSketchGridEventUpdated );
            sketchGridEvents.OnSketchGridEventLocked += new SketchGridEventContextHandler( this.sketchGridEvents_OnSketchGridEventLocked );

            // window events
            Autodesk.Catalyst.Components.Framework.Events.WindowEvents windowEvents = mApplication.EventManager.WindowEvents;
            windowEvents.OnWindowEventSizeChanged += new Autodesk.Catalyst.Components.Framework.Events.WindowEventContextHandler(windowEvents_OnWindowEventSizeChanged);

            // At Menu ( Marking Menu ) events
            Autodesk.Catalyst.Components.OverlayControls.Events.AirMenuEvents AirMenuEvents = mApplication.EventManager[ "Catalyst-Events-AirMenu" ] as Autodesk.Catalyst.Components.OverlayControls.Events.AirMenuEvents;
            // The marking-menu source is optional; without it, opening a marking menu simply
            // leaves glyphs in place.
            if( AirMenuEvents != null )
            {
                AirMenuEvents.OnShowMarkingMenu += new MarkingMenuEventHandler( menuEvents_OnShowMarkingMenu );
            }
        }

        /// <summary>
        /// Removing a freshly built delegate works because C# delegate equality compares target and
        /// method, so each -= here cancels the matching += in Advise.
        /// </summary>
        private void Unadvise()
        {
            // selection events
            Autodesk.Catalyst.Components.Framework.Events.SelectionEvents selectionEvents = mApplication.EventManager.SelectionEvents;
            selectionEvents.OnSelectionEventSelect -= new Autodesk.Catalyst.Components.Framework.Events.SelectionEventContextHandler( this.SelectionEvents_OnSelectionEventSelect );
            selectionEvents.OnSelectionEventSelectEmpty -= new Autodesk.Catalyst.Components.Framework.Events.SelectionEventContextHandler( this.SelectionEvents_OnSelectionEventSelectEmpty );
            selectionEvents.OnSelectionEventUnSelect -= new Autodesk.Catalyst.Components.Framework.Events.SelectionEventContextHandler( this.SelectionEvents_OnSelectionEventUnSelect );

            // document events
            Autodesk.Catalyst.Components.Framework.Events.DocumentEvents documentEvents = mApplication.EventManager.DocumentEvents;
            documentEvents.OnDocumentEventClosed -= new Autodesk.Catalyst.Components.Framework.Events.DocumentEventContextHandler( this.DocumentEvents_OnDocumentEventClosed );
            documentEvents.OnDocumentEventDeactivated -= new Autodesk.Catalyst.Components.Framework.Events.DocumentEventContextHandler( this.DocumentEvents_OnDocumentEventDeactivated );
            documentEvents.OnDocumentEventActivated -= new DocumentEventContextHandler(this.DocumentEvents_OnDocumentEventActivated);

            // sketch events
            Autodesk.Catalyst.Freeway.PlugIns.Events.SketchEvents sketchEvents = mApplication.EventManager[ "Freeway-Sketch-Events-Sketch" ] as Autodesk.Catalyst.Freeway.PlugIns.Events.SketchEvents;
            sketchEvents.OnSketchEventDeactivating -= new SketchEventContextHandler( this.sketchEvents_OnSketchEventDeactivating );
            sketchEvents.OnSketchEventActivated -= new SketchEventContextHandler(this.sketchEvents_OnSketchEventActivated);

            // sketchGrid events
            Autodesk.Catalyst.Freeway.PlugIns.Events.SketchGridEvents sketchGridEvents = mApplication.EventManager[ "Freeway-Sketch-Events-SketchGrid" ] as Autodesk.Catalyst.Freeway.PlugIns.Events.SketchGridEvents;
            sketchGridEvents.OnSketchGridEventUpdated -= new SketchGridEventContextHandler( this.sketchGridEvents_OnSketchGridEventUpdated );
            sketchGridEvents.OnSketchGridEventLocked -= new SketchGridEventContextHandler( this.sketchGridEvents_OnSketchGridEventLocked );

            // window events
            Autodesk.Catalyst.Components.Framework.Events.WindowEvents windowEvents = mApplication.EventManager.WindowEvents;
            windowEvents.OnWindowEventSizeChanged -= new Autodesk.Catalyst.Components.Framework.Events.WindowEventContextHandler( windowEvents_OnWindowEventSizeChanged );

            // At Menu ( Marking Menu ) events
            Autodesk.Catalyst.Components.OverlayControls.Events.AirMenuEvents AirMenuEvents = mApplication.EventManager[ "Catalyst-Events-AirMenu" ] as Autodesk.Catalyst.Components.OverlayControls.Events.AirMenuEvents;
            if( AirMenuEvents != null )
            {
                AirMenuEvents.OnShowMarkingMenu -= new MarkingMenuEventHandler( menuEvents_OnShowMarkingMenu );
            }
        }

        #region - Selection Events -
        /// <summary>
        /// Decides whether the newly selected object gets its glyphs. The checks run from cheapest
        /// to most specific, and any failed check returns before glyphs are touched. Note that
        /// HideGlyphs runs only after the selection-set and command checks pass, so ignored events
        /// leave current glyphs alone.
        /// </summary>
        private void SelectionEvents_OnSelectionEventSelect( Autodesk.Catalyst.Components.Framework.Events.SelectionEventContext context )
        {
            // A selection with no underlying object, such as an empty pick, has nothing to attach
            // glyphs to.
            if( context.Selection.PathedObject == null || context.Selection.PathedObject.Object == null )
            {
                return;
            }

            // Heads-up display items are overlay UI themselves, so they never carry glyphs.
            if( context.Selection.PathedObject.Object is Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplayItem )
            {
                return;
            }

            //Executing selection on CFPlugins sheet and its objects will (temporarily) invalidate the FD selection set.
            //We don't show glyphs on a CFPlugins sheet or its objects, so ignoring those events
            FreewaySelectionSet selSet = context.Document.SelectionSet as FreewaySelectionSet;
            // Only the default Freeway selection set drives glyphs; a null cast result or any
            // other named set ends the handler.
            if( selSet == null ||
                selSet.SelSetName != FreewaySelectionManager.DEFAULT_SELECTION_SET )
                return;

            //return for sub-objects
            if (!selSet.Contains(context.Selection.PathedObject))
                return;

            //return for multiple objects selection
            if (selSet.Count > 4)
                return;

            //in select mode?
            bool bNot = mApplication.ActiveDocument.Interactors.ActiveInteractor.Command.UniqueIdentifier
                != Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect;
            if( bNot )
                return;

            // Clears the previous object's glyphs (sketch grid glyphs excluded) before deciding
            // whether the new object gets any, so glyphs from an earlier pick don't linger.
            HideGlyphs( context.Document, false );

            //if we don't support this selected object, then return
            bool bGlyphedObject = this.EntityMapManager.IsObjectGlyphable( context.Selection.PathedObject.Object );
            if( !bGlyphedObject )
                return;

            // glyph only for the visible object
            bool bIsObjectVisible = this.EntityMapManager.IsObjectVisible( context.Selection.PathedObject.Object );
            if( !bIsObjectVisible )
                return;

            BrowserNode parentEntityNode = null;
            // Computed once and shared by every glyph of this object; parentEntityNode is set only
            // when the pick came from a browser tree node.
            Autodesk.Catalyst.Components.Core.Math.Point3d renderPoint = this.GetWorldPickPoint( context, ref parentEntityNode );

            Autodesk.Catalyst.Components.Core.Utility.PathedObject po = context.Selection.PathedObject;

            // loop through all of the glyphs for this selected entity
            List<Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls.FreewayObjectGlyph> glyphList = this.EntityMapManager.GetGlyphs( po.Object );
            if( ( ( glyphList != null ) && ( glyphList.Count > 0 ) ) )
            {
                int i = 1;
                foreach( Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls.FreewayObjectGlyph glyph in glyphList )
                {
                    // For an assembly constraint, a selection count of exactly 3 shows its glyphs;
                    // other counts fall through to the single and same-type rules.
                    int maxGridOptions = 3;//selection count at which glyphs are shown for an assembly constraint

                    // This count comes from the event context's set, while the earlier limit of 4
                    // checked the document's selection set.
                    if (po.Object is FreewayAssyConstraint && context.SelectionSet.Count == maxGridOptions )
                    {
                        ShowGlyph( context.Document, glyph, po, po.Object, renderPoint );
                    }
                    // single selection
                    else if( context.SelectionSet.Count == 1 )
                    {
                        ShowGlyph( context.Document, glyph, po, po.Object, renderPoint );
                    }
                    // multiple selection of objects of the same entity type
                    else if( context.SelectionSet.Count > 1 )
                    {
                        // With several selected objects, glyphs show only if every non-null
                        // selected object has the same entity type as this one. Example: two
                        // objects both mapped to one entity type pass; adding one object of
                        // another type clears the flag and the loop stops early.
                        bool bProjectGlyphs2RenderPoint = true;
                        EntityType entityType = this.EntityMapManager.GetEntityType( po.Object );
                        foreach( Autodesk.Catalyst.Components.Core.Utility.PathedObject selPO in context.SelectionSet )
                        {
                            if( selPO == null || selPO.Object == null )
                                continue;

                            EntityType type = this.EntityMapManager.GetEntityType( selPO.Object );
                            if( type != entityType )
                            {
                                bProjectGlyphs2RenderPoint = false;
                                break;
                            }
                        }

                        if( bProjectGlyphs2RenderPoint == true )
                        {
                            ShowGlyph( context.Document, glyph, po, po.Object, renderPoint );
                        }
                    }

                    // A browser pick ties the glyph to the tree node. This runs for every glyph in
                    // the list, whether or not it was shown above, and replaces the ParentEntity
                    // that ShowGlyph stored.
                    if (parentEntityNode != null && glyph != null)
                        glyph.ParentEntity = parentEntityNode;
                    i++;

                } // end of foreach for compatible glyphs
            }
        }

        /// <summary>
        /// SelectionEvents_OnSelectionEventUnSelect - check for unselecting glyphs and unselect objects like Sketch
        /// </summary>
        /// <param name="context">data for the selection event</param>
        private void SelectionEvents_OnSelectionEventUnSelect( Autodesk.Catalyst.Components.Framework.Events.SelectionEventContext context )
        {
            // Same default-selection-set filter as the select handler, so unselect events from
            // other sets leave glyphs alone.
            FreewaySelectionSet selSet = context.Document.SelectionSet as FreewaySelectionSet;
            if( selSet == null ||
                selSet.SelSetName != FreewaySelectionManager.DEFAULT_SELECTION_SET )
                return;

            // The count is read after the unselect, so 0 means the set is now empty: hide all
            // non-grid glyphs of this document. From 1 to 3 remaining, only the unselected
            // object's glyphs go; at 4 or more nothing is hidden.
            if( ( ( FreewaySelectionSet )( context.Document.SelectionSet ) ).Count == 0 )
            {
                HideGlyphs( context.Document, false );
            }
            else if( ( ( FreewaySelectionSet )( context.Document.SelectionSet ) ).Count <= 3 )
            {
                // HideGlyph hides only glyphs whose ParentEntity is this exact object, so glyphs
                // still owned by other selected objects stay.
                HideGlyph( context.Selection.PathedObject.Object );
            }
        }

        /// <summary>
        /// Clicking empty space clears all non-grid glyphs of the document, but only for the
        /// default selection set.
        /// </summary>
        private void SelectionEvents_OnSelectionEventSelectEmpty( Autodesk.Catalyst.Components.Framework.Events.SelectionEventContext context )
        {
            FreewaySelectionSet selSet = context.Document.SelectionSet as FreewaySelectionSet;
            if( selSet == null )
                return;

            //Executing selection on CFPlugins sheet and its objects will (temporarily) invalidate the FD selection set.
            //We don't show glyphs on a CFPlugins sheet or its objects, so ignoring those events
            if( selSet.SelSetName != FreewaySelectionManager.DEFAULT_SELECTION_SET )
                return;

            HideGlyphs( context.Document, false );
        }
        #endregion

        #region - Document Events -
        /// <summary>
        /// DocumentEvents_OnDocumentEventClosed
        /// hide all glyphs of the closed document, including the sketch grid glyphs
        /// </summary>
        /// <param name="context">document context data</param>
        private void DocumentEvents_OnDocumentEventClosed( Autodesk.Catalyst.Components.Framework.Events.DocumentEventContext context )
        {
            // Runs only for the after-timing event, once the document is closed; the true flag
            // also removes sketch grid glyphs.
            if( context.Timing == EventContextTiming.Before )
            {
                return;
            }

            HideGlyphs( context.Document, true );
        }

        /// <summary>
        /// Like closing, deactivation hides everything of that document, grid glyphs included, once
        /// the change has happened.
        /// </summary>
        private void DocumentEvents_OnDocumentEventDeactivated( Autodesk.Catalyst.Components.Framework.Events.DocumentEventContext context )
        {
            if( context.Timing == EventContextTiming.Before )
            {
                return;
            }

            HideGlyphs( context.Document, true );
        }

        /// <summary>
        /// Runs with high handler priority and only in the before-timing phase, so the grid glyphs
        /// are queued before other handlers react to the activation.
        /// </summary>
        [EventHandlerPriority(EventHandlerPriorities.High)]
        private void DocumentEvents_OnDocumentEventActivated(DocumentEventContext context)
        {
            if( context.Timing == EventContextTiming.After )
            {
                return;
            }

            // Only a 3D sheet with an active sketch has a grid whose glyphs need restoring; other
            // documents skip this.
            FreewaySheet3D sheet3D = context.Document.ActiveSheet as FreewaySheet3D;
            if( sheet3D != null && sheet3D.Freeway3DCreationContext.ActiveSketch != null )
            {
                ShowSketchGridGlyph( context.Document, sheet3D.Freeway3DCreationContext.ActiveSketch.Grid );
            }
        }
        #endregion

        #region - Sketch Events -
        /// <summary>
        /// Shows the grid glyphs of a newly activated sketch. In a sketch that works as transient,
        /// the glyphs AllowInTransientSketch rejects are skipped.
        /// </summary>
        private void sketchEvents_OnSketchEventActivated(SketchEventContext context)
        {
            Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch sketch = context.Sketch;
            if (sketch == null)
                return;

            SketchGridObject sketchGrid = sketch.Grid;
            if (sketchGrid == null )
                return;

            // return if the grid can't have glyphs
            bool bExists = this.EntityMapManager.IsObjectGlyphable( sketchGrid );
            if( !bExists )
            {
                return;
            }

            // Read once, since the same sketch decides for every glyph in the loop.
            bool bTransient = sketch.WorkAsTransient;

            // update any glyphs that may need it
            List<FreewayObjectGlyph> glyphList = this.EntityMapManager.GetGlyphs(sketchGrid);
            if (glyphList != null && glyphList.Count > 0)
            {
                // i counts only glyphs actually shown, so positions stay consecutive. Example:
                // three glyphs in a transient sketch where the second is rejected gives positions
                // 1 and 2, not 1 and 3.
                int i = 0;
                foreach (FreewayObjectGlyph freewayObjectGlyph in glyphList)
                {
                    if (!bTransient || AllowInTransientSketch(freewayObjectGlyph.GlyphID))
                    {
                        ShowGlyph(context.Document, freewayObjectGlyph, null, sketchGrid, sketchGrid.Glyph3DPositionForIndex(i + 1));
                        i++;
                    }
                }
            }
        }

        private void sketchEvents_OnSketchEventDeactivating(SketchEventContext context)
        {
            // Grid glyphs are included here, and hiding must precede Clear so each Active glyph
            // still has its click handler detached.
            HideGlyphs(context.Document, true); // need to hide sketch grid glyph after clic "Finish Sketch" button

            // Empties the entity map; glyph lists fetched later come from it again.
            this.EntityMapManager.Clear();
        }
        #endregion

        #region - Sketch Grid Events -
        /// <summary>
        /// SketchGridEvents_OnSketchGridEventUpdated - update event for the sketchGrids
        /// </summary>
        /// <param name="context">data for the document/sketch event</param>
        private void sketchGridEvents_OnSketchGridEventUpdated( Autodesk.Catalyst.Freeway.PlugIns.Events.SketchGridEventContext context )
        {
            // Hides every glyph of the document, grid glyphs included, before re-showing the
            // updated grid's glyphs, so stale positions don't remain.
            HideGlyphs( context.Document, true );

            List<FreewayObjectGlyph> glyphList = this.EntityMapManager.GetGlyphs( context.SketchGrid );
            if( ( glyphList != null ) && ( glyphList.Count > 0 ) )
            {
                bool bTransient = false;
                // The transient flag is taken from the active document's active sketch, not from
                // the grid in the event; with no active sketch every glyph is allowed.
                FreewayDocument doc = mApplication.ActiveDocument as FreewayDocument;
                if (doc != null && doc.Sheet3D != null && doc.Sheet3D.EditContext != null && doc.Sheet3D.Freeway3DCreationContext.ActiveSketch != null )
                {
                    if( doc.Sheet3D.Freeway3DCreationContext.ActiveSketch.WorkAsTransient )
                    {
                        bTransient = true;
                    }
                }

                // As in sketch activation, i advances only for shown glyphs, giving consecutive
                // positions starting at index 1.
                int i = 0;
                foreach( FreewayObjectGlyph freewayObjectGlyph in glyphList )
                {
                    if( !bTransient || AllowInTransientSketch( freewayObjectGlyph.GlyphID ) )
                    {
                        ShowGlyph( context.Document, freewayObjectGlyph, null, context.SketchGrid, context.SketchGrid.Glyph3DPositionForIndex( i + 1 ) );
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// sketchGridEvents_OnSketchGridEventLocked - location event for the sketchGrids, update glyphs
        /// </summary>
        /// <param name="context">data for the document/sketch event</param>
        private void sketchGridEvents_OnSketchGridEventLocked( Autodesk.Catalyst.Freeway.PlugIns.Events.SketchGridEventContext context )
        {
            // always remove glyphs to bring sketch grid on top
            HideGlyphs( context.Document, true );

            // but only re-show sketch grid glyph so that its grid and central axis are not over the other glyphs
            ShowSketchGridGlyph( context.Document, context.SketchGrid );
        }
        #endregion

        #region - Window Events -
        /// <summary>
        /// A resize or move leaves glyph screen positions stale; calling Show on each Active glyph
        /// redraws it against the new window layout. Inactive glyphs are left alone.
        /// </summary>
        private void windowEvents_OnWindowEventSizeChanged( Autodesk.Catalyst.Components.Framework.Events.WindowEventContext ctx )
        {
            // If the window has resized or moved we need to
            // update showing HUDs to the latest positioning
        	List<FreewayObjectGlyph> glyphList = this.EntityMapManager.GetAllGlyphs();
            if( glyphList != null )
            { 
                foreach( FreewayObjectGlyph glyph in glyphList )
                {
                    if( glyph.Active )
                    {
                        glyph.Show();
                    }
                }
            }
        }
        #endregion

        #region - Events -
        /// <summary>
        /// OnGlyphSelectionEvent - deal with when glyph is selected to execute its command
        /// </summary>
        /// <param name="context">event context which has various data</param>
        private void OnGlyphSelectionEvent( FreewayGlyphEventContext context )
        {
            // Handles a click on a shown glyph: it runs the command named by the glyph, or failing
            // that, drives a sketch grid action.
            if( context == null )
            {
                return;
            }

            // A glyph that no longer shows drops this handler here, so it doesn't keep firing
            // after the glyph is gone.
            FreewayObjectGlyph glyph = context.Sender as FreewayObjectGlyph;
            if( ( glyph != null ) && ( !glyph.IsShowing() ) )
            {
                glyph.OnGlyphSelectionEvent -= new FreewayGlyphEventContextHandler( this.OnGlyphSelectionEvent );
            }

            // first get the command we want to run
            string commandKey = context.GlyphFlyoutID;
            // A flyout entry wins over the glyph item; the item ID is used only when the flyout ID
            // is the empty string.
            if( commandKey == string.Empty )
            {
                commandKey = context.GlyphItemID;
            }
           
            Autodesk.Catalyst.Components.Framework.Objects.Command command = null;
            // Commands are looked up by key in the application's command table; a hit runs and
            // returns, so grid actions below run only for keys with no command.
            if (mApplication.CommandManager.Commands.TryGetValue(commandKey, out command))
            {
                if ((command != null))
                {
                    // The invocation method is set only for the duration of Execute and then
                    // cleared, so later invocations don't inherit the glyph marker.
                    command.InvocationMethod = "Glyph";
                    command.Execute();
                    command.InvocationMethod = string.Empty;
                    return;
                }
            }

            // we did not find the commands, so do we have a sketch grid glyph?
            SketchGridObject sketchGridObject = null;
            // Finds the sketch grid that owns a glyph with this ID; glyphs of other entity types
            // or IDs are skipped, and the first non-null grid ends the search.
            List<Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls.FreewayObjectGlyph> allGlyphList = this.EntityMapManager.GetAllGlyphs();
            if (allGlyphList != null)
            {
                foreach (Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls.FreewayObjectGlyph sketchGlyph in allGlyphList)
                {
                    if (sketchGlyph.GlyphID != commandKey)
                    {
                        continue;
                    }

                    if (sketchGlyph.GetGlyphEntityType != Controls.FreewayObjectGlyph.GlyphEntityType.SketchGridObject)
                    {
                        continue;
                    }

                    // For grid glyphs ParentEntity holds the grid object that ShowGlyph stored.
                    sketchGridObject = (SketchGridObject)sketchGlyph.ParentEntity;
                    if (sketchGridObject != null)
                    {
                        break;
                    }
                }
            }

            // The key is matched against the grid's action names: previous and next switch grids,
            // lock and unlock set the lock state. Any other key does nothing.
            if (commandKey == SketchGridObject.mPreviousGrid)
            {
                sketchGridObject.ToggleGrid(SketchGridObject.ToggleGridsMode.Previous);
            }
            else if (commandKey == SketchGridObject.mNextGrid)
            {
                sketchGridObject.ToggleGrid(SketchGridObject.ToggleGridsMode.Next);
            }
            else if (commandKey == SketchGridObject.mLockGrid)
            {
                sketchGridObject.LockGrid(true);
            }
            else if (commandKey == SketchGridObject.mUnLockGrid)
            {
                sketchGridObject.LockGrid(false);
            }
        }

        //hide glyph on marking menu reducing clutter
        private void menuEvents_OnShowMarkingMenu( object sender )
        {
            // Opening a marking menu clears non-grid glyphs in the active document, keeping the
            // grid glyphs.
            HideGlyphs( mApplication.ActiveDocument, false );
        }
        #endregion

        #region - Control Management -
        /// <summary>
        /// CreateControls - Create our 3D control object
        /// </summary>
        public void CreateControls()
        {
            // Only subscribes events; glyphs appear later, as events arrive.
            Advise();
        }

        /// <summary>
        /// DisposeControls - Dispose our 3D glyph control objects
        /// </summary>
        public void DisposeControls()
        {
            // hide all glyphs of all documents
            HideGlyphs( null, true );

            // Order matters: glyphs of all documents are hidden first, since a null document
            // matches every glyph, then handlers are removed, then the map is emptied.
            Unadvise();
            this.EntityMapManager.Clear();
        }
        #endregion

        /// <summary>
        /// Shows grid glyphs that are not yet Active at positions by list index. Unlike the sketch
        /// event handlers, i here is the list index, so a skipped transient glyph leaves a gap.
        /// Example: with the second of three rejected, the others land at 1 and 3.
        /// </summary>
        private void ShowSketchGridGlyph( Autodesk.Catalyst.Components.Framework.Objects.Document doc, Autodesk.Catalyst.Freeway.PlugIns.Objects.SketchGridObject selObj )
        {
            if( selObj == null )
                return;

            List<FreewayObjectGlyph> glyphList = this.EntityMapManager.GetGlyphs( selObj );
            if( ( glyphList != null ) && ( glyphList.Count > 0 ) )
            {
                bool bTransient = false;
                // The transient flag comes from the active document even though a separate
                // document is passed in for the glyph itself.
                FreewayDocument doc2 = mApplication.ActiveDocument as FreewayDocument;
                if( doc2 != null && doc2.Sheet3D != null && doc2.Sheet3D.EditContext != null && doc2.Sheet3D.Freeway3DCreationContext.ActiveSketch != null )
                {
                    if( doc2.Sheet3D.Freeway3DCreationContext.ActiveSketch.WorkAsTransient )
                    {
                        bTransient = true;
                    }
                }

                for( int i = 0; i < glyphList.Count; i++ )
                {
                    Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls.FreewayObjectGlyph glyph = glyphList[i];
                    Autodesk.Catalyst.Freeway.PlugIns.Objects.SketchGridObject sketchGrid = selObj;

                    // Glyphs already Active are skipped, so calling this after a partial hide
                    // restores only the missing ones.
                    if ((glyph != null) && (!glyph.Active) && (sketchGrid != null))
                    {
                        if (!bTransient || AllowInTransientSketch(glyph.GlyphID))
                        {
                            ShowGlyph(doc, glyph, null, sketchGrid, sketchGrid.Glyph3DPositionForIndex(i + 1));
                        } 
                    }
                }
            }
        }

        /// <summary>
        /// Activates a glyph and wires its click handler in one step. An already Active glyph is
        /// left as is, which keeps the handler from being attached twice.
        /// </summary>
        private void ShowGlyph( Autodesk.Catalyst.Components.Framework.Objects.Document doc, Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls.FreewayObjectGlyph glyph, Autodesk.Catalyst.Components.Core.Utility.PathedObject parentPo, object selObject, Autodesk.Catalyst.Components.Core.Math.Point3d point )
        {
            // Position, parent object and document are set before Active is turned on, so the
            // glyph has all its data when it becomes visible.
            if( !glyph.Active )
            {
                glyph.ParentEntityPathedObject = parentPo;
                glyph.ParentEntity = selObject;
                glyph.Glyph3DPosition = point;
                glyph.Document = doc;
                glyph.OnGlyphSelectionEvent += new FreewayGlyphEventContextHandler( OnGlyphSelectionEvent );
                glyph.Active = true;
            }
        }

        /// <summary>
        /// Hides only glyphs that belong to this object and are Active, detaching the click handler
        /// with each.
        /// </summary>
        private void HideGlyph( object selObj )
        {
            if( selObj == null )
                return;

            List<FreewayObjectGlyph> glyphList = this.EntityMapManager.GetGlyphs( selObj ); 
            if( ( glyphList != null ) && ( glyphList.Count > 0 ) )
            {
                foreach( FreewayObjectGlyph glyph in glyphList )
                {
                    // Reference equality with ParentEntity keeps glyphs in the list that were last
                    // shown for another object from being hidden here.
                    if( ( glyph.ParentEntity == selObj ) && ( glyph.Active ) )
                    {
                        glyph.OnGlyphSelectionEvent -= new FreewayGlyphEventContextHandler( OnGlyphSelectionEvent );
                        glyph.Active = false;
                    }
                }
            }
        }

        /// <summary>
        /// Deactivates every Active glyph in the map that matches the filters, and detaches its
        /// click handler.
        /// </summary>
        private void HideGlyphs( Autodesk.Catalyst.Components.Framework.Objects.Document doc, bool bRemoveSketchGridGlyph )
        {
            // search the HudMap for all curretly visible glyphs
            List<Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls.FreewayObjectGlyph> glyphList = this.EntityMapManager.GetAllGlyphs();
            if( glyphList != null )
            {
                foreach( Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls.FreewayObjectGlyph glyph in glyphList )
                {
                    // A null document matches glyphs of every document; otherwise only glyphs
                    // showing in that document are affected.
                    if( doc == null || glyph.Document == doc )
                    {
                        // When the flag is false, sketch grid glyphs are kept, so plain selection
                        // changes leave the grid glyphs up.
                        if( bRemoveSketchGridGlyph || glyph.GetGlyphEntityType != Controls.FreewayObjectGlyph.GlyphEntityType.SketchGridObject )
                        {
                            if( glyph.Active )
                            {
                                glyph.OnGlyphSelectionEvent -= new FreewayGlyphEventContextHandler( OnGlyphSelectionEvent );
                                glyph.Active = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the world point where glyphs appear, checking in order: a model selection, then a
        /// matching window pick, then the browser, the canvas or the canvas center. Node is written
        /// only for a browser pick; the origin is returned when neither branch applies.
        /// </summary>
        private Autodesk.Catalyst.Components.Core.Math.Point3d GetWorldPickPoint( Autodesk.Catalyst.Components.Framework.Events.SelectionEventContext context, ref BrowserNode node )
        {
            // A model selection uses the live cursor, shifted 5 pixels right and converted from
            // screen to client to world coordinates.
            ModelSelection selection = context.Selection as ModelSelection;

            if( selection != null )
            {
                Point point = System.Windows.Forms.Cursor.Position;
                // The 5-pixel shift puts the glyph just right of the cursor, for the same hotspot
                // reason given further down.
                point.Offset( 5, 0 );
                Autodesk.Catalyst.Components.Core.Math.Point2d renderPoint = new Autodesk.Catalyst.Components.Core.Math.Point2d( mApplication.ActiveDocument.DefaultWindow.MDIChild.PointToClientWindow( point ) );

                return( context.Document as ModelDocument ).DefaultModelWindow.DeviceToWorld( renderPoint );
            }
            else if( context != null && context.Selection != null && !context.Selection.Empty )
            {
                // If the window's own pick is of the same object and has a pick item, its exact
                // world point is used and no cursor math is needed.
                ModelSelection modelWinSelection = mApplication.ActiveDocument.DefaultWindow.WindowSelection as ModelSelection;
                if( ( modelWinSelection != null ) &&
                    ( modelWinSelection.PathedObject != null ) &&
                    ( modelWinSelection.PathedObject.Object == context.Selection.PathedObject.Object ) &&
                    ( modelWinSelection.PickItem != null ) )
                {
                    return modelWinSelection.PickItem.PointWorld;
                }

                // The mouse location from the event, when present, replaces the cursor position
                // read at the moment of handling.
                Point point = System.Windows.Forms.Cursor.Position;
                if( context.MouseEventContext != null && context.MouseEventContext.MouseEventArgs != null )
                {
                    point = context.MouseEventContext.MouseEventArgs.Location;
                }

                Autodesk.Catalyst.Components.Core.Math.Point2d renderPoint = new Autodesk.Catalyst.Components.Core.Math.Point2d();
                Point pointInBrowserTree = Point.Empty;
                Point pointInFavorite = Point.Empty;

                BrowserControl browserControl = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor( context.Document as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument );
                bool bInBrowser = false;
                if( browserControl != null )
                {
                    if( ( browserControl.AssemblyTree != null ) && ( browserControl.FavoriteFolders != null ) )
                    {
                        // The point counts as in the browser if either the assembly tree or the
                        // favorites panel occupies it; both panels must exist for the test to run.
                        bInBrowser = browserControl.AssemblyTree.Occupies( point, ref pointInBrowserTree ) ||
                                        browserControl.FavoriteFolders.Occupies( point, ref pointInFavorite );
                    }
                }

                // Inside the browser the glyph goes 5 pixels right of the hovered node's box,
                // top-aligned with it. The assembly tree is checked before favorites, and with no
                // hovered node the point stays at its default.
                if( bInBrowser )
                {
                    if( browserControl.AssemblyTree.NodeWithMouse != null )
                    {
                        node = browserControl.AssemblyTree.NodeWithMouse;
                        renderPoint.x = browserControl.AssemblyTree.NodeWithMouse.BoundingBox.Right + 5;
                        renderPoint.y = browserControl.AssemblyTree.NodeWithMouse.BoundingBox.Top;
                    }
                    else if( browserControl.FavoriteFolders.NodeWithMouse != null )
                    {
                        node = browserControl.FavoriteFolders.NodeWithMouse;
                        renderPoint.x = browserControl.FavoriteFolders.NodeWithMouse.BoundingBox.Right + 5;
                        renderPoint.y = browserControl.FavoriteFolders.NodeWithMouse.BoundingBox.Top;
                    }
                }
                else
                {
                    // If the point is on the menubar or some other window other than canvas;
                    // we would render the glyph on the center of the canvas.
                    // renderPoint: starting x y of the glyph's renderpoint
                    // Why glyph's renderpoint have to be plus (+5 or +10...) ?
                    // -- Cause some times mouse cursor must be hover cursor on the icon already, that means it is a hotspot;
                    //otherwise user think that the mouse cursor is not positioning on the icon very well.
                    point.Offset( 5, 0 );

                    // The default window's client rectangle is the area in which glyphs are drawn,
                    // and it is tested against the offset point.
                    Rectangle glyhpRenderingRect = mApplication.ActiveDocument.DefaultWindow.ClientWindowRectangle;
                    bool onCanvas = glyhpRenderingRect.Contains( point );
                    if( !onCanvas )
                    {
                        // Off-canvas points fall back to the rectangle's center. Example: Left
                        // 100, Width 800, Top 50, Height 600 gives x = 900 - 400 = 500 and y = 650
                        // - 300 = 350; odd sizes round down by integer division.
                        renderPoint = new Autodesk.Catalyst.Components.Core.Math.Point2d( glyhpRenderingRect.Right - glyhpRenderingRect.Width / 2, glyhpRenderingRect.Bottom - glyhpRenderingRect.Height / 2 );
                    }
                    else
                    {
                        renderPoint = new Autodesk.Catalyst.Components.Core.Math.Point2d( mApplication.ActiveDocument.DefaultWindow.MDIChild.PointToClientWindow( point ) );
                    }

                }

                // Whichever 2D point was chosen goes through the document's model window to a
                // world point.
                return( context.Document as Autodesk.Catalyst.Components.Model.Objects.ModelDocument ).DefaultModelWindow.DeviceToWorld( renderPoint );
            }

            // With no model selection and an empty or missing selection, glyphs would sit at the
            // world origin.
            return( Autodesk.Catalyst.Components.Core.Math.Point3d.kOrigin );
        }

        /// <summary>
        /// In a transient sketch, the stop-sketch and reorient-sketch glyphs are left out of the
        /// grid glyphs; every other glyph ID is allowed.
        /// </summary>
        private bool AllowInTransientSketch( string command )
        {
            if( command == Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.StopSketchCommand
                || command == Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ReorientSketchCommand )
            {
                return false;
            }

            return true;
        }

    }
}
