/*
 * Draws a non-selectable horizontal divider for a HUD control view. The divider is a
 * semi-transparent black line across the middle of a bitmap, and that bitmap matches the control's
 * extents. The bitmap is painted on first draw and cached. Every later draw wraps the cached
 * bitmap in a new image sprite inside a fresh display list. That sprite uses the current extents
 * and fixed depth, placement, clipping, lifetime and opacity attributes.
 */
using ACDisplay = Autodesk.Catalyst.Components.Display;
using CFAttributes = Autodesk.Catalyst.Components.Display.Attributes;
using CCMath = Autodesk.Catalyst.Components.Core.Math;
using CMObjects = Autodesk.Catalyst.Components.Model.Objects;
using CCUtility = Autodesk.Catalyst.Components.Core.Utility;
using CFObjects = Autodesk.Catalyst.Components.Framework.Objects;

using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Autodesk.Catalyst.Components.Display.Renderer;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    /// <summary>
    ///    Line separating multiple expandable view in the Quantification panel
    /// </summary>
    public class LineSeparator : Control
    {
        #region Protected Members
        /// <summary>
        /// Neither the text size nor the padding is used by the drawing code here.
        /// </summary>
        protected Size mTextSize = Size.Empty;
        #endregion

        #region Private Members
        private CFObjects.Margins mPadding = new CFObjects.Margins(0, 0, 0, 0);
        private Bitmap mLineSeparatorImage;

        #endregion

        #region Constructor
        public LineSeparator(HeadsUpDisplay headsUpDisplay)
          : base(headsUpDisplay) { }
        #endregion
        
        #region Base Class Member Overrides
        /// <summary>
        /// The divider can never be selected, and OnClick below ignores clicks.
        /// </summary>
        public override bool IsSelectable
        {
            get
            {
                return false;
            }
        }

        public override void OnClick(CCUtility.PathedObject pathToObject)
        {
        }

        public override DisplayList GetDrawDisplayList(CMObjects.ModelHeadsUpDisplayDrawContext drawContext)
        {
            // Stays null, and null is returned, when no draw context is given.
            DisplayList displayList = null;

            if (drawContext != null)
            {
                // Pairs with PopHitTestItem below, so anything drawn in between hit-tests as this
                // separator.
                drawContext.PushHitTestItem(this);

                CFAttributes.Attributes itemAttributes = new CFAttributes.Attributes((Autodesk.Catalyst.Components.Display.Scene.Node)null);
                itemAttributes.Add(new CFAttributes.DepthLayerAttribute((byte)255));
                itemAttributes.Add(new CFAttributes.ViewPlacementAttribute());
                itemAttributes.Add(new CFAttributes.ClipabilityAttribute(false));
                itemAttributes.Add(new CFAttributes.LongevityAttribute(CFAttributes.LongevityAttribute.Durations.Temporary));
                itemAttributes.Add(new CFAttributes.OpacityAttribute(1.0f));

                // In reality there should be only one item in the displayListItems
                DisplayListItem displayListItem;

                // Create a bitmap if one has not been created.  All the elements inside the 
                // Quantification dialogs are an image
                if (mLineSeparatorImage == null)
                {
                     // Sized from Extents at first draw. Later changes to Extents still move and
                     // size the sprite but do not repaint the cached bitmap.
                     mLineSeparatorImage = new Bitmap(Extents.Size.Width, Extents.Size.Height);
                      
                      // The line runs at half the height, using integer division, so a height of 9
                      // puts it at y = 4.
                      Point sPoint = new Point(0, (Extents.Size.Height / 2));
                      Point ePoint = new Point(Extents.Size.Width, (Extents.Size.Height / 2));

                      Graphics g = Graphics.FromImage(mLineSeparatorImage);
                      // Alpha 150 of 255 gives a partly see-through black line.
                      SolidBrush brush = new SolidBrush(Color.FromArgb(150, Color.Black));
                      Pen pen = new Pen(brush);
                      pen.Width = pen.Width * 4f;
                      g.DrawLine(new Pen(brush),sPoint.X, sPoint.Y, ePoint.X, ePoint.Y);
                }

                if (displayList == null)
                {
                    // Each call builds a new list tied to the scene of the document's active model
                    // sheet.
                    displayList = new DisplayList(drawContext.ModelWindow.ModelDocument.ActiveModelSheet.Scene);
                }

                ImageSprite imageSprite = new ImageSprite(GlobalStorageProvider.Instance, mLineSeparatorImage);
                // The sprite takes the current extents, while the bitmap keeps its first-draw
                // size.
                imageSprite.Extents = Extents;
                displayListItem = new DisplayListItem(imageSprite);
                displayListItem.Attributes = itemAttributes;

                displayList.Add(displayListItem);

                drawContext.PopHitTestItem();
            }

            return displayList;
        }
        #endregion
    }
}
