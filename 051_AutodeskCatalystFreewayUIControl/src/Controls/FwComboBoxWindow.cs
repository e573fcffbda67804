/*
 * Holds the entries of an FwComboBox as a bannerless, unpadded dialog and tracks which entry is
 * active. Entries are created by type, sized to their text and appended to the dialog's control
 * view. Adding, removing, showing or changing the active entry sets the inherited mPerformLayout
 * flag. Setting ActiveControl styles the chosen entry as active and every other entry as default.
 * It then closes the drop-down and pushes the choice back to the owning box through
 * UpdateFromActiveItem.
 */
using System;
using System.Drawing.Imaging;
using System.Linq;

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
using Autodesk.Catalyst.Components.OverlayControls.Windows;


using Autodesk.Catalyst.Freeway.UI.Controls.Common;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Plugin;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    class FwComboBoxWindow : Dialog
    {
        #region Members

        private ComboBoxItem mActiveControl;
        /// <summary>
        /// The owning box. The ActiveControl setter closes it and reports each change to it.
        /// </summary>
        private FwComboBox mComboBoxButton;

        #endregion

        #region Constructors

        public FwComboBoxWindow(Application application, Document document, FwComboBox parentComboBoxButton)
            : base(application, document)
        {
            // Removes the banner and all padding from the inherited dialog frame.
            Banner = new FrameBannerNone(Frame);
            mComboBoxButton = parentComboBoxButton;
            mPadding.Left = mPadding.Right = mPadding.Top = mPadding.Bottom = 0;
            Background.SetImages(Statics.ComboBoxBackground, Statics.ComboBoxBackground);
            Opacity = 2;
        }

        #endregion

        #region Accessors

        public ControlView Items
        {
            get
            {
                return mControlView;
            }
        }

        internal void ResetActiveControl()
        {
            // The first control is cast to ComboBoxItem. If it is some other kind of control, the
            // cast yields null and the active entry is cleared instead.
            if (mControlView.Count<Control>() > 0)
            {
                ActiveControl = mControlView.First<Control>() as ComboBoxItem;
            }
        }


        #endregion

        #region Public methods

        public ComboBoxItem Add(FwComboBox.FwComboItemType itemType, string text)
        {
            return Add(itemType, text, TextAlignment.Left);
        }



        public ComboBoxItem Add(FwComboBox.FwComboItemType itemType, string text, TextAlignment alignMent)
        {
            ComboBoxItem controlToAdd = null;
            // Any type other than Edit, including Default, yields a plain ComboBoxItem, so
            // controlToAdd is never null below.
            if (itemType == FwComboBox.FwComboItemType.Default)
            {
                controlToAdd = new ComboBoxItem(this);
            }
            else if (itemType == FwComboBox.FwComboItemType.Edit)
            {
                controlToAdd = new ComboBoxEditItem(this);
            }
            else
            {
                controlToAdd = new ComboBoxItem(this);
            }

            if (controlToAdd != null)
            {
                controlToAdd.Alignment = alignMent;
                controlToAdd.SetImages(Statics.ComboButtonHighlight, Statics.ComboButtonDefault, false);
                controlToAdd.Text = text;
                // Each entry is sized to its own TextSize, so entries can differ in width.
                // FwComboBox.Add reads this size through LastItem to widen the box.
                controlToAdd.SetSize(controlToAdd.TextSize);
                mControlView.Add(controlToAdd);
                mPerformLayout = true;
            }
            return controlToAdd;
        }

        public void Remove(string text)
        {
            if (text != null)
            {
                // The search stops at the first ComboBoxItem whose text matches exactly, so later
                // duplicates stay. Enumeration does not continue after the view has been changed.
                foreach (Control control in mControlView)
                {
                    if (control is ComboBoxItem && (control as ComboBoxItem).Text == text)
                    {
                        mControlView.Remove(control);
                        mPerformLayout = true;
                        break;
                    }
                }
            }
        }

        public void Reset()
        {
            if (mControlView != null)
            {
                mControlView.Clear();
            }
            // Clearing the active entry blanks the owning box's text through UpdateFromActiveItem.
            ActiveControl = null;

            // This is the same rebinding that ComboBoxEditItem performs after it adds a typed
            // entry.
            Document = Application.ActiveDocument;
            Window = Document.DefaultWindow;
        }

        #endregion

        #region Rendering Items

        internal FwComboBox ComboBoxButton
        {
            get
            {
                return mComboBoxButton;
            }
        }

        internal ComboBoxItem ActiveControl
        {
            get
            {
                return mActiveControl;
            }
            set
            {
                if (value != null)
                {
                    // A non-null entry is given the active image and resized, and the drop-down is
                    // closed. The box then copies the entry's text, and every other entry is reset
                    // to the default image and its own text size.
                    mActiveControl = value;
                    mActiveControl.SetImages(mActiveControl.HighlightImage, Statics.ComboButtonActicve, false);
                    mActiveControl.SetSize(mActiveControl.TextSize);
                    ComboBoxButton.ExpandedState = false;
                    if (mComboBoxButton != null)
                    {
                        mComboBoxButton.UpdateFromActiveItem();
                    }

                    foreach (Control control in mControlView)
                    {
                        if (control is ComboBoxItem && control != mActiveControl)
                        {
                            control.SetImages(control.HighlightImage, Statics.ComboButtonDefault, false);
                            control.SetSize((control as ComboBoxItem).TextSize);
                        }
                    }

                    mPerformLayout = true;
                }
                else
                {
                    // Clearing skips the restyling, so the other entries keep whatever images they
                    // already had.
                    mActiveControl = value;
                    if (mComboBoxButton != null)
                    {
                        mComboBoxButton.UpdateFromActiveItem();
                    }
                }
            }
        }

        internal ComboBoxItem LastItem
        {
            get
            {
                // Null for an empty list, or when the last control is not a ComboBoxItem.
                // FwComboBox.Add depends on this to skip resizing.
                return mControlView.LastOrDefault<Control>() as ComboBoxItem;
            }
        }

        #endregion

        #region Show

        public override void Show()
        {
            base.Show();
            // Layout is requested each time the list opens.
            mPerformLayout = true;
        }

        #endregion

        #region Compose & Layout

        protected override void Compose()
        {
            base.Compose();
        }
        
        protected override void PerformLayout()
        {
            base.PerformLayout();
        }


        #endregion
    }
}
