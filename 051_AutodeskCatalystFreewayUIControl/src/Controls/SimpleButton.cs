/*
 * Draws an image button on a heads-up display. The button shows a hand cursor, cannot be selected,
 * and raises OnBtnClick when the display reports a click on it. When its bounds are taller than
 * its default image, drawing builds new bitmaps of that height with the default and highlight
 * images centered vertically. It registers itself for hit testing around the base draw so clicks
 * on it resolve to this control.
 */
namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Framework.Events;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Model.Objects;
    using Autodesk.Catalyst.Components.Display.Geometry;
    using Autodesk.Catalyst.Components.OverlayControls.Controls;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class SimpleButton : Autodesk.Catalyst.Components.OverlayControls.Controls.Control
    {
        public event EventHandler OnBtnClick;

        public SimpleButton(Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay) {}

        // Selectability
        public override bool IsSelectable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Raises OnBtnClick with this button as the sender.
        /// </summary>
        public override void OnClick(Autodesk.Catalyst.Components.Core.Utility.PathedObject pathToObject)
        {
            FireClick(this, new EventArgs());
        }

        public override System.Windows.Forms.Cursor Cursor
        {
            get
            {
                return Cursors.Hand;
            }
        }

        /// <summary>
        /// Draw control
        /// </summary>
        /// <param name="context">The draw context</param>
        public override void Draw(Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplayDrawContext context)
        {
            ModelHeadsUpDisplayDrawContext modelHudDrawContext = context as ModelHeadsUpDisplayDrawContext;
            if (null != modelHudDrawContext)
            {
                if (DefaultImage != null)
                {
                    if (Extents.Size != DefaultImage.Size)
                    {
                        // Only taller bounds trigger refitting; bounds that are shorter or only
                        // wider keep the original images.
                        if (Extents.Size.Height > DefaultImage.Size.Height)
                        {
                            // Refit highlighted button
                            Bitmap highlightImage = null;
                            Graphics g1 = null;

                            Bitmap defaultImage = null;
                            Graphics g2;

                            Point centeredButtonLocation;

                            defaultImage = new Bitmap(DefaultImage.Size.Width, Extents.Height);
                            // Example: bounds 30 high with an image 20 high place the image at y =
                            // (30 - 20) / 2 = 5; the highlight image uses the same offset,
                            // computed from the default image's height.
                            centeredButtonLocation = new Point(0, (Extents.Height - DefaultImage.Size.Height) / 2);            
                            g1 = Graphics.FromImage(defaultImage);
                            g1.DrawImage(DefaultImage, new Rectangle(centeredButtonLocation, DefaultImage.Size));

                            highlightImage = new Bitmap(HighlightImage.Size.Width, Extents.Height);
                            g2 = Graphics.FromImage(highlightImage);
                            g2.DrawImage(HighlightImage, new Rectangle(centeredButtonLocation, HighlightImage.Size));            
                        
                            // After this, DefaultImage is as tall as Extents, so later draws skip
                            // refitting.
                            SetImages(highlightImage, defaultImage, true);
                        }
                    }
                }
                
                // Pushing this button as the hit-test item while the base draws ties the drawn
                // pixels to this control for clicks; popping it afterwards keeps later items from
                // being attributed to it.
                modelHudDrawContext.PushHitTestItem(this);
                base.Draw(context);
                modelHudDrawContext.PopHitTestItem();
            }
        }

        private void FireClick(object sender, EventArgs args)
        {
            // With no subscribers, the click is dropped.
            if (OnBtnClick != null)
                OnBtnClick(sender, args);
        }
    }
}
