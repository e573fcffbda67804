/*
 * Drives the glyph that offers other selection candidates, delegating its menu to a
 * SelOtherGlyphFlyout held in mGlyphFlyoutMenu and letting subscribers extend or veto it through
 * three events. Show attaches a new composite of glyph, dismiss, fade and depth-selection
 * behaviors, binds the active document and shows the glyph while drawing is suspended, then
 * redraws once. Hide reverses this by hiding, cleaning up the flyout and dropping the document,
 * which Show sets again. IsAllowed decides whether the glyph is worth showing, and SelectItem
 * passes menu picks on to the flyout. The Fire methods raise the events and do nothing when no
 * handler is attached.
 */
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Events;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Glyph;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using System.Collections.Generic;
using System.Drawing;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Controls
{   
    public class SelOtherGlyph : FreewayObjectGlyph
    {
        /// <summary>
        /// Shared by the dismiss behavior and, cast to uint, by the select-other fade behavior in
        /// Show, so both work from the same distance of 48.
        /// </summary>
        private int DismissBuffer = 48;

        public event SelectOtherUserMenuEventHandler OnAddSelectOtherMenuItems;
        public event SelectOtherSelectionPermittedEventHandler OnQuerySelectOtherSelectionPermitted;
        public event SelectOtherShowGlyphForUserItemsEventHandler OnQuerySelectOtherShowGlyphForUserItems;

        internal SelOtherGlyph(Application application, FreewayGlyphStruct glyphStruct, int index)
            : base(application, glyphStruct, index)
        {
            // The flyout is dereferenced without a null check, so the base constructor must
            // already have set mGlyphFlyoutMenu.
            mGlyphFlyoutMenu.PlaceItems();     
        }

        /// <summary>
        /// Passes through to the flyout; it reads null and ignores writes when the flyout is
        /// missing or is not a SelOtherGlyphFlyout.
        /// </summary>
        public ModelSelection ModelSelection
        {
            get 
            {
                if (mGlyphFlyoutMenu != null && mGlyphFlyoutMenu is SelOtherGlyphFlyout)
                {
                    return (mGlyphFlyoutMenu as SelOtherGlyphFlyout).ModelSelection;
                }
                return null;
            }
            set
            {
                if (mGlyphFlyoutMenu != null && mGlyphFlyoutMenu is SelOtherGlyphFlyout)
                {
                    (mGlyphFlyoutMenu as SelOtherGlyphFlyout).ModelSelection = value;
                }
            }
        }

        /// <summary>
        /// True when the flyout holds valid items; otherwise the show-glyph event may turn the
        /// false into true through its ref argument. Drawing is suspended for the check and resumed
        /// with false afterwards.
        /// </summary>
        public bool IsAllowed()
        {
            bool bCanShow = false;
            Application.ActiveDocument.DrawSuspend();
            if (mGlyphFlyoutMenu != null && (mGlyphFlyoutMenu as SelOtherGlyphFlyout).ContainsValidItems())
            {
                bCanShow = true;
            }
            if (!bCanShow)
            {
                FireQuerySelectOtherShowGlyphForUserItems(ref bCanShow);
            }
            Application.ActiveDocument.DrawResume(false);
            return bCanShow;
        }

        protected override void ShiftFlyoutPosition()
        {
        }

        protected override bool CanShowHdlGlyph()
        {
            return true;
        }

        public override void Update(Autodesk.Catalyst.Components.OverlayControls.Glyph.GlyphState state)
        {
        }

        protected override GlyphFlyoutMenu CreateFlyoutMenu(Point flyoutPosition)
        {
            SelOtherGlyphFlyout flyout = new SelOtherGlyphFlyout(mApplication, flyoutPosition, mGlyphStruct, this);
            return flyout;
        }

        /// <summary>
        /// Keeps GlyphScreenPosition equal to the center each time the center is set.
        /// </summary>
        public override Point Center
        {
            set
            {
                base.Center = value; ;
                GlyphScreenPosition = value;
            }
        }

        public override float Opacity
        {
            set
            {
                // Invalidate runs only on a real change, so setting the same opacity again causes
                // no repaint.
                if (Opacity != value)
                {
                    base.Opacity = value;
                    Invalidate();
                }
            }
        }

        public override void Show()
        {
            if (!IsShowing())
            {
                // A new behavior set is built each time the glyph goes from hidden to shown.
                HeadsUpDisplayCompositeBehavior cb = new HeadsUpDisplayCompositeBehavior(this);
                cb.AddBehavior(new SelectOtherGlyphBehavior(this));
                cb.AddBehavior(new SelOtherDismissBehavior(this, mGlyphFlyoutMenu, DismissBuffer));
                cb.AddBehavior(new SelOtherGlyphFadeBehavior(this, mGlyphFlyoutMenu, 0));
                cb.AddBehavior(new SelectOtherFadeBehavior(this, (uint)DismissBuffer));
                cb.AddBehavior(new SelectOtherDepthSelBehavior(this));
                this.Behavior = cb;

                Document = Application.ActiveDocument;

                // Suspending around base.Show defers drawing until the explicit Draw(true) below,
                // after the glyph is in place.
                Document.DrawSuspend();
                
                base.Show();

                Document.DrawResume(false);
                Document.Draw(true);

                this.Opacity = 1.0f;
                // If base.Show did not leave the glyph showing, the behavior just attached is
                // dropped so it does not run for a hidden glyph.
                if (!IsShowing())
                {
                    Behavior = null;
                }
            }
        }

        public override void Hide()
        {
            if (IsShowing())
            {
                // Order matters: hide first, then clean up the flyout, then release the document.
                base.Hide();
                Cleanup();

                Document = null;            
            }
        }

        protected override void OnCameraEventOperationBegin(CameraEventContext context)
        {
            // A camera operation deactivates the glyph; the end handler leaves it inactive.
            if( Active )
            {
                Active = false;
            }
        }

        protected override void OnCameraEventOperationEnd(CameraEventContext context)
        {

        }

        protected override bool RecomputeScreenPoint()
        {
            // Always false; the screen position is instead set through the Center setter.
            return false;
        }

        protected override void SelectItem(Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplayItem item)
        {
            if (item == null)
            {
                return;
            }

            // Any item other than the glyph's own handle item is a menu choice: it goes to the
            // flyout, the glyph is deactivated and an open flyout is hidden. Every non-null item
            // still reaches base.SelectItem.
            if (item != mGlyphHdlItem)
            {
                var flyout = (mGlyphFlyoutMenu as SelOtherGlyphFlyout);
                flyout.SelectItem(item);
                Active = false;

                if (mGlyphFlyoutMenu != null && mGlyphFlyoutMenu.IsShowing())
                {
                    mGlyphFlyoutMenu.Hide();
                }
            }

            base.SelectItem(item);
        }
        /// <summary>
        /// Handlers add their entries to menuitems, and the caller sees those additions once the
        /// call returns.
        /// </summary>
        public void FireAddUserSelectOtherMenuItems(ModelSelection seed, List<UserFlyoutStruct> menuitems)
        {
            if (OnAddSelectOtherMenuItems != null)
            {
                OnAddSelectOtherMenuItems(seed, menuitems);
            }
        }

        /// <summary>
        /// With no handlers attached, bSelectionPermitted keeps the value the caller passed in.
        /// </summary>
        public void FireQuerySelectOtherSelectionPermitted(ModelSelection seed, ref bool bSelectionPermitted)
        {
            if (OnQuerySelectOtherSelectionPermitted != null)
            {
                OnQuerySelectOtherSelectionPermitted(seed, ref bSelectionPermitted);
            }
        }

        public void FireQuerySelectOtherShowGlyphForUserItems(ref bool bShow)
        {
            if (OnQuerySelectOtherShowGlyphForUserItems != null)
            {
                OnQuerySelectOtherShowGlyphForUserItems(ref bShow);
            }
        }

        public void Cleanup()
        {
            if (mGlyphFlyoutMenu != null && mGlyphFlyoutMenu is SelOtherGlyphFlyout)
            {
                (mGlyphFlyoutMenu as SelOtherGlyphFlyout).Cleanup();
            }
        }
    }    
}
