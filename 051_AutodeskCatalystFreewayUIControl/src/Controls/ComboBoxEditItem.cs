/*
 * Lets a drop-down list offer an entry that the user types in. A click fills an edit control with
 * spaces sized to the item's width and starts editing. When editing ends, any non-blank text
 * becomes a new default item in the owning FwComboBoxWindow and is made the active item. While
 * editing, drawing goes to the edit control instead of the item's own text. Extent changes are
 * copied to the edit control, so both use one rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

using Autodesk.Catalyst.Components.Framework.Objects;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Input;
using Autodesk.Catalyst.Components.Interfaces.Storage;

using Autodesk.Catalyst.Components.Display.Geometry;
using static Autodesk.Catalyst.Components.Display.Geometry.Text;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Common;

using Autodesk.Catalyst.Components.Model.Objects;

using Autodesk.Catalyst.Components.Controls;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.OverlayControls;
using Autodesk.Catalyst.Components.OverlayControls.Controls;


using Autodesk.Catalyst.Freeway.UI.Controls.Common;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Plugin;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    public class ComboBoxEditItem : ComboBoxItem
    {
        /// <summary>
        /// Pixels per character, used to turn the item's width into the number of blank columns the
        /// edit starts with.
        /// </summary>
        const int mAssumedCharSize = 4;

        private FwEditControl mEditControl;

        #region Constructors

        public ComboBoxEditItem(HeadsUpDisplay headsUpDisplay) :  base(headsUpDisplay)
        {
            mEditControl = new FwEditControl(headsUpDisplay);
        }

        #endregion

        #region Accessor

        public override string Text
        {
            get
            {
                return mText.Message;
            }
            set
            {
                base.Text = value;
            }
        }


        /// <summary>
        /// Only the setter is overridden and the getter is inherited. Keeping the edit control's
        /// extents equal to the item's means the edit field is drawn exactly where the item was.
        /// </summary>
        public override Rectangle Extents
        {
            set
            {
                base.Extents = value;
                mEditControl.Extents = value;
            }
        }


        #endregion

        #region Overrides

        public override void OnClick(PathedObject pathToObject)
        {
            if (!mEditControl.Editing)
            {
                // For example, a width of 100 gives 25 spaces. The end-edit handler is attached on
                // each click that starts editing and detached when editing ends, so it is never
                // attached twice.
                int colums = Extents.Width / mAssumedCharSize;
                char filler = ' ';
                mEditControl.Text = new string(filler, colums);
                mEditControl.BeginEdit();
                mEditControl.TextEndEdit += new EventHandler(mEditControl_TextEndEdit);
            }
        }
        void mEditControl_TextEndEdit(object sender, EventArgs args)
        {
            if (sender == mEditControl)
            {
                mEditControl.TextEndEdit -= new EventHandler(mEditControl_TextEndEdit);
                FwComboBoxWindow fwComboBoxWindow = HeadsUpDisplay as FwComboBoxWindow;
                // Blank or all-space text adds nothing, so an edit left with only its filler
                // spaces leaves the list unchanged. The untrimmed text is what gets added.
                if (fwComboBoxWindow != null && mEditControl.Text.Trim() != string.Empty)
                {

                    ComboBoxItem controlAdded = fwComboBoxWindow.Add(FwComboBox.FwComboItemType.Default, mEditControl.Text);
                    mEditControl.Text = "           ";
                    // Setting ActiveControl on the window closes the combo box and copies the new
                    // item's text into it through UpdateFromActiveItem.
                    fwComboBoxWindow.ActiveControl = controlAdded;
                    fwComboBoxWindow.Document = fwComboBoxWindow.Application.ActiveDocument;
                    fwComboBoxWindow.Window = fwComboBoxWindow.Document.DefaultWindow;
                }
            }
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            ModelHeadsUpDisplayDrawContext drawContext = context as ModelHeadsUpDisplayDrawContext;
            if (drawContext != null)
            {

                // The item is pushed as the hit-test item around both drawing paths. Whatever is
                // drawn, the edit control or the item's text, is attributed to this item.
                drawContext.PushHitTestItem(this);
                if (mEditControl.Editing)
                {
                    mEditControl.Draw(drawContext);
                }
                else
                {
                    base.Draw(context);
                }
                drawContext.PopHitTestItem();
            }
        }

        #endregion
    }
}
