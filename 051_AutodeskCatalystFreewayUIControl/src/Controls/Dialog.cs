/*
 * Shows a heads-up-display dialog frame that holds child controls in a one-column vertical stack
 * below a banner with close and OK buttons. Layout is deferred: setting Bounds, Invalidate or
 * RefreshLayout raises a flag, and the next Show or Draw runs PerformLayout once to place the
 * control view, size the banner and frame around it, and shift the whole dialog to fit the window.
 * Show binds to the active document's default window, installs behaviors, adds the dialog to the
 * window's display list and subscribes to the banner buttons. Hide undoes those steps in reverse
 * and asks each dialog element to close. A button click raises OnOK or OnClosed before hiding.
 */
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Autodesk.Catalyst.Components.OverlayControls.Windows;
using Size = System.Drawing.Size;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    public class Dialog : FrameWindow, ISingleActiveElemParent
    {
        /// <summary>
        /// Holds the child controls, is created once in the constructor, and is walked by Hide,
        /// RefreshLayout and DeactivateOtherSAElems.
        /// </summary>
        protected ControlView mControlView;

        /// <summary>
        /// Guards Show and Hide so that the display list entry and button subscriptions are added
        /// and removed only once per show.
        /// </summary>
        protected bool mShowing;

        /// <summary>
        /// Space added around the control view when PerformLayout computes the banner width and
        /// frame size.
        /// </summary>
        protected Margins mPadding;

        /// <summary>
        /// Dirty flag for layout. PerformLayout runs only while it is true and clears it when done.
        /// </summary>
        protected bool mPerformLayout;

        public event EventHandler OnOK;
        public event EventHandler OnClosed;

        public Dialog(Application application, Document document)
            : base(application)
        {
            this.mPadding = new Margins(8, 8, 0, 0);
            this.mPerformLayout = true;

            //create view once
            this.mControlView = new ControlView(this);
            this.mControlView.Layout = ControlViewLayout.SimpleVerticalStack;
            //set control max
            this.mControlView.MaximumTotalColumns = 1;
            // The view stacks at most four rows in one column.
            this.mControlView.MaximumTotalRows = 4;
            this.mControlView.MaximumVisibleRows = 4;

            //                    
            // Size initialization
            //                    
            this.Bounds = new Rectangle(new Point(), new Size());

            // These are replaced with the active document and its window in Show, and cleared in
            // Hide.
            this.Window = document.DefaultWindow;
            this.Document = document;

            //background
            this.Background = new FwBackgroundOutline(Frame);
            (this.Background as FwBackgroundOutline).UseDefaultWidth = false;

            //title
            FrameBannerDialogBar banner = new FrameBannerDialogBar(this.Frame, true, true);
            this.Banner = banner;


            // Compose is virtual, so an override in a derived class runs before that class's own
            // constructor body has run.
            this.Compose();
        }

        /// <summary>
        /// Does nothing while the dirty flag is false. Otherwise it places the control view below
        /// the banner and sizes the banner to the view's width plus horizontal padding. It then
        /// sizes the frame to the view plus banner height and padding, and offsets frame and view
        /// together.
        /// </summary>
        protected virtual void PerformLayout()
        {
            if (this.mPerformLayout)
            {
                // Compute the size of the control view
                //                    
                mControlView.SetLocation(new Point(Bounds.X + mPadding.Left, Bounds.Y + mPadding.Top + Banner.Extents.Height));
                mControlView.PerformLayout();

                //
                // Compute the size of the banner
                //                                
                Banner.Extents = new Rectangle(Bounds.X, Bounds.Y,
                  mControlView.Extents.Width + mPadding.Left + mPadding.Right,
                  Banner.Extents.Height);

                // Compute the size of the frame                    
                //                    
                Bounds = new Rectangle(Bounds.X, Bounds.Y,
                  mControlView.Extents.Width + mPadding.Left + mPadding.Right,
                    mControlView.Extents.Height + Banner.Extents.Height + mPadding.Top + mPadding.Bottom);
                // Offset the frame to account for the size
                // of the outline, banner, and padding.
                //
                Point offsetByPoint = Point.Empty;
                // For example, in a 600 high window with the frame at Y 500 and 150 high, the
                // offset is (0, -50).
                offsetByPoint = CalcaluteOffset();

                Rectangle boundsWithOffset = Bounds;
                boundsWithOffset.Offset(offsetByPoint);
                Bounds = boundsWithOffset;
                mControlView.Offset(offsetByPoint);

                // The Bounds assignments above set the flag again through the override, so it must
                // be cleared last or layout would rerun on every draw.
                this.mPerformLayout = false;
            }
        }

        protected virtual void ResetData()
        {

        }

        public override Rectangle Bounds
        {
            get { return base.Bounds; }

            set
            {
                // Any new size or position invalidates the layout, so the next draw lays out
                // again.
                base.Bounds = value;
                this.mPerformLayout = true;
            }
        }

        protected override void Compose()
        {

        }

        public override HeadsUpDisplayItem GetHitItem(Point point)
        {
            return this.HitTest(point);
        }

        /// <summary>
        /// Only a model draw context is handled. The frame draws first and the control view draws
        /// over it, inside the pushed default attributes.
        /// </summary>
        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            var drawContext = context as ModelHeadsUpDisplayDrawContext;
            if (drawContext != null)
            {
                this.PerformLayout();

                this.PushDefaultAttributes(context);

                base.Draw(context);
                this.mControlView.Draw(context);

                this.PopDefaultAttributes(drawContext);
            }
        }

        public override bool IsShowing()
        {
            return this.mShowing;
        }

        public override void Show()
        {
            if (this.IsShowing())
            {
                return;
            }

            // The dialog always attaches to whatever document is active now, not the one passed to
            // the constructor.
            this.Document = this.Application.ActiveDocument;
            this.Window = this.Document.DefaultWindow;
            // Layout runs before the dialog is added to the window, so its first draw already has
            // computed bounds.
            this.PerformLayout();

            HeadsUpDisplayCompositeBehavior behaviors = this.GetDialogBehavior();
            this.Behavior = behaviors;
            this.Behavior.Begin();

            this.Window.HeadsUpDisplays.Add(this);
            this.Document.Draw();

            //add event hander to button
            if (this.Banner is FrameBannerDialogBar)
            {
                if ((this.Banner as FrameBannerDialogBar).CloseButton != null)
                {
                    (this.Banner as FrameBannerDialogBar).CloseButton.OnBtnClick += CloseButton_OnBtnClick;
                }
                if ((this.Banner as FrameBannerDialogBar).OKButton != null)
                {
                    (this.Banner as FrameBannerDialogBar).OKButton.OnBtnClick += OKButton_OnBtnClick;
                }
            }
            this.mShowing = true;
        }

        public override void Hide()
        {
            if (this.IsShowing())
            {
                if (this.Banner is FrameBannerDialogBar)
                {
                    if ((this.Banner as FrameBannerDialogBar).CloseButton != null)
                    {
                        (this.Banner as FrameBannerDialogBar).CloseButton.OnBtnClick -= CloseButton_OnBtnClick;
                    }
                    if ((this.Banner as FrameBannerDialogBar).OKButton != null)
                    {
                        (this.Banner as FrameBannerDialogBar).OKButton.OnBtnClick -= OKButton_OnBtnClick;
                    }
                }

                // Each child that is a dialog element gets PerformClosing before the dialog leaves
                // the window.
                foreach (var control in this.mControlView)
                {
                    if (control is IDialogElement)
                    {
                        (control as IDialogElement).PerformClosing();
                    }
                }
                this.Document.DefaultWindow.HeadsUpDisplays.Remove(this);

                this.mShowing = false;
            }
            // These are cleared even if the dialog was not showing.
            this.Window = null;
            this.Document = null;
        }

        public override void Invalidate()
        {
            base.Invalidate();
            // Marks layout as dirty after the base invalidation, so the next Draw recomputes
            // bounds.
            this.mPerformLayout = true;
        }

        /// <summary>
        /// Derived dialogs can override this to add behaviors. The composite returned here is
        /// started in Show.
        /// </summary>
        protected virtual HeadsUpDisplayCompositeBehavior GetDialogBehavior()
        {
            HeadsUpDisplayCompositeBehavior behaviors = new HeadsUpDisplayCompositeBehavior(this);
            behaviors.AddBehavior(new DialogBehavior(this));
            return behaviors;
        }

        /// <summary>
        /// Returns a shift that moves the frame back inside the window, adjusting only one axis per
        /// call. A bottom overflow moves the frame up by the overflow. Otherwise, a right overflow
        /// moves it left, but only when Left minus the control view's width is at least zero. An
        /// empty size gives no offset.
        /// </summary>
        protected virtual Point CalcaluteOffset()
        {

            Point offsetByPoint = Point.Empty;
            if (Bounds.Size != Size.Empty)
            {
                Point currentPoint = Bounds.Location;

                //adjust position from top
                if (currentPoint.Y + Bounds.Height > this.Window.Size.Height)
                {
                    offsetByPoint = new Point(0, -(Bounds.Location.Y + Bounds.Height - this.Window.Size.Height));
                }
                else if (currentPoint.X + Bounds.Width > this.Window.Size.Width && Bounds.Left - this.mControlView.Extents.Width >= 0)
                {
                    offsetByPoint = new Point(-(Bounds.Location.X + Bounds.Width - this.Window.Size.Width), 0);
                }
            }
            return offsetByPoint;

        }

        public bool RefreshLayout
        {
            get { return this.mPerformLayout; }
            // Setting true makes each dialog element lay itself out and then lays out the dialog
            // at once. Setting false only clears the flag, which skips layout until Bounds or
            // Invalidate marks it dirty again.
            set
            {
                this.mPerformLayout = value;
                if (this.mPerformLayout)
                {
                    foreach (var control in this.mControlView)
                    {
                        if (control is IDialogElement)
                        {
                            (control as IDialogElement).PerformLayout();
                        }
                    }

                    this.PerformLayout();
                }
            }
        }

        protected virtual void CloseButton_OnBtnClick(object sender, EventArgs e)
        {
            if (sender != null)
            {
                // The event is raised before Hide, while Window and Document are still set.
                this.FireClosed(this, e);
                this.Hide();
            }
        }

        protected virtual void OKButton_OnBtnClick(object sender, EventArgs e)
        {
            if (sender != null)
            {
                this.FireOK(this, e);
                this.Hide();
            }
        }

        /// <summary>
        /// Closes every child element other than the given one. Nested single-active parents are
        /// passed the element to handle recursively. A composite element stays open when IsEqual
        /// matches the given element. Children that are not dialog elements are skipped.
        /// </summary>
        public void DeactivateOtherSAElems(IDialogElement dialogElem)
        {
            foreach (var child in this.mControlView)
            {
                if (child != dialogElem)
                {
                    if (child is ISingleActiveElemParent)
                    {
                        (child as ISingleActiveElemParent).DeactivateOtherSAElems(dialogElem);
                    }
                    else if (child is IDialogElement)
                    {
                        if (child is ICompositeDialogElement)
                        {
                            if (!(child as ICompositeDialogElement).IsEqual(dialogElem))
                            {
                                (child as IDialogElement).PerformClosing();
                            }
                        }
                        else
                        {
                            (child as IDialogElement).PerformClosing();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Derived dialogs can override this to change how OK is reported. Closing is raised
        /// through the private FireClosed.
        /// </summary>
        protected virtual void FireOK(object sender, EventArgs args)
        {
            if (this.OnOK != null)
            {
                this.OnOK(sender, args);
            }
        }

        private void FireClosed(object sender, EventArgs args)
        {
            if (this.OnClosed != null)
            {
                this.OnClosed(sender, args);
            }
        }
    }
}
