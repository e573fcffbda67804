/*
 * Provides an edit box for heads-up dialogs that applies a fixed set of state images and starts
 * editing when it is clicked inside its bounds while enabled. It cannot be selected unless
 * SetSelectable turns selection on.
 */
namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    using Autodesk.Catalyst.Components.Framework.Events;
    using Autodesk.Catalyst.Freeway.UI.Controls.Common.Plugin;

    public class FwEditControl : FreewayInPlaceEditControl
    {
        bool mIsSelectable = false;
        public FwEditControl(Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
            ImageForSelectedActive = Statics.EditCtrlSelectedActive;
            ImageForSelectedHighlight = Statics.EditCtrlSelectedHighlighted;
            ImageForSelectedNormal = Statics.EditCtrlSelected;
            ImageForUnselectedActive = Statics.EditCtrlUnselectedActive;
            ImageForUnselectedHighlight = Statics.EditCtrlUnselectedHighlighted;
            ImageForUnselectedNormal = Statics.EditCtrlUnselected;
            ImageForSelectedEditText = Statics.EditCtrlSelectedText;

            // Starts with the unselected highlight and normal images.
            SetImages(ImageForUnselectedHighlight, ImageForUnselectedNormal);
        }

        /// <summary>
        /// A disabled control ignores the click entirely. Otherwise the base handles it first, and
        /// editing begins only if it is not already in progress and the point lies inside Extents.
        /// </summary>
        public override void OnMouseEventClick(MouseEventContext context)
        {
            if (Enabled == false)
            {
                return;
            }

            base.OnMouseEventClick(context);
            if (Editing == false)
            {
                if (this.Extents.Contains(context.MouseEventArgs.Location) == true)
                {
                    BeginEdit();
                }
            }
        }

        public override void OnMouseEventDoubleClick(MouseEventContext context)
        {         
            if (Enabled == false)
            {
                return;
            }

            // A double click runs the base single-click handling, without the begin-edit step used
            // for a single click.
            base.OnMouseEventClick(context);
        }

        /// <summary>
        /// Stays false until SetSelectable(true) is called.
        /// </summary>
        public override bool IsSelectable
        {
            get
            {
                return mIsSelectable;
            }
        }

        public void SetSelectable(bool bSelectable)
        {
            mIsSelectable = bSelectable;
        }
    }
}
