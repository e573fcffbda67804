/*
 * A drop-down selector drawn on a heads-up display. The closed box shows the active entry's text
 * with a drop-down button image to its right. Clicking the box toggles an FwComboBoxWindow placed
 * directly under it, which holds the entries. Entries are added and removed through this class but
 * live in that window. When the window's active entry changes, it calls UpdateFromActiveItem,
 * which copies text and alignment back here and raises OnTextChanged. Size changes are exchanged
 * with one registered ITiePair partner.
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
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    public class FwComboBox : ComboBoxItem, IDialogElement, ITiePair
    {
        #region Members
        
        /// <summary>
        /// The drop-down window is created in the constructor and kept for the box's lifetime. Most
        /// members use it without a null check.
        /// </summary>
        private FwComboBoxWindow mWindow;
        /// <summary>
        /// Backing field for ExpandedState. Draw reads it directly to decide whether to draw the
        /// window.
        /// </summary>
        private bool mExpandedState;

        /// <summary>
        /// The single layout partner. RegisterPair replaces any earlier one.
        /// </summary>
        private ITiePair mPairObj = null;

        #endregion

        #region Constructor

        public FwComboBox(HeadsUpDisplay headsupDisplay)
            : base(headsupDisplay)
        {
            // Reserves room to the right of the text for the drop-down button plus a 4-pixel gap.
            // Draw and the Add methods both depend on this padding.
            mPadding.Right += Statics.ComboDropDownButton.Width + 4;
            mWindow = new FwComboBoxWindow(headsupDisplay.Application, headsupDisplay.Document, this);
            SetImages(Statics.ComboButtonHighlight, Statics.ComboButtonDefault, false);
            // Starts at 1x1. The Add methods and UpdateFromActiveItem widen it when entries need
            // more room.
            SetSize(new Size(1, 1));

        }

        #endregion

        #region Draw

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            ModelHeadsUpDisplayDrawContext drawContext = context as ModelHeadsUpDisplayDrawContext;
            if (drawContext != null)
            {
                base.Draw(context);

                //dropDownbutton
                ImageSprite imageButton = new ImageSprite(GlobalStorageProvider.Instance, Statics.ComboDropDownButton);
                // The button starts 4 pixels into the reserved padding. With an inherited right
                // padding of 0 and a 16-pixel button, the padding becomes 20 and the button starts
                // 16 pixels left of the right edge.
                imageButton.Extents = new Rectangle(new Point(Extents.Right - mPadding.Right + 4, Extents.Y),
                    imageButton.Extents.Size);
                drawContext.Draw(imageButton);

                //take care of drop down
                if (mExpandedState)
                {
                    // The open list is drawn from here, in the same pass as the box.
                    mWindow.Draw(context);
                }
            }
        }
        #endregion

        #region Methods

        public override void OnClick(PathedObject pathToObject)
        {
            ExpandedState = !ExpandedState;
        }

        #endregion

        #region Accessors

        internal FwComboBoxWindow ComboBoxWindow
        {
            get
            {
                return mWindow;
            }
        }

        /// <summary>
        /// Only the setter is overridden. Every assignment raises OnTextChanged, whether or not the
        /// text differs, including the blank assignments in UpdateFromActiveItem.
        /// </summary>
        public override string Text
        {
            set
            {
                base.Text = value;
                if (OnTextChanged != null)
                {
                    OnTextChanged(this, new EventArgs());
                }
            }

        }

        #endregion

        #region Draw implementation

        protected override DisplayListItem DrawTextItem(ModelHeadsUpDisplayDrawContext drawContext)
        {
            // Returns null when the context is not a ModelHeadsUpDisplayDrawContext.
            DisplayListItem item = null;
            if (drawContext != null)
            {
                Attributes attributes = null;
                AppearanceAttribute defaultAppearanceAttribute = new AppearanceAttribute(StdMaterial.Default);


                // The text gets its own attribute set: view placement, depth layer 128, the
                // default material, no clipping, the eighty-percent opacity preset and immediate
                // longevity.
                attributes = new Attributes((Autodesk.Catalyst.Components.Display.Scene.Node)null);
                DepthLayerAttribute depth = new DepthLayerAttribute(128);
                ViewPlacementAttribute placementAttribute = new ViewPlacementAttribute();
                ClipabilityAttribute clip = new ClipabilityAttribute(false);
                OpacityAttribute opacity = OpacityAttribute.AbsoluteEightyPercentage;

                attributes.Add(placementAttribute);
                attributes.Add(depth);
                attributes.Add(defaultAppearanceAttribute);
                attributes.Add(clip);
                attributes.Add(opacity);
                attributes.Add(new LongevityAttribute(LongevityAttribute.Durations.Immediate));

                item = new DisplayListItem(mText);
                item.Attributes = attributes;
            }
            return item;
        }

        #endregion

        #region Public Methods

        public enum FwComboItemType { Default, Edit };


        public void Add(FwComboItemType itemType, string text, TextAlignment alignMent)
        {
            // Text is added only when it is non-null. The width check still runs against the
            // window's last entry, which may be an earlier one. If the box is narrower than that
            // entry plus the button padding, it takes that width and the entry's height. For
            // example, an 80-pixel entry with 20 padding makes a 60-pixel box 100 wide.
            if (text != null)
            {
                mWindow.Add(itemType, text, alignMent);
            }
            ComboBoxItem controlToAdd = mWindow.LastItem;
            if (controlToAdd != null)
            {
                if (Extents.Size.Width < controlToAdd.Extents.Size.Width + mPadding.Right)
                {
                    SetSize(new Size(controlToAdd.Extents.Size.Width + mPadding.Right, controlToAdd.Extents.Size.Height));
                }
            }
        }

        /// <summary>
        /// Same as the typed overload, with the Default item type.
        /// </summary>
        public void Add(string text, TextAlignment alignMent)
        {
            if (text != null)
            {
                mWindow.Add(FwComboItemType.Default, text, alignMent);
            }
            ComboBoxItem controlToAdd = mWindow.LastItem;
            if (controlToAdd != null)
            {
                if (Extents.Size.Width < controlToAdd.Extents.Size.Width + mPadding.Right)
                {
                    SetSize(new Size(controlToAdd.Extents.Size.Width + mPadding.Right, controlToAdd.Extents.Size.Height));
                }
            }
        }


        /// <summary>
        /// Both short overloads left-align the text.
        /// </summary>
        public void Add(string text)
        {
            Add(FwComboItemType.Default, text, TextAlignment.Left);
        }

        public void Add(FwComboItemType itemType, string text)
        {
            Add(itemType, text, TextAlignment.Left);
        }

        /// <summary>
        /// Only the first entry with matching text is removed.
        /// </summary>
        public void Remove(string text)
        {
            if (text != null)
            {
                mWindow.Remove(text);
            }
        }

        public void Reset()
        {
            if (mWindow != null)
            {
                mWindow.Reset();
            }
        }

        /// <summary>
        /// Makes the first entry active, which closes the list and updates the box's text. Nothing
        /// happens when the list is empty.
        /// </summary>
        public void ResetActiveItem()
        {
            mWindow.ResetActiveControl();
        }

        public ControlView Items
        {
            get
            {
                return mWindow.Items;
            }
        }

        /// <summary>
        /// Called by the window whenever its active entry is set. An edit entry leaves the box
        /// blank rather than showing its filler spaces. Having no active entry also blanks it.
        /// </summary>
        internal void UpdateFromActiveItem()
        {
            if (mWindow.ActiveControl != null)
            {
                if (mWindow.ActiveControl is ComboBoxEditItem)
                {
                    Text = "";
                }
                else
                {
                    Text = mWindow.ActiveControl.Text;
                }
                Alignment = mWindow.ActiveControl.Alignment;

                // The check compares widths without the padding, but the resize adds it. An entry
                // 100 wide makes a narrower box 100 plus the padding wide. A parent Dialog is then
                // flagged to refresh its layout.
                if (Extents.Size.Width < mWindow.ActiveControl.Extents.Size.Width)
                {
                    SetSize(new Size(mWindow.ActiveControl.Extents.Size.Width + mPadding.Right, mWindow.ActiveControl.Extents.Size.Height));
                    if (HeadsUpDisplay is Dialog)
                    {
                        (HeadsUpDisplay as Dialog).RefreshLayout = true;
                    }
                }
            }
            else
            {
                Text = "";
            }
        }

        internal bool ExpandedState
        {
            get
            {
                return mExpandedState;
            }
            set
            {
                mExpandedState = value;

                // Opening shows the window. When the parent is an ISingleActiveElemParent, it also
                // asks the parent to deactivate its other single-active elements. Closing only
                // hides the window.
                if (mExpandedState)
                {
                    mWindow.Show();

                    // To deactivate all the other SAElements, if there is any
                    if (HeadsUpDisplay is ISingleActiveElemParent)
                    {
                        (HeadsUpDisplay as ISingleActiveElemParent).DeactivateOtherSAElems(this);
                    }
                }
                else
                {
                    mWindow.Hide();
                }
            }
        }

        public override Rectangle Extents
        {
            get
            {
                return base.Extents;
            }
            set
            {
                // Unchanged extents are ignored: they neither move the window nor notify the
                // partner again. Otherwise the window moves to sit just below the box and keeps
                // its own size. For example, a box at (10, 20) that is 18 high puts the window at
                // (10, 38).
                if (base.Extents != value)
                {
                    base.Extents = value;
                    mWindow.Bounds = new Rectangle(Extents.Location.X, Extents.Location.Y + Extents.Height, mWindow.Bounds.Width, mWindow.Bounds.Height);
                    UpdatePair(this);
                }
            }
        }

        #endregion

        #region IDialogElement

        public void PerformClosing()
        {
            ExpandedState = false;


        }

        /// <summary>
        /// This does not lay out the box itself. It only flags the drop-down window's layout.
        /// </summary>
        public void PerformLayout()
        {
            mWindow.RefreshLayout = true;
        }

        #endregion

        #region ITiePair

        public void UpdatePair(ITiePair pairObjChanged)
        {
            if (mPairObj != null)
                mPairObj.Update(pairObjChanged);
        }

        public void RegisterPair(ITiePair pairObj)
        {
            mPairObj = pairObj;
        }

        public void Update(ITiePair pairObjChanged)
        {
            // When the partner is a Control, its size is adopted and this box keeps its location.
            // The Extents setter then notifies the partner back only if the size really changed.
            if (pairObjChanged is Control) // Update by the layout class
            {
                Extents = new Rectangle(Extents.Location,
                                        (pairObjChanged as Control).Extents.Size);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised from the Text setter with empty EventArgs.
        /// </summary>
        public event EventHandler OnTextChanged;

        #endregion
    }


}
