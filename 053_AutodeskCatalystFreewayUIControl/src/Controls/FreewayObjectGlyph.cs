/*
 * Shows a glyph beside a parent object: a browser node, a profile face, a work plane, a sketch
 * grid object or sketch geometry. The constructor records the parent and classifies it once. While
 * the glyph is active, it listens to bounding-box updates from the assembly tree and favourite
 * folders. These updates let it show, hide or move next to a browser node as the tree changes.
 * Drawing and hit testing both stop while the flyout menu is showing. Selecting an item when a
 * corrected parent path is stored deactivates the glyph before the base selection runs.
 */
using System.Diagnostics;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Point = System.Drawing.Point;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Math;
using System;
using System.Collections.Generic;
using RectangleD = System.Drawing.Rectangle;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls
{
    public class FreewayObjectGlyph : FreewayGlyph
    {

        #region Enums
        /// <summary>
        /// Kind of parent the glyph belongs to, fixed at construction; None covers every parent not
        /// matched by DefineGlyphEntityType.
        /// </summary>
        public enum GlyphEntityType
        {
            None,
            WorkPlane,
            Profile,
            SketchGridObject,
            SketchGeometry
        }
        #endregion

        #region ctor
        /// <summary>
        /// mParent must be assigned before DefineGlyphEntityType runs, because the classification
        /// reads it.
        /// </summary>
        public FreewayObjectGlyph(Application applicaion, FreewayGlyphStruct glyphStruct, int index)
            : base(applicaion, glyphStruct)
        {
            mParent = glyphStruct.ParentEntity;
            mIndex = index;
            DefineGlyphEntityType();
        }

        #endregion

        #region Private Fields
        private const int Buffer = 5; // number of pixels of extra space allowed for flyout 
        private int mIndex;
        /// <summary>
        /// Set only through ParentEntityPathedObject when the path's object matches the parent;
        /// while non-null, SelectItem deactivates the glyph on selection.
        /// </summary>
        private PathedObject mParentEntityPathedObject;
        private object mParent;
        private FreewayObjectGlyph.GlyphEntityType mGlyphEntityType;
        #endregion

        #region Private

        /// <summary>
        /// Subscribes the same handler to both browser trees of the active document's browser
        /// control; a missing control or tree is skipped.
        /// </summary>
        private void Advise()
        {
            BrowserControl browserControl = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(this.Application.ActiveDocument as FreewayDocument);
            if (browserControl != null)
            {
                if (browserControl.AssemblyTree != null)
                {
                    browserControl.AssemblyTree.OnBrowserBoundingBoxUpdated += AssemblyTree_OnBrowserBoundingBoxUpdated;
                }
                if (browserControl.FavoriteFolders != null)
                {
                    browserControl.FavoriteFolders.OnBrowserBoundingBoxUpdated += AssemblyTree_OnBrowserBoundingBoxUpdated;
                }
            }
        }

        /// <summary>
        /// Looks the browser control up again from the active document and removes the handler from
        /// whichever trees exist.
        /// </summary>
        private void UnAdvise()
        {
            BrowserControl browserControl = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(this.Application.ActiveDocument as FreewayDocument);
            if (browserControl != null)
            {
                if (browserControl.AssemblyTree != null)
                {
                    browserControl.AssemblyTree.OnBrowserBoundingBoxUpdated -= AssemblyTree_OnBrowserBoundingBoxUpdated;
                }
                if (browserControl.FavoriteFolders != null)
                {
                    browserControl.FavoriteFolders.OnBrowserBoundingBoxUpdated -= AssemblyTree_OnBrowserBoundingBoxUpdated;
                }
            }
        }

        /// <summary>
        /// The menu position is set before the base shows the menu, so it opens next to the glyph's
        /// current bounds.
        /// </summary>
        public override void ShowFlyoutMenu()
        {
            ShiftFlyoutPosition();
            base.ShowFlyoutMenu();
        }
        public override void HideFlyoutMenu()
        {
            Invalidate(); // required to turn off the  highligh
            base.HideFlyoutMenu();
        }

        /// <summary>
        /// Positions the flyout menu next to the top left corner of the glyph's bounds
        /// </summary>
        protected virtual void ShiftFlyoutPosition()
        {
            if (mGlyphFlyoutMenu != null)
            {
                Point glyphMenuPosition;
                Point p = this.Bounds.Location;
                // Places the menu 7 pixels right of and 2 below the bounds' top-left corner;
                // bounds at (100, 50) give (107, 52).
                glyphMenuPosition = new Point(p.X + 7, this.Bounds.Location.Y + 2);
                mGlyphFlyoutMenu.GlyphFlyoutMenuPosition = glyphMenuPosition;
                Invalidate();  // deletes the current bounds
            }
        }

        #endregion

        #region Protected

        protected override DisplayList GetDrawDisplayList(ModelHeadsUpDisplayDrawContext modelDrawContext)
        {
            // Returning null while the flyout menu is showing hides the glyph so it does not draw
            // under the menu.
            if (!CanShowHdlGlyph())
            {
                return null;
            }

            return base.GetDrawDisplayList(modelDrawContext);
        }
        /// <summary>
        /// Shared by GetDrawDisplayList and GetHitItem, so while the flyout is showing the glyph is
        /// neither drawn nor hit.
        /// </summary>
        protected virtual bool CanShowHdlGlyph()
        {
            if (mGlyphFlyoutMenu != null)
            {
                if (mGlyphFlyoutMenu.IsShowing())
                {
                    return false;
                }

            }
            // The HDL is not shown while its flyout menu is showing.
            return true;
        }
        /// <summary>
        /// Override this method to position this glyph close to parent object
        /// </summary>
        /// <returns>true if flag was updated</returns>
        protected override bool RecomputeScreenPoint()
        {
            bool result = false;

            // For a browser node, the glyph sits 5 pixels right of the node's box and level with
            // its top: Right 200 and Top 30 give (205, 30).
            if (ParentEntity is BrowserNode)
            {
                BrowserNode node = ParentEntity as BrowserNode;
                Point glyphScreenPosition = new Point(node.BoundingBox.Right + 5, node.BoundingBox.Top);
                // Positions are written only when the point differs from the stored one. This
                // keeps repeated calls from re-setting the position and reporting a change.
                if (!glyphScreenPosition.Equals(mGlyphScreenPosition))
                {
                    result = true;
                    GlyphBaseScreenPosition = glyphScreenPosition;
                    GlyphScreenPosition = glyphScreenPosition;
                }
            }
            else
            {
                result = base.RecomputeScreenPoint();
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Only the setter is overridden. The equality check keeps a repeated assignment from
        /// subscribing the handler twice or unsubscribing twice.
        /// </summary>
        public override bool Active
        {
            set
            {
                if (base.Active != value)
                {
                    base.Active = value;
                    if (Active)
                    {
                        Advise();
                    }
                    else
                    {
                        UnAdvise();
                        // Deactivation drops the parent, so later calls to Show,
                        // RecomputeScreenPoint and the browser handler no longer treat it as a
                        // browser node.
                        ParentEntity = null;
                    }
                }
            }
        }

        #region Properties

        public object ParentEntity
        {
            set { mParent = value; }
            get { return mParent; }
        }

        /// <summary>
        /// Write-only. A path whose object does not equal the current parent is ignored, and any
        /// earlier stored path stays in place.
        /// </summary>
        public PathedObject ParentEntityPathedObject
        {
            set
            {
                CheckIfPathIsSame(value, mParent);
            }
        }

        /// <summary>
        /// Stores the corrected path and returns true only for a non-null path whose object equals
        /// the checked parent.
        /// </summary>
        private bool CheckIfPathIsSame(PathedObject value, object beingChecked)
        {
            bool isSame = false;
            if (value != null && value.Object.Equals(beingChecked))
            {
                mParentEntityPathedObject = CorrectObjectPath(value);
                isSame = true;
            }
            return isSame;
        }

        /// <summary>
        /// Rebuilds a path from the elements of the given path: the first element creates the new
        /// path and later ones are pushed in order. The reference check keeps the first element
        /// from being pushed a second time. A null or empty input returns null.
        /// </summary>
        private PathedObject CorrectObjectPath(PathedObject pathObjectFull)
        {
            /*
              * When a nested subassembly (assembly1:1 containing assembly1:2 containing assembly1:3) is selected,
              * subglyphs are created for Faces in assembly1:3. Now activating any of these glyphs produce a path
              * of (assembly1:1, assembly1:3) which would be incorrect. We need to create a corrected
              * path(assembly1:1, assembly1:2, assembly1:3) for the glyphs to work correctly.
            */
            PathedObject newPath = null;

            if (pathObjectFull != null)
            {
                foreach (Object traversePath in pathObjectFull as IEnumerable<object>)
                {
                    if (newPath == null)
                    {
                        newPath = new PathedObject(traversePath);
                    }

                    if (newPath.Object != traversePath)
                    {
                        newPath.Push(traversePath);
                    }
                }
            }

            return newPath;
        }

        /// <summary>
        /// Tests run in order. A face counts as Profile only if its body is a profile body;
        /// otherwise it continues to the later tests. A work plane also sets the vertical level to
        /// 0.
        /// </summary>
        private void DefineGlyphEntityType()
        {
            if (mParent is FreewayFace && IsEntitySketchProfile(mParent as Entity))
            {
                mGlyphEntityType = GlyphEntityType.Profile;
            }
            else if (mParent is FreewayWorkPlane)
            {
                mGlyphEntityType = GlyphEntityType.WorkPlane;
                GlyphVerticalLevel = 0;
            }
            else if (mParent is SketchGridObject)
            {
                mGlyphEntityType = GlyphEntityType.SketchGridObject;
            }
            else if (mParent is SketchGeometry)
            {
                mGlyphEntityType = GlyphEntityType.SketchGeometry;
            }
            else
            {
                mGlyphEntityType = GlyphEntityType.None;
            }
        }

        private bool IsEntitySketchProfile(Entity inEntity)
        {
            bool isProfile = false;
            // Both the entity and its payload must be non-null before the payload's body type is
            // read.
            if (inEntity != null && inEntity.Payload != null &&
                (inEntity.Payload.Body as FreewayBody).BodyType == FreewayBodyType.Profile)
            {
                isProfile = true;
            }
            return isProfile;
        }

        public GlyphEntityType GetGlyphEntityType
        {
            get { return mGlyphEntityType; }
        }
        #endregion

        /// <summary>
        /// For sketch grid objects only, the glyph marks an unhandled press as handled when the
        /// press falls on the glyph and maps to a hit item. Other glyph kinds leave the event as
        /// the base left it.
        /// </summary>
        protected override void MouseEvents_OnMouseEventDown(MouseEventContext context)
        {
            base.MouseEvents_OnMouseEventDown(context);

            if (context.Handled == false && mGlyphEntityType == GlyphEntityType.SketchGridObject)
            {
                Point transLocation = System.Drawing.Point.Empty;
                if (Occupies(context.MouseEventArgs.Location, ref transLocation))
                {
                    HeadsUpDisplayItem item = GetHitItem(transLocation);
                    if (item != null)
                    {
                        context.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// A null item only asserts in debug builds and skips the base selection. With a stored
        /// path, the glyph deactivates, which unsubscribes it and clears the parent, and it hides
        /// an open flyout before the base selects.
        /// </summary>
        protected override void SelectItem(HeadsUpDisplayItem item)
        {
            if (item == null)
            {
                Debug.Assert(item != null, "Selected null item");
                return;
            }
            if (null != mParentEntityPathedObject)
            {
                Active = false;
                if (mGlyphFlyoutMenu != null)
                {
                    if (mGlyphFlyoutMenu.IsShowing())
                    {
                        mGlyphFlyoutMenu.Hide();
                    }
                }
            }
            base.SelectItem(item);
        }

        public override void Show()
        {
            // Inactive glyphs never show. A browser-node parent shows only while its browser
            // reports the node visible.
            if (Active)
            {
                // Necessary to keep glyph consistent if assembly browser closes
                bool show = true;
                if (ParentEntity is BrowserNode)
                {
                    show = false;
                    BrowserNode node = ParentEntity as BrowserNode;
                    if (node.Browser != null && node.Browser.IsNodeVisible(node))
                    {
                        show = true;
                    }
                }

                Matrix3d c = Matrix3d.Identity;

                // For SketchManager, the index is its order, and a HDL must be shown on the first grid (origin)
                if (null != mParent && mParent is SketchGridObject)
                {
                    // Multiplying by the identity matrix leaves the point unchanged. Index 0 asks
                    // the sketch grid object for the position at index 1. This position is written
                    // even when the node-visibility check later blocks showing.
                    Glyph3DPosition = c * (mParent as SketchGridObject).Glyph3DPositionForIndex(mIndex + 1);
                }
                if (show)
                {
                    base.Show();
                }
            }
        }

        /// <summary>
        /// While the flyout is showing, no item is hit, so clicks go past this glyph.
        /// </summary>
        public override HeadsUpDisplayItem GetHitItem(System.Drawing.Point point)
        {
            if (!CanShowHdlGlyph())
            {
                return null;
            }

            return base.GetHitItem(point);
        }

        /// <summary>
        /// Reacts only to the tree that owns the parent node. A visible node shows a hidden glyph
        /// or, if already shown, moves it to follow the node. A node that scrolls out of view hides
        /// a showing glyph.
        /// </summary>
        private void AssemblyTree_OnBrowserBoundingBoxUpdated(object sender, EventArgs e)
        {
            if (null != sender && ParentEntity is BrowserNode && sender is BrowserTree)
            {
                BrowserNode node = ParentEntity as BrowserNode;
                BrowserTree treeSender = sender as BrowserTree;
                if (treeSender != null && treeSender == node.Browser)
                {
                    bool visible = treeSender.IsNodeVisible(node);
                    // Please see CAT-19680 for the design and history
                    if (visible)
                    {
                        if (!this.IsShowing())
                        {
                            this.Show();
                        }
                        else
                        {
                            RecomputeScreenPoint();
                        }
                    }
                    else
                    {
                        if (this.IsShowing())
                        {
                            this.Hide();
                        }
                    }
                }
            }
        }
    }
}
