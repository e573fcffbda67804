/*
 * Checkbox drawn on the heads-up display from shared images. A click toggles between checked and
 * unchecked, swaps the image, and when the box becomes checked asks a parent implementing
 * ISingleActiveElemParent to deactivate its other elements before raising the click event.
 * SetCheckState changes state and image without raising the event. Draw centers the current image
 * inside extents larger than it by replacing it with a bitmap of the extents' size.
 */
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Plugin;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    public class FwCheckBox : FreewayControl, IDialogElement
    {
        public FwCheckBox(HeadsUpDisplay headsUpDisplay) : base(headsUpDisplay)
        {
            mbExclusiveControl = true;
            SetImages(Statics.CheckBoxUnChecked, Statics.CheckBoxUnChecked);
        }

        /// <summary>
        /// Starts as Unchecked, the enum's zero value, matching the image set in the constructor.
        /// </summary>
        private CheckState mCheckState;

        public CheckState CheckState
        {
            get { return mCheckState; }
        }

        public override bool IsSelectable
        {
            get
            {
                return false;
            }
        }

        public override void OnClick(Catalyst.Components.Core.Utility.PathedObject pathToObject)
        {
            // A disabled box neither changes state nor raises the click event.
            if (!Enabled) return;

            // Indeterminate stays Indeterminate, so clicking such a box only resets its image and
            // raises the event.
            if (mCheckState == CheckState.Checked) mCheckState = CheckState.Unchecked;
            else if (mCheckState == CheckState.Unchecked) mCheckState = CheckState.Checked;
            else if (mCheckState == CheckState.Indeterminate) mCheckState = CheckState.Indeterminate;

            UpdateCheckStateImage();

			// Only checking, not unchecking, makes sibling elements deactivate.
			if (mCheckState == CheckState.Checked && HeadsUpDisplay is ISingleActiveElemParent)
			{
                (HeadsUpDisplay as ISingleActiveElemParent).DeactivateOtherSAElems(this);
			}

            // Raised last so click handlers read the new CheckState.
            base.OnClick(pathToObject);
        }

        /// <summary>
        /// DO NOT use if you want an OnClick event fired
        /// use this if you want to change image only for BindingContext style stuff.
        /// </summary>
        public void SetCheckState(CheckState checkState)
        {
            // Skips resetting the image when the state is unchanged.
            if (mCheckState == checkState) return;
            mCheckState = checkState;
            UpdateCheckStateImage();
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            if (DefaultImage != null)
            {
                // Example: 20x20 extents with a 16x16 image gives a 20x20 bitmap with the image
                // drawn at (2,2); the bitmap then becomes DefaultImage, so later draws see equal
                // sizes and skip this until extents or state change.
                if (Extents.Size != DefaultImage.Size)
                {
                    // If the extents are smaller in either dimension, the image is drawn
                    // unchanged.
                    if (Extents.Size.Width >= DefaultImage.Size.Width &&
                        Extents.Size.Height >= DefaultImage.Size.Height)
                    {
                        Bitmap imageResized = new Bitmap(
                            Extents.Width,
                            Extents.Height);

                        Point imageLoc = new Point(
                            (Extents.Width - DefaultImage.Size.Width) / 2,
                            (Extents.Height - DefaultImage.Size.Height) / 2);

                        Graphics drawingSurface =
                            Graphics.FromImage(imageResized);

                        drawingSurface.DrawImage(
                            DefaultImage,
                            new Rectangle(imageLoc, DefaultImage.Size));

                        SetImages(imageResized, imageResized);
                    }
                }
            }

            base.Draw(context);
        }

        /// <summary>
        /// Setting a shared image here drops any centered bitmap, so the next Draw recenters the
        /// new image.
        /// </summary>
        private void UpdateCheckStateImage()
        {
            switch (mCheckState)
            {
                    case CheckState.Checked:
                    SetImages(Statics.CheckBoxChecked, Statics.CheckBoxChecked);
                    break;

                    case CheckState.Indeterminate:
                    SetImages(Statics.CheckBoxIndeterminate, Statics.CheckBoxIndeterminate);
                    break;

                    case CheckState.Unchecked:
                    SetImages(Statics.CheckBoxUnChecked, Statics.CheckBoxUnChecked);
                    break;
            }
        }



        public void PerformClosing()
        {
        }

        public void PerformLayout()
        {
        }
    }
}
