/*
 * Builds a single shared heads-up overlay that combines a color wheel, a circular rotation slider,
 * a diagonal scale slider, a three-button toolbar and two texture menus, and turns their low-level
 * events into the gadget's own public events. The constructor builds an attribute set and then
 * calls Compose, which creates every part once and lays them out by assigning Bounds; the
 * overridden setter anchors the toolbar and places the wheel and sliders below it. Show adds the
 * overlay to the active document's default window and subscribes all handlers through Advise, and
 * Hide undoes both through UnAdvise, so handlers are attached only between a Show and the matching
 * Hide. Selection queries from the application's event manager are refused for the gadget's own
 * items and turned into texture, favorite and recent-use notifications. SetColor raises
 * mUpdatingUI so that a color set in code is not reported back to subscribers as a color change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;

namespace Autodesk.Catalyst.Components.MaterialSelector
{
    /// <summary>
    /// Appearance editor overlay with color wheel, rotation and scale sliders and a toolbar.
    /// </summary>
    public class AppearanceGadget : OverlayCacheControl, IDisposable
    {
        /// <summary>
        /// Flag for holding the visibility satus of Appearance Gadget.
        /// </summary>
        private bool mIsShowing;

        /// <summary>
        /// Appearance rotation UI item.
        /// </summary>
        private RadialSlider mRotateSliderItem;

        /// <summary>
        /// Appearance scale UI item.
        /// </summary>
        private ScaleDiagonalSlider mScaleSliderItem;

        /// <summary>
        /// Appearance color wheel UI item.
        /// </summary>
        private ColorWheelControl mColorWheel;

        /// <summary>
        /// Holds the toolbar UI.
        /// </summary>
        private ToolBar mToolBar;

        /// <summary>
        /// Holds the menu UI for texture.
        /// </summary>
        private TextureMenu mTextureMenu;

        /// <summary>
        /// Holds the favorites UI.
        /// </summary>
        private TextureMenu mFavoriteMenu;

        /// <summary>
        /// Holds the keep alive attribute.
        /// </summary>
        private Display.Attributes.Attributes mAttributes;

        /// <summary>
        /// The static singlton instance of active application.
        /// </summary>
        private static AppearanceGadget mAppearanceGadget;

        /// <summary>
        /// Records the initialization state of this control.
        /// </summary>
        private bool mIsComposed = false;

        /// <summary>
        /// Records the state that when updating the UI so that this should stop responding while it is updated.
        /// </summary>
        private bool mUpdatingUI = false;

        /// <summary>
        /// Event for notifying the selection of texture. This is to cache the previous image and replace it with current preselect old texture.
        /// </summary>
        private AppearanceGadgetTextureSelHandler mOnTextureItemPreselection;

        /// <summary>
        /// Event for notifying the release of selected texture. This is to replace the preselect cached texture with cached one.
        /// </summary>
        private AppearanceGadgetTextureSelHandler mOnTextureItemUnPreselection;

        /// <summary>
        /// Event for notifying the selection of texture. This is to replace the preselect cached texture with cached one.
        /// </summary>
        private AppearanceGadgetTextureSelHandler mOnTextureItemSelection;

        /// <summary>
        /// Event for notifying the change of color.
        /// </summary>
        private AppearanceGadgetColorEventHandler mOnColorChanged;

        /// <summary>
        /// Event for notifying the rotation.
        /// </summary>
        private AppearanceGadgetRotateEventHandler mOnAngleChanged;

        /// <summary>
        /// Event for notifying the size change.
        /// </summary>
        private AppearanceGadgetScaleEventHandler mOnScaleChanged;

        /// <summary>
        /// Backing delegate for OnFavoriteDeleted. It is invoked with the item's identifier and its
        /// position in its menu when a delete button reports that a delete was performed.
        /// </summary>
        private AppearanceGadgetFavoriteSelHandler mOnFavoriteDeleted;

        /// <summary>
        /// Backing delegate for OnFavoritePreSelected. It receives the identifier and menu index of
        /// a favorite being highlighted, either in the favorites menu or in a submenu whose parent
        /// item is the favorites entry.
        /// </summary>
        private AppearanceGadgetFavoriteSelHandler mOnFavoritePreSelected;

        /// <summary>
        /// Backing delegate for OnFavoriteSelected, invoked with identifier and index for a plain
        /// click on a delete-button item that sits in a favorites menu.
        /// </summary>
        private AppearanceGadgetFavoriteSelHandler mOnFavoriteSelected;

        /// <summary>
        /// Backing delegate for OnFavoriteAdded. It takes a single sender argument, which is the
        /// favorites menu when the add-to-favorites item is clicked.
        /// </summary>
        private AppearanceGadgetEventHandler mOnFavoriteAdded;

        /// <summary>
        /// Backing delegates for the recently used submenu, one for clicks and one for
        /// highlighting, both passing identifier and index.
        /// </summary>
        private AppearanceGadgetFavoriteSelHandler mOnRecentUsedSelected;
        private AppearanceGadgetFavoriteSelHandler mOnRecentUsedPreSelected;

        /// <summary>
        /// Holds the heads up display items of this control.
        /// </summary>
        private List<HeadsUpDisplayItem> mItems = new List<HeadsUpDisplayItem>();

        /// <summary>
        /// Radius of the rotation slider.
        /// </summary>
        private int mRotationRadius = 78;

        /// <summary>
        /// Initializes a new instance of the AppearanceGadget class.
        /// </summary>
        /// <param name="application">Running application.</param>
        public AppearanceGadget(Application application)
            : base(application)
        {
            // Runs the UI startup routine first, before Compose creates any control at the end of
            // this constructor.
            Ui.ObvaTiaStartup.Startup();


            // Replaces the list made by the field initializer, so the list is empty when Compose
            // adds the wheel and the two sliders.
            mItems = new List<HeadsUpDisplayItem>();
            // Attribute set that Draw pushes around the color wheel only. It is built with no
            // scene node and then filled with the five attributes created below.
            mAttributes = new Display.Attributes.Attributes((Display.Scene.Node)null);
            // 255 is the largest value a byte holds, used here as the depth layer for the wheel.
            var depth_attribute = new Display.Attributes.DepthLayerAttribute((byte)255);
            var view_placement_attribute = new Display.Attributes.ViewPlacementAttribute();
            // Clipability is passed false and pixel scaling 1; the sliders are drawn without any
            // of these attributes.
            var clip_attribute = new Display.Attributes.ClipabilityAttribute(false);
            var pixel_scaling_attribute = new Display.Attributes.PixelScalingAttribute(1f);
            var longevity_attribute = new Display.Attributes.LongevityAttribute(Display.Attributes.LongevityAttribute.Durations.LongTerm);
            mAttributes.Add(view_placement_attribute);
            mAttributes.Add(depth_attribute);
            mAttributes.Add(clip_attribute);
            mAttributes.Add(pixel_scaling_attribute);
            mAttributes.Add(longevity_attribute);
            // Compose runs last so that the attribute set and the item list already exist when it
            // creates the parts; it sets mIsComposed to true when it finishes.
            Compose();
        }

        /// <summary>
        /// Releases the color wheel through the protected overload and then suppresses finalization
        /// for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the wheel and clears its field, so a second call does nothing. Afterward
        /// GetColor returns black, SetColor does nothing, and Draw skips the wheel.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (mColorWheel != null)
            {
                mColorWheel.Dispose();
                mColorWheel = null;
            }
        }

        /// <summary>
        /// Gets the single object of the instance.
        /// </summary>
        /// <param name="application">Running application.</param>
        /// <returns>AppearanceGadget instance.</returns>
        public static AppearanceGadget GetInstance(Application application)
        {
            // Creates the shared instance on the first call only. Later calls return that same
            // instance and do not use their application argument, so the gadget stays tied to the
            // application passed the first time.
            if (mAppearanceGadget == null)
            {
                mAppearanceGadget = new AppearanceGadget(application);
            }
            return mAppearanceGadget;
        }

        /// <summary>
        /// Gets a value indicating whether if this is fully created.
        /// </summary>
        public bool IsComposed
        {
            get
            {
                return mIsComposed;
            }
        }
        
        /// <summary>
        /// Gets the list of items of this control.
        /// </summary>
        private List<HeadsUpDisplayItem> Items
        {
            get
            {
                return mItems; 
            }
        }

        /// <summary>
        /// Maps a toolbar identifier to a menu. The appearance button's identifier selects the
        /// texture menu, and any other string, including the pick button's identifier or an unknown
        /// one, selects the favorites menu.
        /// </summary>
        private TextureMenu GetMenu(string id)
        {
            if (id == AppearanceGadgetNames.ToolBarAppearance)
            {
                return mTextureMenu;
            }

            return mFavoriteMenu;
        }

        /// <summary>
        /// Appends items to the menu that GetMenu chooses. Both menus are created in Compose during
        /// construction, so any instance has them.
        /// </summary>
        public void AddMenuItems(string toolbarId, List<CtxMenuInfo> items)
        {
            var menu = GetMenu(toolbarId);
            menu.AddItems(items);
        }

        /// <summary>
        /// Adds one item at the top of the submenu named by menuId. Unlike GetMenu, only the
        /// favorites toolbar identifier selects the favorites menu here, and every other identifier
        /// targets the texture menu.
        /// </summary>
        public void AddSubmenuItems(string toolbarId, string menuId, CtxMenuInfo item)
        {
            // An empty identifier or a null item makes the call return without doing anything. A
            // null identifier is not equal to the empty string, so it gets past this check.
            if ((toolbarId == string.Empty) || (menuId == string.Empty) || (item == null))
            {
                return;
            }

            var menu = mTextureMenu;
            if (toolbarId == AppearanceGadgetNames.ToolBarFavorite)
            {
                menu = mFavoriteMenu;
            }

            // The menus are assigned in Compose, so this check matters only if that step never
            // ran.
            if (menu == null)
            {
                return;
            }

            menu.AddMenuItem(menuId, item, MenuItemPosition.Top);
        }

        /// <summary>
        /// Clears every item from the menu that GetMenu chooses, using the same rule that any
        /// identifier other than the appearance one means the favorites menu.
        /// </summary>
        public void RemoveMenuItems(string toolbarId)
        {
            var menu = GetMenu(toolbarId);
            menu.RemoveAllItems();
        }

        /// <summary>
        /// Creates a button 40 units wide with one caption icon. Compose passes the Left, Middle
        /// and Right styles to the three buttons in that order, and toggle is true only for the
        /// pick button.
        /// </summary>
        private void AddToolBarButton(ToolBar toolbar, string id, Button.DefaultStyle style, Bitmap captionIcon, bool toggle)
        {
            Button newBtn = new Button(toolbar);
            // mToolBar_OnBtnClick compares this identifier to decide what a click on the button
            // does.
            newBtn.UniqueIdentifier = id;
            newBtn.SetBackgroundImages(style, toggle);
            newBtn.AddToCaption(captionIcon);
            newBtn.SetBodyWidth(40);
            toolbar.Add(newBtn);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the UI is populated.
        /// </summary>
        public bool IsPopulated { get; set; }

        /// <summary>
        /// Gets the toolbar UI control.
        /// </summary>
        public ToolBar ToolBar
        {
            get { return mToolBar; }
        }

        /// <summary>
        /// Raised with an item's identifier when a texture menu item is highlighted. The add and
        /// remove accessors below use a lock-free retry loop, and every other event in this class
        /// repeats the same pattern with its own backing field.
        /// </summary>
        public event AppearanceGadgetTextureSelHandler OnTextureItemPreselection
        {
            add
            {
                // Snapshot of the current invocation list, used as the expected value for the
                // compare-exchange.
                AppearanceGadgetTextureSelHandler handler = mOnTextureItemPreselection;
                AppearanceGadgetTextureSelHandler assumed;

                do
                {
                    assumed = handler;
                    // Delegate.Combine returns a new delegate and leaves the snapshot unchanged,
                    // so a failed exchange loses nothing.
                    AppearanceGadgetTextureSelHandler desired =
                        (AppearanceGadgetTextureSelHandler)Delegate.Combine(assumed, value);
                    // CompareExchange stores desired only if the field still equals assumed, and
                    // it returns what the field held. If another thread subscribed in between, the
                    // returned value differs, the loop rebuilds from it, and neither subscription
                    // is lost.
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetTextureSelHandler>(
                        ref this.mOnTextureItemPreselection, desired, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                // Removal uses the same retry loop. Delegate.Remove returns the list unchanged
                // when value is not subscribed, and returns null once the last handler is removed;
                // the Fire methods read null as no subscribers.
                AppearanceGadgetTextureSelHandler handler = mOnTextureItemPreselection;
                AppearanceGadgetTextureSelHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetTextureSelHandler desired =
                        (AppearanceGadgetTextureSelHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetTextureSelHandler>(
                        ref this.mOnTextureItemPreselection, desired, assumed);
                }
                while (handler != assumed);
            }
        }

        /// <summary>
        /// Raised with an item's identifier when highlighting leaves an item under the texture
        /// menu. Its accessors follow the same compare-exchange loop.
        /// </summary>
        public event AppearanceGadgetTextureSelHandler OnTextureItemUnPreselection
        {
            add
            {
                AppearanceGadgetTextureSelHandler handler = mOnTextureItemUnPreselection;
                AppearanceGadgetTextureSelHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetTextureSelHandler desired =
                        (AppearanceGadgetTextureSelHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetTextureSelHandler>(
                        ref this.mOnTextureItemUnPreselection, desired, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                AppearanceGadgetTextureSelHandler handler = mOnTextureItemUnPreselection;
                AppearanceGadgetTextureSelHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetTextureSelHandler desired =
                        (AppearanceGadgetTextureSelHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetTextureSelHandler>(
                        ref this.mOnTextureItemUnPreselection, desired, assumed);
                }
                while (handler != assumed);
            }
        }

        /// <summary>
        /// Raised with a texture item's identifier when it is clicked. It is also raised with the
        /// pick button's own identifier when that toolbar button is clicked.
        /// </summary>
        public event AppearanceGadgetTextureSelHandler OnTextureItemSelection
        {
            add
            {
                AppearanceGadgetTextureSelHandler handler = mOnTextureItemSelection;
                AppearanceGadgetTextureSelHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetTextureSelHandler desired =
                        (AppearanceGadgetTextureSelHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetTextureSelHandler>(
                        ref this.mOnTextureItemSelection, desired, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                AppearanceGadgetTextureSelHandler handler = mOnTextureItemSelection;
                AppearanceGadgetTextureSelHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetTextureSelHandler desired =
                        (AppearanceGadgetTextureSelHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetTextureSelHandler>(
                        ref this.mOnTextureItemSelection, desired, assumed);
                }
                while (handler != assumed);
            }
        }

        /// <summary>
        /// Raised with the wheel's current color after it reports a change, but not while SetColor
        /// is applying a color.
        /// </summary>
        public event AppearanceGadgetColorEventHandler OnColorChanged
        {
            add
            {
                AppearanceGadgetColorEventHandler handler = mOnColorChanged;
                AppearanceGadgetColorEventHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetColorEventHandler desired =
                        (AppearanceGadgetColorEventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetColorEventHandler>(
                        ref this.mOnColorChanged, desired, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                AppearanceGadgetColorEventHandler handler = mOnColorChanged;
                AppearanceGadgetColorEventHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetColorEventHandler desired =
                        (AppearanceGadgetColorEventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetColorEventHandler>(
                        ref this.mOnColorChanged, desired, assumed);
                }
                while (handler != assumed);
            }
        }

        /// <summary>
        /// Raised with the rotation slider's angle in degrees, only for values from 0 through 359.
        /// </summary>
        public event AppearanceGadgetRotateEventHandler OnAngleChanged
        {
            add
            {
                AppearanceGadgetRotateEventHandler handler = mOnAngleChanged;
                AppearanceGadgetRotateEventHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetRotateEventHandler desired =
                        (AppearanceGadgetRotateEventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetRotateEventHandler>(
                        ref this.mOnAngleChanged, desired, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                AppearanceGadgetRotateEventHandler handler = mOnAngleChanged;
                AppearanceGadgetRotateEventHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetRotateEventHandler desired =
                        (AppearanceGadgetRotateEventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetRotateEventHandler>(
                        ref this.mOnAngleChanged, desired, assumed);
                }
                while (handler != assumed);
            }
        }

        /// <summary>
        /// Raised with the scale value exactly as the scale slider reports it.
        /// </summary>
        public event AppearanceGadgetScaleEventHandler OnScaleChanged
        {
            add
            {
                AppearanceGadgetScaleEventHandler handler = mOnScaleChanged;
                AppearanceGadgetScaleEventHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetScaleEventHandler desired =
                        (AppearanceGadgetScaleEventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetScaleEventHandler>(
                        ref this.mOnScaleChanged, desired, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                AppearanceGadgetScaleEventHandler handler = mOnScaleChanged;
                AppearanceGadgetScaleEventHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetScaleEventHandler desired =
                        (AppearanceGadgetScaleEventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetScaleEventHandler>(
                        ref this.mOnScaleChanged, desired, assumed);
                }
                while (handler != assumed);
            }
        }

        /// <summary>
        /// Raised with the identifier and menu position of a favorite whose delete button completed
        /// a delete. It fires before the item is taken out of its menu, so the index still refers
        /// to the item's slot.
        /// </summary>
        public event AppearanceGadgetFavoriteSelHandler OnFavoriteDeleted
        {
            add
            {
                AppearanceGadgetFavoriteSelHandler handler = mOnFavoriteDeleted;
                AppearanceGadgetFavoriteSelHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetFavoriteSelHandler desired =
                        (AppearanceGadgetFavoriteSelHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetFavoriteSelHandler>(
                        ref this.mOnFavoriteDeleted, desired, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                AppearanceGadgetFavoriteSelHandler handler = mOnFavoriteDeleted;
                AppearanceGadgetFavoriteSelHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetFavoriteSelHandler desired =
                        (AppearanceGadgetFavoriteSelHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetFavoriteSelHandler>(
                        ref this.mOnFavoriteDeleted, desired, assumed);
                }
                while (handler != assumed);
            }
        }

        /// <summary>
        /// Raised while a favorite is highlighted, with its identifier and its index in the menu
        /// that holds it.
        /// </summary>
        public event AppearanceGadgetFavoriteSelHandler OnFavoritePreSelected
        {
            add
            {
                AppearanceGadgetFavoriteSelHandler handler = mOnFavoritePreSelected;
                AppearanceGadgetFavoriteSelHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetFavoriteSelHandler desired =
                        (AppearanceGadgetFavoriteSelHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetFavoriteSelHandler>(
                        ref this.mOnFavoritePreSelected, desired, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                AppearanceGadgetFavoriteSelHandler handler = mOnFavoritePreSelected;
                AppearanceGadgetFavoriteSelHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetFavoriteSelHandler desired =
                        (AppearanceGadgetFavoriteSelHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetFavoriteSelHandler>(
                        ref this.mOnFavoritePreSelected, desired, assumed);
                }
                while (handler != assumed);
            }
        }

        /// <summary>
        /// Raised with identifier and index when a delete-button item in a favorites menu is
        /// clicked without performing a delete.
        /// </summary>
        public event AppearanceGadgetFavoriteSelHandler OnFavoriteSelected
        {
            add
            {
                AppearanceGadgetFavoriteSelHandler handler = mOnFavoriteSelected;
                AppearanceGadgetFavoriteSelHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetFavoriteSelHandler desired =
                        (AppearanceGadgetFavoriteSelHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetFavoriteSelHandler>(
                        ref this.mOnFavoriteSelected, desired, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                AppearanceGadgetFavoriteSelHandler handler = mOnFavoriteSelected;
                AppearanceGadgetFavoriteSelHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetFavoriteSelHandler desired =
                        (AppearanceGadgetFavoriteSelHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetFavoriteSelHandler>(
                        ref this.mOnFavoriteSelected, desired, assumed);
                }
                while (handler != assumed);
            }
        }

        /// <summary>
        /// Raised with the favorites menu as its argument when the add-to-favorites item is
        /// clicked.
        /// </summary>
        public event AppearanceGadgetEventHandler OnFavoriteAdded
        {
            add
            {
                AppearanceGadgetEventHandler handler = mOnFavoriteAdded;
                AppearanceGadgetEventHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetEventHandler desired =
                        (AppearanceGadgetEventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetEventHandler>(
                        ref this.mOnFavoriteAdded, desired, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                AppearanceGadgetEventHandler handler = mOnFavoriteAdded;
                AppearanceGadgetEventHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetEventHandler desired =
                        (AppearanceGadgetEventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetEventHandler>(
                        ref this.mOnFavoriteAdded, desired, assumed);
                }
                while (handler != assumed);
            }
        }

        /// <summary>
        /// Raised with identifier and index for an item clicked in a submenu whose parent item is
        /// the recent entry.
        /// </summary>
        public event AppearanceGadgetFavoriteSelHandler OnRecentUsedSelected
        {
            add
            {
                AppearanceGadgetFavoriteSelHandler handler = mOnRecentUsedSelected;
                AppearanceGadgetFavoriteSelHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetFavoriteSelHandler desired =
                        (AppearanceGadgetFavoriteSelHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetFavoriteSelHandler>(
                        ref this.mOnRecentUsedSelected, desired, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                AppearanceGadgetFavoriteSelHandler handler = mOnRecentUsedSelected;
                AppearanceGadgetFavoriteSelHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetFavoriteSelHandler desired =
                        (AppearanceGadgetFavoriteSelHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetFavoriteSelHandler>(
                        ref this.mOnRecentUsedSelected, desired, assumed);
                }
                while (handler != assumed);
            }
        }

        /// <summary>
        /// Raised with identifier and index while an item in the recent submenu is highlighted.
        /// </summary>
        public event AppearanceGadgetFavoriteSelHandler OnRecentUsedPreSelected
        {
            add
            {
                AppearanceGadgetFavoriteSelHandler handler = mOnRecentUsedPreSelected;
                AppearanceGadgetFavoriteSelHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetFavoriteSelHandler desired =
                        (AppearanceGadgetFavoriteSelHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetFavoriteSelHandler>(
                        ref this.mOnRecentUsedPreSelected, desired, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                AppearanceGadgetFavoriteSelHandler handler = mOnRecentUsedPreSelected;
                AppearanceGadgetFavoriteSelHandler assumed;

                do
                {
                    assumed = handler;
                    AppearanceGadgetFavoriteSelHandler desired =
                        (AppearanceGadgetFavoriteSelHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<AppearanceGadgetFavoriteSelHandler>(
                        ref this.mOnRecentUsedPreSelected, desired, assumed);
                }
                while (handler != assumed);
            }
        }


        /// <summary>
        /// Each Fire method calls its subscribers synchronously on the calling thread and skips the
        /// call when the backing field is null because no one has subscribed.
        /// </summary>
        private void FireTextureItemSelectionEvent(string id)
        {
            if (mOnTextureItemSelection != null)
            {
                mOnTextureItemSelection(id);
            }
        }

        private void FireTextureItemUnPreSelectionEvent(string id)
        {
            if (mOnTextureItemUnPreselection != null)
            {
                mOnTextureItemUnPreselection(id);
            }
        }

        private void FireTextureItemPreSelectionEvent(string id)
        {
            if (mOnTextureItemPreselection != null)
            {
                mOnTextureItemPreselection(id);
            }
        }

        /// <summary>
        /// Fires the event for color changed.
        /// </summary>
        /// <param name="newColor">New color.</param>
        private void FireColorChangedEvent(Color newColor)
        {
            // mUpdatingUI is true only inside SetColor, so a change the wheel reports while
            // SetColor runs is not forwarded. Changes the wheel reports at other times reach
            // subscribers.
            if (mOnColorChanged != null && !mUpdatingUI)
            {
                mOnColorChanged(newColor);
            }
        }

        /// <summary>
        /// Fires the event for angle changed.
        /// </summary>
        /// <param name="degAngle">Angle value.</param>
        private void FireAngleChangedEvent(int degAngle)
        {
            if (mOnAngleChanged != null)
            {
                mOnAngleChanged(degAngle);
            }
        }

        /// <summary>
        /// Fires the event for scale changed.
        /// </summary>
        /// <param name="newScale">Scale value.</param>
        private void FireScaleChangedEvent(float newScale)
        {
            if (mOnScaleChanged != null)
            {
                mOnScaleChanged(newScale);
            }
        }

        /// <summary>
        /// Fires the event for favorite deleted.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        private void FireFavoriteDeletedEvent(string id, int index)
        {
            if (mOnFavoriteDeleted != null)
            {
                mOnFavoriteDeleted(id, index);
            }
        }

        /// <summary>
        /// sender is the favorites menu when this is called from the menu click handler.
        /// </summary>
        private void FireFavoriteAddedEvent(object sender)
        {
            if (mOnFavoriteAdded != null)
            {
                mOnFavoriteAdded(sender);
            }
        }

        private void FireFavoriteSelectedEvent(string id, int index)
        {
            if (mOnFavoriteSelected != null)
            {
                mOnFavoriteSelected(id, index);
            }
        }

        private void FireFavoritePreSelectedEvent(string id, int index)
        {
            if (mOnFavoritePreSelected != null)
            {
                mOnFavoritePreSelected(id, index);
            }
        }

        private void FireRecentUsedPreSelectedEvent(string id, int index)
        {
            if (mOnRecentUsedPreSelected != null)
            {
                mOnRecentUsedPreSelected(id, index);
            }
        }

        private void FireRecentUsedSelectedEvent(string id, int index)
        {
            if (mOnRecentUsedSelected != null)
            {
                mOnRecentUsedSelected(id, index);
            }
        }

        /// <summary>
        /// Gets the color of this item.
        /// </summary>
        /// <returns>Color object.</returns>
        public Color GetColor()
        {
            // After Dispose the wheel is null and black is returned as a default.
            if (mColorWheel != null)
            {
                return mColorWheel.GetColor();
            }
            else
            {
                return Color.Black; 
            }
        }

        /// <summary>
        /// Sets the color of the object.
        /// </summary>
        /// <param name="color">The color object to be set to this item.</param>
        public void SetColor(Color color)
        {
            if (mColorWheel != null)
            {
                // The flag is raised around the wheel update so that FireColorChangedEvent drops
                // any color event the update causes, and it is reset afterward so that later
                // changes are forwarded again.
                mUpdatingUI = true;
                mColorWheel.SetColor(color);
                mUpdatingUI = false;
            }
        }

        /// <summary>
        /// Sets angle in degree.
        /// </summary>
        /// <param name="degAngle">Angle value.</param>
        public void SetAngle(int degAngle)
		{
			// Moves the rotation slider. Unlike SetColor, no flag is raised here, so any
			// OnAngleChanged the slider raises for this call is forwarded to subscribers.
			if (mRotateSliderItem != null)
			{
				mRotateSliderItem.SetAngle(degAngle);
			}
		}

		/// <summary>
		/// Creates the items and layout engine.
		/// </summary>
		protected override void Compose()
		{
			// Create hud items.
			mColorWheel = new ColorWheelControl(this);
			// The same identifier appears as a string literal in
			// selectionEvents_OnSelectionEventSelectAreaPermitted, so the two must be changed
			// together.
			mColorWheel.UniqueIdentifier = "Autodesk.Catalyst.ColorWheelItem";

			// Create rotation slider.
			mRotateSliderItem = new RadialSlider(this);
			mRotateSliderItem.UniqueIdentifier = "Autodesk.Catalyst.RotateItem";
			mRotateSliderItem.ImageDefault = Plugin.Statics.RadialSlider;
			mRotateSliderItem.ImageForHighlight = Plugin.Statics.RadialSliderHl;
			// The radius is mRotationRadius, 78. UpdateBounds later centers this slider on the
			// center of the color wheel.
			mRotateSliderItem.SetRadius(mRotationRadius);

			// Create scale slider.
			mScaleSliderItem = new ScaleDiagonalSlider(this);
			mScaleSliderItem.UniqueIdentifier = "Autodesk.Catalyst.ScaleItem";
			mScaleSliderItem.ImageDefault = Plugin.Statics.ScaleSlider;
			mScaleSliderItem.ImageForHighlight = Plugin.Statics.ScaleSliderHl;

			// Set angle to 270
			mRotateSliderItem.SetAngle(270);

			// Add to items list.
			Items.Add(mColorWheel);
            // GetHitItem checks items in list order and stops at the first hit, so the order here
            // decides which item wins where they overlap: the wheel added above, then the scale
            // slider, then the rotation slider.
            Items.Add(mScaleSliderItem);
            Items.Add(mRotateSliderItem);

            // Create toolbar control.
            mToolBar = new ToolBar(Application);
            // The buttons are added left to right as appearance, favorites and pick, and only pick
            // is a toggle. UpdateMenuLocation relies on this order when it shifts the favorites
            // menu right by a third of the toolbar width, under the second button.
            AddToolBarButton(mToolBar, AppearanceGadgetNames.ToolBarAppearance, Button.DefaultStyle.Left, 
                Properties.Resources.Appearance_16x16, false);
            AddToolBarButton(mToolBar, AppearanceGadgetNames.ToolBarFavorite, Button.DefaultStyle.Middle,
                Properties.Resources.Favorite_16x16, false);
            AddToolBarButton(mToolBar, AppearanceGadgetNames.ToolBarPick, Button.DefaultStyle.Right, 
                Properties.Resources.EyeDropper_16x16, true);
            
            // Create menu control.
            mTextureMenu = new TextureMenu(new Point(0, 0), Application.ActiveDocument.DefaultWindow);
            // Favorite UI.
            mFavoriteMenu = new TextureMenu(new Point(0, 0), Application.ActiveDocument.DefaultWindow);
            // Vertical layout.
            mTextureMenu.ControlView.Layout = ControlViewLayout.Vertical;
            // Both menus start at the origin of the active document's default window, so
            // construction needs an active document. They are moved below the toolbar by
            // UpdateMenuLocation each time a toolbar click opens them.
            mFavoriteMenu.ControlView.Layout = ControlViewLayout.Vertical;
            
			// Create behavior for this control.
			var CBehavior = new HeadsUpDisplayCompositeBehavior(this);
			// The composite behavior is started in Show and ended in Hide.
			Behavior = CBehavior;

			// Assigning Bounds goes through the overridden setter and runs UpdateBounds, which
			// uses the toolbar, the wheel and both sliders, so this must come after they exist.
			// The 250 by 250 size is not kept, because UpdateBounds stores the union of the
			// laid-out parts instead.
			Bounds = new Rectangle(0, 0, 250, 250);
			// Set last so that IsComposed reports true only after layout has completed.
			mIsComposed = true;
		}

		/// <summary>
		/// Processes selection events registerred in the selection event list.
		/// </summary>
		/// <param name="selectedItem">Selected item object.</param>
		private void OnItemSelection(HeadsUpDisplayItem selectedItem)
		{
		}

        /// <summary>
        /// Gets or sets the bounds of this UI item.
        /// </summary>
        public override Rectangle Bounds
        {
            get
            {
                return base.Bounds;
            }

            set
            {
                // The value is never stored directly. Only its location is used, and the stored
                // bounds become the union of the parts placed from that location.
                UpdateBounds(value);
            }
        }

        /// <summary>
        /// Places a menu 4 units below the toolbar's bottom edge. The texture menu lines up with
        /// the toolbar's left edge and the favorites menu is shifted right by a third of the
        /// toolbar width; any other menu is ignored. Example: a toolbar at (100, 50), 120 wide and
        /// 24 high, gives (100, 78) for the texture menu and (140, 78) for favorites.
        /// </summary>
        private void UpdateMenuLocation(TextureMenu menu)
        {
            // Find position.
            Point pt = mToolBar.Bounds.Location;
            pt.Offset(0, mToolBar.Bounds.Height + 4);
            if (menu == mTextureMenu)
            {
                mTextureMenu.UpdatePosition(pt);
            }
            else if (menu == mFavoriteMenu)
            {
                pt.Offset(mToolBar.Bounds.Size.Width / 3, 0);
                mFavoriteMenu.UpdatePosition(pt);
            }
        }

        /// <summary>
        /// Lays out every part from the location of bounds alone, and the width and height of
        /// bounds are not used. The toolbar is anchored first because the final union reads its new
        /// bounds.
        /// </summary>
        private void UpdateBounds(Rectangle bounds)
        {
            // Anchor at this location.
            mToolBar.SetLocation(bounds.Location);

            // Center on toolbar
            Size s = mColorWheel.Extents.Size;
            // Top-left corner of the wheel: centered horizontally under the toolbar, and below it
            // by half the rotation slider's height plus 8. Example: anchor (0, 0), toolbar 120 by
            // 24, wheel 80 wide, slider 200 high gives (20, 132). The division is integer
            // division, so odd differences round toward zero.
            var CenterPoint = bounds.Location;
            CenterPoint.Offset((mToolBar.Bounds.Size.Width - s.Width) / 2, mToolBar.Bounds.Size.Height +
                mRotateSliderItem.Bounds.Height / 2 + 8);
            // Center color wheel circle.
            mColorWheel.Extents = new Rectangle(CenterPoint, mColorWheel.Extents.Size);

            // Center radial slider.
            Point rRadialCenter = new Point(CenterPoint.X + s.Width / 2, CenterPoint.Y + s.Height / 2);
            // The rotation slider is centered on the center of the wheel; with the example above
            // and an 80 by 80 wheel, that is (60, 172).
            mRotateSliderItem.SetCenter(rRadialCenter);

            // Center scale slider.
            // To Left, Center of color wheel.
            Point rScaleCenter = CenterPoint;
            // The scale slider's starting location is the wheel's top-left point moved left by the
            // slider's own width, which places the slider to the left of the wheel.
            rScaleCenter.Offset(-mScaleSliderItem.Bounds.Size.Width, 0);
            mScaleSliderItem.SetOriginalLocation(rScaleCenter);

            // Hide any open menu.
            if (mTextureMenu.IsShowing())
            {
                // Open menus are hidden because their positions were computed from the old toolbar
                // location.
                mTextureMenu.Hide();
            }
            if (mFavoriteMenu.IsShowing())
            {
                mFavoriteMenu.Hide();
            }

            // Adjust extent
            var extMe = mColorWheel.Extents;
            // Inflate grows the wheel rectangle by the slider's width on the left and right and by
            // its height on the top and bottom, so the rectangle becomes larger by twice each. The
            // unions with the scale slider and the toolbar then give the gadget's overall bounds.
            extMe.Inflate(mRotateSliderItem.Bounds.Size);
            extMe = Rectangle.Union(extMe, mScaleSliderItem.Bounds);
            var r = Rectangle.Union(extMe, mToolBar.Bounds);

            // Writes base.Bounds directly, because assigning Bounds here would call UpdateBounds
            // again.
            base.Bounds = r;

            this.Invalidate();
        }

        /// <summary>
		/// The function for showing this ui element.
		/// </summary>
		public override void Show()
		{
			// Does nothing if the gadget is already showing, so a repeated call neither adds the
			// overlay twice nor subscribes the handlers twice.
			if (!IsShowing())
			{
				Invalidate();
				// Binds to whichever document is active at the moment of showing, and Hide clears
				// both of these references.
				Document = Application.ActiveDocument;
				Window = Application.ActiveDocument.DefaultWindow;

				Window.HeadsUpDisplays.Add(this);
				if( Behavior != null )
				{
          Behavior.Begin();
				}
				// mIsShowing is set before Advise, so the selection handlers that check IsShowing
				// already see true when they start receiving events.
				mIsShowing = true;
				                
                mToolBar.Show();
                // Subscribes to the menus, the wheel, the sliders, the toolbar and the
                // application's selection events. UnAdvise in Hide removes each of these
                // subscriptions.
                Advise();
			}
		}
		
		/// <summary>
		/// Hides this UI element.
		/// </summary>
		public override void Hide()
		{
			// Acts only while showing, so each UnAdvise pairs with one earlier Advise.
			if (IsShowing())
			{
                // Open menus are hidden first, so none stays on screen after the toolbar is gone.
                if (mFavoriteMenu.IsShowing())
                {
                    mFavoriteMenu.Hide();
                }

                if (mTextureMenu.IsShowing())
                {
                    mTextureMenu.Hide();
                }

		        if( Behavior != null )
		        {
              Behavior.End();
		        }
				// Removes the overlay from the same window it was added to in Show, before that
				// reference is cleared.
				Window.HeadsUpDisplays.Remove(this);
		        Window = null;
                Document = null;
				mIsShowing = false;

                mToolBar.Hide();
                // Detaches every handler that Advise attached, so clicks and selection queries no
                // longer reach this gadget while it is hidden.
                UnAdvise();
			}
		}

		/// <summary>
		/// The function returns the visibility state.
		/// </summary>
		/// <returns>Visibility of this UI object.</returns>
		public override bool IsShowing()
		{
			return mIsShowing;
		}

        /// <summary>
        /// Draws this on the overlay.
        /// </summary>
        /// <param name="context">Draw context object.</param>
        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            // Only a model draw context is handled. With any other context type nothing is drawn,
            // not even the base drawing.
            var ModelDrawContext = context as Model.Objects.ModelHeadsUpDisplayDrawContext;
            if (ModelDrawContext != null)
            {
                base.Draw(context);
                if (mColorWheel != null)
                {
                    // Push attributes onto the stack here.
                    foreach (var attr in mAttributes)
                    {
                        // Each attribute is pushed in collection order, and the loop below pops
                        // the same number, so the stack stays balanced and the attributes affect
                        // only the wheel's drawing.
                        ModelDrawContext.PushAttribute(attr);
                    }
                    mColorWheel.Draw(context);

                    // Forget the attributes we just pushed on the stack here.
                    foreach (var attr in mAttributes)
                    {
                        // PopAttribute takes no argument, so the loop supplies only the count: one
                        // pop for each attribute pushed.
                        ModelDrawContext.PopAttribute();
                    }
                }

                if (mRotateSliderItem != null)
                {
                    // The sliders are drawn after the wheel and outside the pushed attributes,
                    // each given the model context directly.
                    mRotateSliderItem.Draw(ModelDrawContext);
                }

                if (mScaleSliderItem != null)
                {
                    mScaleSliderItem.Draw(ModelDrawContext);
                }
            }
        }

        /// <summary>
        /// Gets the display list for drawing; this control uses none.
        /// </summary>
        /// <param name="modelDrawContext">Drawing context object.</param>
        /// <returns>Always null.</returns>
        protected override Display.Renderer.DisplayList GetDrawDisplayList(Model.Objects.ModelHeadsUpDisplayDrawContext modelDrawContext)
        {
            // Returns null; Draw renders the parts itself instead.
            return null;
        }

        /// <summary>
        /// Returns a hit target object.
        /// </summary>
        /// <param name="point">Test screen position.</param>
        /// <returns>Selected target object.</returns>
        public override HeadsUpDisplayItem GetHitItem(Point point)
        {
            // Returns the first item in Items whose area contains the point, or null when none
            // does.
            HeadsUpDisplayItem hitItem = null;

            // Get the item.
            Point pt = point;
            // The point is offset by the gadget's own location before testing. Example: with
            // Bounds at (10, 20), the point (5, 5) is tested as (15, 25).
            pt.Offset(Bounds.Location);
            foreach (HeadsUpDisplayItem item in Items)
            {
                // Items that cast to the ScaleBar Slider type are tested by rectangle containment
                // against whichever slider field they match, and every other item is tested with
                // the wheel's own hit test.
                var slider = item as Autodesk.Catalyst.Components.OverlayControls.ScaleBar.Slider;
                if (slider != null)
                {
                    if (mRotateSliderItem == item)
                    {
                        Rectangle SliderBounds = mRotateSliderItem.Bounds;
                        if (SliderBounds.Contains(pt))
                        {
                            if (slider != null)
                            {
                                hitItem = mRotateSliderItem;
                                break;
                            }
                        }
                    }

                    if (mScaleSliderItem == item)
                    {
                        if (mScaleSliderItem.Bounds.Contains(pt))
                        {
                            if (slider != null)
                            {
                                hitItem = mScaleSliderItem;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    var colorwheelControl = item as ColorWheelControl;
                    if ( (colorwheelControl != null) )
                    {
                        // The wheel decides hits with its own ItemHitTest rather than a rectangle
                        // check.
                        if (colorwheelControl.ItemHitTest(pt))
                        {
                            hitItem = mColorWheel;
                            break;
                        }
                    }
                }
            }
            return hitItem;
        }

        /// <summary>
        /// Advise the events.
        /// </summary>
        private void Advise()
        {
            // Both menus share one click handler, which tells them apart through the menu that
            // holds the clicked item.
            if (mTextureMenu != null)
            {
                mTextureMenu.OnCtxMenuItemClicked += new CtxMenuHandler(mTextureMenu_OnCtxMenuItemClicked);
            }
            if (mFavoriteMenu != null)
            {
                mFavoriteMenu.OnCtxMenuItemClicked += new CtxMenuHandler(mTextureMenu_OnCtxMenuItemClicked);
            }

            // Event manager.
            var SelectionEvent = Application.EventManager.SelectionEvents;
            // If the event manager has no selection events, no selection handlers are attached
            // here, and UnAdvise skips them in the same way.
            if (SelectionEvent != null)
            {
                // The four drag handlers are attached together with the selection and highlight
                // handlers below, and UnAdvise detaches the same set.
                SelectionEvent.OnSelectionEventDragBegin += new Framework.Events.DragEventContextHandler(
                    selectionEvents_OnSelectionEventDragBegin);
                SelectionEvent.OnSelectionEventDragPermitted += new Framework.Events.DragEventQueryContextHandler(
                    selectionEvents_OnSelectionEventDragPermitted);
                SelectionEvent.OnSelectionEventDragEnd += new Framework.Events.DragEventEndContextHandler(
                    selectionEvents_OnSelectionEventDragEnd);
                SelectionEvent.OnSelectionEventDragMove += new Framework.Events.DragEventContextHandler(
                    selectionEvents_OnSelectionEventDragMove);

                // Selection events.
                SelectionEvent.OnSelectionEventSelectPermitted += new Framework.Events.SelectionEventQueryContextHandler(
                    OnSelectionEventSelectPermitted);

                // Hilight events.
                SelectionEvent.OnSelectionEventPreSelectPermitted += new Framework.Events.SelectionEventQueryContextHandler(
                    selectionEvents_OnSelectionEventPreSelectPermitted);

                // UnHilight events.
                SelectionEvent.OnSelectionEventUnPreSelectPermitted += new Framework.Events.SelectionEventQueryContextHandler(
                    selectionEvents_OnSelectionEventUnPreSelectPermitted);

                // Select area events.
                SelectionEvent.OnSelectionEventSelectAreaPermitted += new Framework.Events.SelectAreaEventQueryContextHandler(
                    selectionEvents_OnSelectionEventSelectAreaPermitted);
            }

            // Color wheel control.
            if (mColorWheel != null)
            {
                // Wheel changes arrive as a plain EventHandler and are forwarded as OnColorChanged
                // through mColorWheel_OnColorChanged.
                mColorWheel.OnColorChanged += new EventHandler(mColorWheel_OnColorChanged);
            }

            // Slider.
            if (mRotateSliderItem != null)
            {
                // Slider angles go through mRotateSliderItem_OnAngleChanged, which applies the 0
                // through 359 range check.
                mRotateSliderItem.OnAngleChanged += new AngleChangedEventHandler(
                    mRotateSliderItem_OnAngleChanged);
            }

            // Slider.
            if (mScaleSliderItem != null)
            {
                mScaleSliderItem.OnScaleChanged += new ScaleChangedEventHandler(
                    mScaleSliderItem_OnScaleChanged);
            }

            // Toolbar button event.
            if (mToolBar != null)
            {
                // All three toolbar buttons report through this one event and are told apart by
                // their identifiers.
                mToolBar.OnBtnClick += new EventHandler(mToolBar_OnBtnClick);
            }
        }

        /// <summary>
        /// Unadvise the event.
        /// </summary>
        private void UnAdvise()
        {
            // Each removal builds a new delegate over the same method and target, and delegate
            // equality compares these, so it detaches the handler that Advise added.
            if (mTextureMenu != null)
            {
                mTextureMenu.OnCtxMenuItemClicked -= new CtxMenuHandler(mTextureMenu_OnCtxMenuItemClicked);
            }
            if (mFavoriteMenu != null)
            {
                mFavoriteMenu.OnCtxMenuItemClicked -= new CtxMenuHandler(mTextureMenu_OnCtxMenuItemClicked);
            }

            // Event manager.
            var SelectionEvent = Application.EventManager.SelectionEvents;
            if (SelectionEvent != null)
            {
                SelectionEvent.OnSelectionEventDragBegin -= new Framework.Events.DragEventContextHandler(
                    selectionEvents_OnSelectionEventDragBegin);
                SelectionEvent.OnSelectionEventDragPermitted -= new Framework.Events.DragEventQueryContextHandler(
                    selectionEvents_OnSelectionEventDragPermitted);
                SelectionEvent.OnSelectionEventDragEnd -= new Framework.Events.DragEventEndContextHandler(
                    selectionEvents_OnSelectionEventDragEnd);
                SelectionEvent.OnSelectionEventDragMove -= new Framework.Events.DragEventContextHandler(
                    selectionEvents_OnSelectionEventDragMove);

                // Selection events.
                SelectionEvent.OnSelectionEventSelectPermitted -= new Framework.Events.SelectionEventQueryContextHandler(
                    OnSelectionEventSelectPermitted);

                // Hilight events.
                SelectionEvent.OnSelectionEventPreSelectPermitted -= new Framework.Events.SelectionEventQueryContextHandler(
                    selectionEvents_OnSelectionEventPreSelectPermitted);

                // UnHilight events.
                SelectionEvent.OnSelectionEventUnPreSelectPermitted -= new Framework.Events.SelectionEventQueryContextHandler(
                    selectionEvents_OnSelectionEventUnPreSelectPermitted);

                // Select area events.
                SelectionEvent.OnSelectionEventSelectAreaPermitted -= new Framework.Events.SelectAreaEventQueryContextHandler(
                    selectionEvents_OnSelectionEventSelectAreaPermitted);
            }

            // Color wheel control.
            if (mColorWheel != null)
            {
                mColorWheel.OnColorChanged -= new EventHandler(mColorWheel_OnColorChanged);
            }

            // Slider.
            if (mRotateSliderItem != null)
            {
                mRotateSliderItem.OnAngleChanged -= new AngleChangedEventHandler(
                    mRotateSliderItem_OnAngleChanged);
            }

            // Slider.
            if (mScaleSliderItem != null)
            {
                mScaleSliderItem.OnScaleChanged -= new ScaleChangedEventHandler(
                    mScaleSliderItem_OnScaleChanged);
            }

            // Toolbar button event.
            if (mToolBar != null)
            {
                mToolBar.OnBtnClick -= new EventHandler(mToolBar_OnBtnClick);
            }
        }

        /// <summary>
        /// Event for the toolbar button event .
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="args">Argument.</param>
        private void mToolBar_OnBtnClick(object sender, EventArgs args)
        {
            // Clicks from anything that is not a Button are ignored.
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }

            // The appearance and favorites buttons toggle their menus open and closed, and a menu
            // with no rows is never opened.
            if (btn.UniqueIdentifier == AppearanceGadgetNames.ToolBarAppearance)
            {
                if (mTextureMenu.IsShowing())
                {
                    mTextureMenu.Hide();
                }
                else
                {
                    if (mTextureMenu.ControlView.TotalRows > 0)
                    {
                        // The menu is positioned just before it is shown so that it follows the
                        // toolbar's current location.
                        UpdateMenuLocation(mTextureMenu);
                        mTextureMenu.Show();
                    }
                }
            }
            else if (btn.UniqueIdentifier == AppearanceGadgetNames.ToolBarFavorite)
            {
                if (mFavoriteMenu.IsShowing())
                {
                    mFavoriteMenu.Hide();
                }
                else
                {
                    if (mFavoriteMenu.ControlView.TotalRows > 0)
                    {
                        UpdateMenuLocation(mFavoriteMenu);
                        mFavoriteMenu.Show();
                    }
                }
            }
            else if (btn.UniqueIdentifier == AppearanceGadgetNames.ToolBarPick)
            {
                // The pick button raises the texture selection event with its own identifier, so
                // subscribers receive that identifier rather than a texture's.
                FireTextureItemSelectionEvent(btn.UniqueIdentifier);
            }
        }

        /// <summary>
        /// Occurs when the item is clicked.
        /// </summary>
        /// <param name="sender">Menu item.</param>
        private void mTextureMenu_OnCtxMenuItemClicked(object sender)
        {
            if (sender != null)
            {
                // menu is null when the clicked item's display is not a TextureMenu.
                FwMenuItem menuItem = sender as FwMenuItem;
                TextureMenu menu = menuItem.HeadsUpDisplay as TextureMenu;
                
                // Delete-button items are checked first, and the general menu-item branch below is
                // reached only for other items.
                if (sender is FwMenuDeleteButtonItem)
                {
                    // Favorite menu.
                    FwMenuDeleteButtonItem deletebtn = sender as FwMenuDeleteButtonItem;
                    // When the click completed a delete, subscribers get the item's index first,
                    // and then the item is removed from the window that holds it.
                    if (deletebtn.IsDeletePerformed)
                    {
                        // IndexOf on the listed rows returns -1 if the item is not among them.
                        int index = menu.ControlView.ToList().IndexOf(deletebtn);
                        FireFavoriteDeletedEvent(deletebtn.UniqueIdentifier, index);
                        (deletebtn.HeadsUpDisplay as CtxMenuWindow).RemoveItem(deletebtn);
                    }
                    else
                    {
                        // A plain click on a delete-button item counts as a favorite selection
                        // when it sits in the favorites submenu or in the favorites menu itself;
                        // anywhere else it is treated as a texture selection.
                        if ((menu != null) && (menu.ParentMenuItem != null)
                            && (menu.ParentMenuItem.UniqueIdentifier == AppearanceGadgetNames.TextureMenuFavorites))
                        {
                            int index = menu.ControlView.ToList().IndexOf(deletebtn);
                            FireFavoriteSelectedEvent(deletebtn.UniqueIdentifier, index);
                        }
                        else if (menu == mFavoriteMenu)
                        {
                            int index = menu.ControlView.ToList().IndexOf(deletebtn);
                            FireFavoriteSelectedEvent(deletebtn.UniqueIdentifier, index);
                        }
                        else
                        {
                            FireTextureItemSelectionEvent(deletebtn.UniqueIdentifier);
                        }
                    }
                }
                else if (sender is FwMenuItem)
                {
                    // Recently used menu.
                    if ((menu != null) && (menu.ParentMenuItem != null) 
                        && (menu.ParentMenuItem.UniqueIdentifier == AppearanceGadgetNames.TextureMenuRecent))
                    {
                        // For a recent item the recent event fires first. The item then still
                        // reaches the check below, so one click raises both the recent event and
                        // either the texture selection or the favorite-added event.
                        int index = menu.ControlView.ToList().IndexOf(menuItem);
                        FireRecentUsedSelectedEvent(menuItem.UniqueIdentifier, index);
                    }

                    // Texture menu.
                    FwMenuItem item = sender as FwMenuItem;

                    // The add-to-favorites item passes the favorites menu, not the clicked item,
                    // to OnFavoriteAdded.
                    if (item.UniqueIdentifier == AppearanceGadgetNames.TextureMenuAddFavorites)
                    {
                        FireFavoriteAddedEvent(mFavoriteMenu);
                    }
                    else
                    {
                        FireTextureItemSelectionEvent(item.UniqueIdentifier);
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for the wheel control.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Argument.</param>
        private void mColorWheel_OnColorChanged(object sender, EventArgs e)
        {
            // sender is used only for the null check; the color is read back from the wheel field.
            if (sender != null)
            {
                Color newColor = mColorWheel.GetColor();
                FireColorChangedEvent(newColor);
            }
        }

        /// <summary>
        /// Event handler for value changed events.
        /// </summary>
        /// <param name="newAngle">The size of the value change.</param>
        private void mRotateSliderItem_OnAngleChanged(int newAngle)
        {
            // Angles outside 0 through 359 are dropped rather than wrapped, so a slider reporting
            // 360 or a negative value raises nothing.
            if ((newAngle >= 0) && (newAngle < 360))
            {
                FireAngleChangedEvent(newAngle);
            }
        }

        /// <summary>
        /// Event handler for value changed events.
        /// </summary>
        /// <param name="newScale">The size of the value change.</param>
        private void mScaleSliderItem_OnScaleChanged(float newScale)
        {
            // Scale values are forwarded without a range check.
            FireScaleChangedEvent(newScale);
        }

        /// <summary>
        /// EventHandler for OnSelectionEventSelectAreaPermitted
        /// </summary>
        /// <param name="context">Event context</param>
        private void selectionEvents_OnSelectionEventSelectAreaPermitted(Framework.Events.SelectAreaEventQueryContext context)
        {
            // While showing, an area selection is refused when the active selection is the color
            // wheel, recognized by its identifier string, or the rotation slider, recognized by
            // reference. The scale slider is not part of this test.
            if( IsShowing() )
            {
                if (context != null)
                {
                    if( (Application.EventManager.SelectionEvents.ActiveSelection != null )
                        &&  (Application.EventManager.SelectionEvents.ActiveSelection.PathedObject != null) )
                    {
                        var selObj = Application.EventManager.SelectionEvents.ActiveSelection.PathedObject.Object as HeadsUpDisplayItem;
                        if (selObj != null)
                        {
                            if ((selObj.UniqueIdentifier == "Autodesk.Catalyst.ColorWheelItem")
                                || (selObj == mRotateSliderItem))
                            {
                                context.IsPermitted = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// EventHandler for OnSelectionEventSelectPermitted
        /// </summary>
        /// <param name="context">Event context</param>
        private void OnSelectionEventSelectPermitted(Framework.Events.SelectionEventQueryContext context)
        {
            // Claims any selection that lands on one of the three items in Items. The
            // application's own selection is refused and the context is marked handled.
            if ((context != null) && (context.Handled == false))
            {
                // Only heads-up items are considered; any other selected object passes through
                // untouched.
                var HUDItem = context.Selection.PathedObject.Object as HeadsUpDisplayItem;
                if (HUDItem != null)
                {
                    // Items holds only the wheel and the two sliders, so menu items are not
                    // matched here.
                    if (Items.Contains(HUDItem))
                    {
                        // If user picked very close to this hud item selection
                        // This means that user wants to perform some operation on hudItem
                        OnItemSelection(HUDItem);
                        // IsPermitted false stops the application from selecting the item, and
                        // Handled true marks the query as dealt with.
                        context.IsPermitted = false;
                        context.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for OnSelectionEventPreSelectPermitted.
        /// </summary>
        /// <param name="context">Event context</param>
        private void selectionEvents_OnSelectionEventPreSelectPermitted(Framework.Events.SelectionEventQueryContext context)
        {
            // Sends the highlighting of a menu item to one of several events, tested in order. An
            // item whose menu chain reaches the texture menu raises texture preselection even if a
            // later test would also match. Then come favorites-menu items, favorites-submenu items
            // and recent-submenu items, each with an index. Any other menu item falls back to
            // texture preselection.
            if ((context != null) && (context.Handled == false))
            {
                var HUDItem = context.Selection.PathedObject.Object as HeadsUpDisplayItem;
                if (HUDItem != null)
                {
                    if (HUDItem is FwMenuItem)
                    {
                        TextureMenu menu = HUDItem.HeadsUpDisplay as TextureMenu;
                        if (IsTextureMneuItem(HUDItem))
                        {
                            FireTextureItemPreSelectionEvent(HUDItem.UniqueIdentifier);
                        }
                        else if (menu == mFavoriteMenu)
                        {
                            // The index is the item's position among the menu's listed rows, or -1
                            // if it is not found.
                            int index = menu.ControlView.ToList().IndexOf(HUDItem as FwMenuItem);
                            FireFavoritePreSelectedEvent(HUDItem.UniqueIdentifier, index);
                        }
                        else if ((menu != null) && (menu.ParentMenuItem != null) 
                            && (menu.ParentMenuItem.UniqueIdentifier == AppearanceGadgetNames.TextureMenuFavorites))
                        {
                            int index = menu.ControlView.ToList().IndexOf(HUDItem as FwMenuItem);
                            FireFavoritePreSelectedEvent(HUDItem.UniqueIdentifier, index);
                        }
                        else if ((menu != null) && (menu.ParentMenuItem != null) 
                            && (menu.ParentMenuItem.UniqueIdentifier == AppearanceGadgetNames.TextureMenuRecent))
                        {
                            int index = menu.ControlView.ToList().IndexOf(HUDItem as FwMenuItem);
                            FireRecentUsedPreSelectedEvent(HUDItem.UniqueIdentifier, index);
                        }
                        else
                        {
                            FireTextureItemPreSelectionEvent(HUDItem.UniqueIdentifier);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determines if hud item is texture menu item.
        /// </summary>
        /// <param name="hudItem">HUD menu item.</param>
        /// <returns>Yes or no.</returns>
        private bool IsTextureMneuItem(HeadsUpDisplayItem hudItem)
        {
            // Walks from the item's menu up through each Parent that is also a TextureMenu and
            // returns true on reaching mTextureMenu. The walk stops at the first parent that is
            // not a TextureMenu. Example: an item in a submenu whose Parent is the texture menu
            // returns true on the second step.
            if ((hudItem != null) && (hudItem is FwMenuItem))
            {
                // Loop through all of the parents looking for a hit.
                for (TextureMenu textureMenu = hudItem.HeadsUpDisplay as TextureMenu; textureMenu != null;
                    textureMenu = textureMenu.Parent as TextureMenu)
                {
                    if (textureMenu == mTextureMenu)
                    {
                        // Found it.
                        return true;
                    }
                }
            }

            // Also reached for a null item or one that is not a menu item.
            return false;
        }

        /// <summary>
        /// Event handler for OnSelectionEventUnPreSelectPermitted.
        /// </summary>
        /// <param name="context">Event context</param>
        private void selectionEvents_OnSelectionEventUnPreSelectPermitted(Framework.Events.SelectionEventQueryContext context)
        {
            // Only items under the texture menu raise an unpreselect event. Favorites and recent
            // items raise none, and a null or non-menu object makes IsTextureMneuItem return
            // false.
            if ((context != null) && (context.Handled == false))
            {
                var HUDItem = context.Selection.PathedObject.Object as HeadsUpDisplayItem;
                // Get texture menu item.
                if (IsTextureMneuItem(HUDItem))
                {
                    FireTextureItemUnPreSelectionEvent(HUDItem.UniqueIdentifier);
                }
            }
        }

        /// <summary>
        /// Event handler for OnSelectionEventDragBegin
        /// </summary>
        /// <param name="context">Event context</param>
        private void selectionEvents_OnSelectionEventDragBegin(Framework.Events.DragEventContext context)
        {
        }

        /// <summary>
        /// Event handler for OnSelectionEventDragPermitted
        /// </summary>
        /// <param name="context">Event context</param>
        private void selectionEvents_OnSelectionEventDragPermitted(Framework.Events.DragEventQueryContext context)
        {

        }

        /// <summary>
        /// Event handler for OnSelectionEventDragEnd
        /// </summary>
        /// <param name="context">Event context</param>
        private void selectionEvents_OnSelectionEventDragEnd(Framework.Events.DragEventEndContext context)
        {
        }

        /// <summary>
        /// Event handler for OnSelectionEventDragMove
        /// </summary>
        /// <param name="context">Event context</param>
        private void selectionEvents_OnSelectionEventDragMove(Framework.Events.DragEventContext context)
        {
        }
    }
}
