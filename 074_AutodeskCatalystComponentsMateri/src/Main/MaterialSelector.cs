namespace Autodesk.Catalyst.Components.MaterialSelector.Main
{
    using System.Drawing;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.OverlayControls;
    using Autodesk.Catalyst.Components.OverlayControls.Controls;
    using Autodesk.Catalyst.Components.OverlayControls.Windows;
    using Window = Autodesk.Catalyst.Components.OverlayControls.Windows.Window;

    /// <summary>
    /// Materials Selection HUD
    /// </summary>
    public class MaterialSelector : Window
    {
        /// <summary>
        /// The appearance gadget for the appearance palette.
        /// </summary>
        private AppearanceGadget mAppearanceGadget;

        /// <summary>
        /// The button for closing the material selector.
        /// </summary>
        private Button mCloseButton;

        /// <summary>
        /// The button for selecting the move item.
        /// </summary>
        private Button mMoveGrip;

        /// <summary>
        /// The HUD is being shown.
        /// </summary>
        private bool mIsShowing = false;

        /// <summary>
        /// Gets the close button for the material selector.
        /// </summary>
        public Button CloseButton
        {
            get
            {
                return this.mCloseButton;
            }
        }

        /// <summary>
        /// Gets the AppearanceGadget.
        /// </summary>
        public AppearanceGadget AppearanceGadget
        {
            get
            {
                return this.mAppearanceGadget;
            }
        }

        /// <summary>
        /// Constructs a MaterialSelector.
        /// </summary>
        /// <param name="app">The application the window is being created in.</param>
        public MaterialSelector(Application app) : 
            base(app)
        {
            // Compose runs here so the buttons and gadget exist before Bounds can be set.
            Compose();
        }

        /// <summary>
        /// Compose the window.
        /// </summary>
        /// <see cref="HeadsUpDisplay.Compose"/>
        protected override void Compose()
        {
            this.mMoveGrip = new Button(this);
            this.mMoveGrip.SetBackgroundImages(Plugin.Statics.MS_Grip, Plugin.Statics.MS_Grip);
            (this.mMoveGrip as HeadsUpDisplayItem).UniqueIdentifier = "Autodesk.Catalyst.MoveItem";

            // Grip and close button are found by their unique identifiers.
            this.mCloseButton = new Button(this);
            this.mCloseButton.SetBackgroundImages(Plugin.Statics.MS_Close, Plugin.Statics.MS_Close);
            (this.mCloseButton as HeadsUpDisplayItem).UniqueIdentifier = "Autodesk.Catalyst.CloseItem";
           
            this.mAppearanceGadget = new AppearanceGadget(Application);

            HeadsUpDisplayCompositeBehavior mHUDBehavior = new HeadsUpDisplayCompositeBehavior(this);
            HeadsUpDisplayDragUsingMouseButtonBehavior dragOnDragGripBehavior = new HeadsUpDisplayDragUsingMouseButtonBehavior(this);
            // Only a drag that starts on the grip moves the window.
            dragOnDragGripBehavior.GripItem = (this.mMoveGrip as HeadsUpDisplayItem);
                mHUDBehavior.AddBehavior(dragOnDragGripBehavior);
            // Begin and End on this behavior are called from Show and Hide.
            this.Behavior = mHUDBehavior;
        }

        /// <summary>
        /// Gets or sets the bounds of the HUD.
        /// </summary>
        public override Rectangle Bounds 
        { 
            get
            {
                return base.Bounds;
            }

            set
            {
                this.UpdateBounds(value);
            }
        }

        /// <summary>
        /// Updates the bounds of the HUD based on a rectangle of the positions/size.
        /// </summary>
        /// <param name="bounds">The requested bounds of the HUD.</param>
        private void UpdateBounds(Rectangle bounds)
        {
            Rectangle client = Application.ActiveDocument.DefaultWindow.ClientWindowRectangle;
            // Before the first layout the base width is zero, so the width is worked out from the
            // parts: toolbar + 4 gap + grip + 2 gap + close, plus 40 spare.
            int width = (base.Bounds.Width == 0) ? mAppearanceGadget.ToolBar.Bounds.Width + 4 + mMoveGrip.Extents.Width + 2 + mCloseButton.Extents.Width + 40 : bounds.Width + 40;

            Point position = bounds.Location;
            // X is clamped to [0, client width - width]; Max is applied last, so a client narrower
            // than the window pins it to 0.
            position.X = System.Math.Min(client.Size.Width - width, position.X);
            position.X = System.Math.Max(0, position.X);
            position.Y = System.Math.Min(client.Size.Height - mAppearanceGadget.ToolBar.Bounds.Height, position.Y);
            // Y is kept at least 120 from the top, and this floor wins over the bottom limit when
            // the client is short.
            position.Y = System.Math.Max(120, position.Y);

            mAppearanceGadget.Bounds = new Rectangle(position, mAppearanceGadget.Bounds.Size);

            // The grip sits 4 pixels right of the toolbar and the close button 2 pixels right of
            // the grip.
            Point originXPosition = mAppearanceGadget.ToolBar.Bounds.Location;
            originXPosition.Offset(mAppearanceGadget.ToolBar.Bounds.Width + 4, 0);
            mMoveGrip.SetLocation(originXPosition);

            Point close = originXPosition;
            close.Offset(mMoveGrip.Extents.Width + 2, 0);
            mCloseButton.SetLocation(close);

            // The stored bounds are the union of toolbar, grip and close button, not the requested
            // rectangle.
            base.Bounds = Rectangle.Union(Rectangle.Union(mCloseButton.Extents, mMoveGrip.Extents), mAppearanceGadget.ToolBar.Bounds);   
        }

        /// <summary>
        /// Updates the appearance gadget position.
        /// </summary>
        private void UpdateAppearanceGadgetPosition()
        {
            Point screenPoint = this.Bounds.Location;
            mAppearanceGadget.Bounds = new Rectangle(screenPoint, mAppearanceGadget.Bounds.Size);
        }

        /// <summary>
        /// Hides the HUD if the window is showing
        /// </summary>
        /// <see cref="HeadsUpDisplay.IsShowing"/>
        public override void Hide()
        {
            // The mIsShowing flag keeps Hide from running twice; End must come before the window
            // reference is cleared.
            if (this.mIsShowing)
            {
                if (null != Behavior)
                {
                    Behavior.End();
                }

                mAppearanceGadget.Hide();
                Window.HeadsUpDisplays.Remove(this);
                Window.Draw();

                // The window and document are cleared, so Window must not be used while the HUD is
                // hidden.
                Window = null;
                Document = null;

                this.mIsShowing = false;
            }
        }

        /// <summary>
        /// Shows the HUD if it is currently in a hidden state
        /// </summary>
        /// <see cref="HeadsUpDisplay.IsShowing"/>
        public override void Show()
        {
            if (!this.mIsShowing)
            {
                //need to force first draw because of validation logic
                Invalidate();

                mAppearanceGadget.Show();
                Document = Application.ActiveDocument;
                Window = Application.ActiveDocument.DefaultWindow;
                // Window must be set before it is registered and before Behavior.Begin.
                Window.HeadsUpDisplays.Add(this);
                if (null != Behavior)
                {
                    Behavior.Begin();
                }

                this.mIsShowing = true;
                Window.Draw();
            }
        }

        /// <summary>
        /// Draw the HeadsUpDisplay into a given draw context.
        /// </summary>
        /// <param name="context">The draw context being used to draw.</param>
        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            Autodesk.Catalyst.Components.Model.Objects.ModelHeadsUpDisplayDrawContext mContext = context as Autodesk.Catalyst.Components.Model.Objects.ModelHeadsUpDisplayDrawContext;
            // Only the model draw context is handled; other contexts draw nothing. The toolbar is
            // drawn by the gadget itself.
            if (mContext != null)
            {
                PushDefaultAttributes(mContext);

                this.mMoveGrip.Draw(mContext);
                this.mCloseButton.Draw(mContext);

                PopDefaultAttributes(mContext);
            }
        }

        /// <summary>
        /// Gets whether the HUD is currently being shown.
        /// </summary>
        /// <returns>Returns true if the HUD is being shown.</returns>
        public override bool IsShowing()
        {
            return this.mIsShowing;
        }

        /// <summary>
        /// Gets the HUD that was hit at a specific point.
        /// </summary>
        /// <param name="point">The point that was hit on the HUD.</param>
        /// <returns>Returns the HUD that was hit at the given point or null if point was not hit.</returns>
        public override HeadsUpDisplayItem GetHitItem(Point point)
        {
            Point buttonPoint = new Point(point.X, point.Y);
            // The point is shifted by the HUD's top-left corner to match the item extents; the
            // grip is checked first, so it wins where the two overlap.
            buttonPoint.Offset(Bounds.Left, Bounds.Top);
            
            if (this.mMoveGrip.Extents.Contains(buttonPoint))
            {
                return this.mMoveGrip;
            }
            else if (this.mCloseButton.Extents.Contains(buttonPoint))
            {
                return this.mCloseButton;
            }

            return null;
        }
    }
}
