/*
 * Represents one menu entry of a Pill display, with four flags: active, satisfied, visible and
 * enabled. Each flag setter acts only on a real change; it then calls Update on the owning display
 * cast to Pill and invalidates that display so it redraws. The Icon getter picks one of three
 * bitmaps by state, and derived classes supply those bitmaps through overridable properties. A
 * tooltip is added only for non-empty text.
 */
using System.Drawing;

using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Menus;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    public class PillItem : GraphicalMenuIdItem
    {
        protected Bitmap mIconUnSatisfied;
        protected Bitmap mIconSatisfied;
        protected Bitmap mIconDisabled;

        // could be part of a variant state or input state as well, but seems more like a
        // personal property like message.
        protected bool mActive;
        private bool mSatisfied;
        private bool mVisible = true;
        private bool mEnabled = true;

        /// <summary>
        /// The initial active state is stored directly, without calling Update or Invalidate.
        /// </summary>
        public PillItem(HeadsUpDisplay hud, string id, bool active)
        : base(hud, id)
        {
            mActive = active;
        }

        #region Properties

        public virtual bool Active
        {
            get { return mActive; }
            set
            {
                // The change check avoids needless updates and redraws. The owning display must be
                // a Pill, because the cast result is called directly.
                if (mActive != value)
                {
                    mActive = value;
                    (HeadsUpDisplay as Pill).Update();
                    // kick the animation timer
                    HeadsUpDisplay.Invalidate();
                }
            }
        }

        public virtual bool Satisfied
        {
            get { return mSatisfied; }
            set
            {
                if (mSatisfied != value)
                {
                    mSatisfied = value;
                    (HeadsUpDisplay as Pill).Update();
                    // kick the animation timer
                    HeadsUpDisplay.Invalidate();
                }
            }
        }

        // Icon to be used by Control base class for draw.
        public virtual Bitmap Icon
        {
            get
            {
                // Disabled wins over satisfied. Enabled and satisfied gives IconSatisfied, enabled
                // and not satisfied gives IconUnSatisfied, and disabled gives IconDisabled
                // whatever Satisfied is.
                Bitmap retVal = IconUnSatisfied;

                if (Enabled)
                {
                    if (Satisfied)
                    {
                        retVal = IconSatisfied;
                    }
                }
                else
                {
                    retVal = IconDisabled;
                }



                return retVal;
            }
        }

        // derived classes need these properties to hook up their larger and smaller icons.
        protected virtual Bitmap IconSatisfied
        {
            get { return mIconSatisfied; }
        }

        protected virtual Bitmap IconUnSatisfied
        {
            get { return mIconUnSatisfied; }
        }

        // derived classes need these properties to hook up their larger and smaller icons.
        protected virtual Bitmap IconDisabled
        {
            get { return mIconDisabled; }
        }

        /// <summary>
        /// Defaults to true; a change is pushed to the owning Pill through Update, like the other
        /// flags.
        /// </summary>
        public virtual bool Visible
        {
            get { return mVisible; }
            set
            {
                if (mVisible != value)
                {
                    mVisible = value;
                    (HeadsUpDisplay as Pill).Update();
                    // kick the animation timer
                    HeadsUpDisplay.Invalidate();
                }
            }
        }

        /// <summary>
        /// Defaults to true; turning it off makes Icon return the disabled bitmap.
        /// </summary>
        public virtual bool Enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled != value)
                {
                    mEnabled = value;
                    (HeadsUpDisplay as Pill).Update();
                    // kick the animation timer
                    HeadsUpDisplay.Invalidate();
                }
            }
        }

        protected virtual void AddTooltip(string tooltipString)
        {
            // Null and empty strings are skipped. Each call with text appends another FullToolTip
            // and does not replace earlier ones.
            if (tooltipString != null && tooltipString != string.Empty)
            {
                FullToolTip tooltip = new FullToolTip();
                tooltip.Content = tooltipString;
                ToolTips.Add(tooltip);
            }
        }

        #endregion
    }
}
