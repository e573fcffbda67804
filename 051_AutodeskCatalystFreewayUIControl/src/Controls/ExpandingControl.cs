/*
 * Groups controls so they can be shown or hidden together inside a ControlView, and defines a
 * dialog that adds or removes the controls of a second view when its expand button is clicked.
 * ExpandingControl keeps its controls in a linked list. The list is pushed into a parent view
 * once, and when collapsed the controls are pulled out of that view. On expanding, they are put
 * back after a remembered neighbour, so they return to their old position. ExpandingDlg toggles
 * its extra view's controls into and out of the main view through button clicks. This wiring is
 * set up in Show and removed in Hide.
 */
using ACDisplay = Autodesk.Catalyst.Components.Display;
using CFAttributes = Autodesk.Catalyst.Components.Display.Attributes;
using CCMath = Autodesk.Catalyst.Components.Core.Math;
using CMObjects = Autodesk.Catalyst.Components.Model.Objects;
using CCUtilty = Autodesk.Catalyst.Components.Core.Utility;
using CFObjects = Autodesk.Catalyst.Components.Framework.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Plugin;


namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    /// <summary>
    /// Adds one or more controls to a Control view
    /// </summary>
    public class ExpandingControl : IEnumerable<Control>
    {
        /// <summary>
        /// Owning ExpandingControl through this field would be hidden by the code, since no member
        /// below reads or writes it.
        /// </summary>
        private FreewayControl mExpandControl;
        private ControlView mParentControlView;
        /// <summary>
        /// Starts true because AddControlsInParentView places every control in the view at once, so
        /// the first toggle collapses.
        /// </summary>
        private bool mExpandedState = true;
        /// <summary>
        /// Control in the parent view that sat just before the first grouped control. It stays null
        /// when the group was first in the view.
        /// </summary>
        private Control mPreviousControl;
        /// <summary>
        /// Set once the neighbour has been searched for, so later collapses keep the first answer.
        /// </summary>
        private bool mPreviousControlFound;

        /// <summary>
        /// Order here is the order used both when adding to the view and when chaining the controls
        /// back in after expanding.
        /// </summary>
        private LinkedList<Control> mControls;

        /// <summary>
        /// Constructor
        /// </summary>
        public ExpandingControl()
        {
            mControls = new LinkedList<Control>();
        }

        /// <summary>
        /// In an expanded state
        /// </summary>
        public bool ExpandedState
        {
            get { return mExpandedState; }
        }

        /// <summary>
        /// Exapnds the control
        /// </summary>
        /// <param name="expandState">Expand the control</param>
        public void Expand(bool expandState)
        {
            // can only be expanded when it is not empty
            if (mControls.Count > 0)
            {
                // Stored before acting so ExpandedState matches what the view will show.
                mExpandedState = expandState;

                if (expandState == true)
                {
                    // Re-inserts the controls after the remembered neighbour. With a null
                    // neighbour, the meaning of AddAfter(null, ...) is left to ControlView.
                    AddAfter(mPreviousControl);
                }
                else
                {
                    // Each dialog element gets a chance to close down before it leaves the view.
                    foreach (Control control in mControls)
                    {
                        if (control is IDialogElement)
                        {
                            (control as IDialogElement).PerformClosing();
                        }
                    }

                    // Must run while the controls are still in the view, because the search walks
                    // the view until it meets the first grouped control.
                    FindPreviousControl();

                    // remove controls
                    RemoveAll();
                }

                // The HUD is invalidated so the added or removed controls are redrawn.
                mParentControlView.HeadsUpDisplay.Invalidate();
            }
        }

        public void Add(Control control)
        {
            mControls.AddLast(control);
        }

        /// <summary>
        /// Go through and add controls
        /// </summary>
        /// <param name="parentControlView">Control view</param>
        public void AddControlsInParentView(ControlView parentControlView)
        {
            // Calling again with the same view does nothing, which avoids adding the controls
            // twice.
            if (mParentControlView != parentControlView)
            {
                mParentControlView = parentControlView;

                foreach (Control control in mControls)
                {
                    // Appends in list order, so the group lands at the end of the view.
                    mParentControlView.Add(control);
                }

                mParentControlView.HeadsUpDisplay.Invalidate();
            }
        }

        /// <summary>
        /// Handles expand and collapse
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="args">Event args (Not used)</param>
        public void HandleExpand_CollapseEvent(object sender, EventArgs args)
        {
            if (sender != null)
            { 
                // Toggled here and then passed to Expand, which stores the same value again. Every
                // non-null sender flips the state.
                mExpandedState = !mExpandedState;

                Expand(mExpandedState);
            }
        }

        /// <summary>
        /// Adds controls to the contol view
        /// </summary>
        /// <param name="parentControl">Control to search after</param>
        private void AddAfter(Control parentControl)
        {
            if (mParentControlView == null)
            {
                return;
            }

            // Chains the insertions. With neighbour P and controls A, B, the view gets P, A, B: A
            // goes after P, then B goes after A.
            Control previousControl = parentControl;

            foreach (Control control in mControls)
            {
                mParentControlView.AddAfter(previousControl, control);
                previousControl = control;
            }
        }

        /// <summary>
        /// Finds the control that precedes the first of the controls
        /// </summary>
        private void FindPreviousControl()
        {
            if (mPreviousControlFound == true)
            {
                return;
            }

            if (mParentControlView == null)
            {
                return;
            }

            IEnumerator<Control> enumerator = mParentControlView.GetEnumerator();

            if (enumerator != null)
            {
                // Walks the view and keeps the last control seen before the first grouped control.
                // With a view X, Y, A, B and group A, B, this records Y.
                while (enumerator.MoveNext() && enumerator.Current != mControls.First.Value)
                {
                    mPreviousControl = enumerator.Current;
                }
            }

            mPreviousControlFound = true;
        }

        /// <summary>
        /// Remove all controls
        /// </summary>
        private void RemoveAll()
        {
            if (mParentControlView == null)
            {
                return;
            }

            foreach (Control control in mControls)
            {
                mParentControlView.Remove(control);
            }
        }

        private void Remove(Control control)
        {
            if (mParentControlView == null)
            {
                return;
            }

            mParentControlView.Remove(control);
        }

        IEnumerator<Control> IEnumerable<Control>.GetEnumerator()
        {
            return mControls.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mControls.GetEnumerator();
        }
    }

    /// <summary>
    /// Dialog whose extra controls live in mExpControlView and are copied into or removed from the
    /// main mControlView on each expand-button click.
    /// </summary>
    public class ExpandingDlg : Dialog
    {
        #region Protected Members

        /// <summary>
        /// Holds the controls that appear only while expanded; Compose creates a fresh view each
        /// time it runs.
        /// </summary>
        protected ControlView mExpControlView;

        #endregion

          
        #region Private Members
        private int mExpButtonWidth;
        /// <summary>
        /// Starts false, so the first click expands.
        /// </summary>
        private bool mExpandedState;
        private SimpleButton mExpButton; // For expanding and un-expanding the dialog

        #endregion

        #region Private Members

        private System.Drawing.Point mDialogPosition = System.Drawing.Point.Empty;

        #endregion

        #region Public Members

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="application">HUD application</param>
        /// <param name="document">Current document </param>
        public ExpandingDlg(CFObjects.Application application, CFObjects.Document document) : base(application, document)
        {
        }

        /// <summary>
        /// Compose the dialog bar
        /// </summary>
        protected override void Compose()
        {
            // Nothing is composed until the base dialog has a control view to add the button to.
            if (mControlView == null)
            {
                return;
            }

            base.Compose();

            // Expand button
            CreateExpandButton();

            mExpControlView = new ControlView(this);

            // Add the controls
            // Adds the expand button
            if (ExpandButton != null)
            {
                mControlView.Add(mExpButton);
            }
        }

        /// <summary>
        /// Creates Expand button 
        /// </summary>
        protected void CreateExpandButton()
        {
            // Creates the button only once, so an earlier one, or one assigned through
            // ExpandButton, is kept.
            if (mExpButton == null)
            {
                mExpButton = new SimpleButton(this);
                mExpButton.SetImages(Statics.ExpButtonHighlighted, Statics.ExpButton, false);
            }
        }

        /// <summary>
        /// Show dialog
        /// </summary>
        public override void Show()
        {
            base.Show();

            // Show the expand button events
            if (IsShowing() && ExpandButton != null)
            {
                // Subscribed only when base.Show actually left the dialog showing; Hide removes
                // the same handler.
                mExpButton.OnBtnClick += new EventHandler(mExpButton_OnBtnClick);


            }
        }

        public CCMath.Point3d Dialog3DPosition
        {
            set
            {
                CCMath.Point3d point = value;
                // Maps the world point to device coordinates of the active model document's
                // default window. The casts below truncate toward zero, so (12.7, 40.2) becomes
                // (12, 40).
                CCMath.Point2d feet = (Application.ActiveDocument as CMObjects.ModelDocument).DefaultModelWindow.WorldToDevice(point);
                this.mDialogPosition = new Point((int)feet.x, (int)feet.y);

                // Moves the dialog and keeps its current size.
                Bounds = new Rectangle(mDialogPosition, Bounds.Size);
            }
        }

        /// <summary>
        /// Hide dialog
        /// </summary>
        public override void Hide()
        {
            base.Hide();

            // Remove the expand button events
            if (IsShowing() == false)
            {
                if (ExpandButton != null)
                {
                    mExpButton.OnBtnClick -= mExpButton_OnBtnClick;
                }
            }

            // Clean up the annotations
            if (mExpControlView != null)
            {
                // Closes dialog elements in the extra view even when they were never added to the
                // main view.
                foreach (Control control in mExpControlView)
                {
                    if (control is IDialogElement)
                    {
                        (control as IDialogElement).PerformClosing();
                    }
                }
            }

        }

        /// <summary>
        /// Reset data meber veriables on close
        /// </summary>
        protected override void ResetData()
        {
            // Puts the button back to the stored width, keeping its location and height.
            base.ResetData();

            // Get the button size
            mExpButton.Extents = new Rectangle(mExpButton.Extents.Location, new Size(mExpButtonWidth, mExpButton.Extents.Height));
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets and sets the simple button, for expanding and un-expanding
        /// </summary>
        public SimpleButton ExpandButton
        {
            get
            {
                return mExpButton;
            }

            set
            {
                mExpButton = value;
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Event fired when the button is clicked
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="args">Event args</param>
        private void mExpButton_OnBtnClick(object sender, EventArgs args)
        {
            // Reacts only to clicks raised by the current expand button.
            if (sender != null && sender == mExpButton)
            {
                mExpandedState = !mExpandedState;

                Expand(mExpandedState);
            }
        }

        private void Expand(bool bExpand)
        {
            if (bExpand)
            {
                foreach (Control control in mExpControlView)
                {
                    // Appends the extra controls at the end of the main view, in the extra view's
                    // order.
                    mControlView.Add(control);
                }
            }
            else
            {
                foreach (Control control in mExpControlView)
                {
                    // shutdown annotations
                    if (control is IDialogElement)
                    {
                        (control as IDialogElement).PerformClosing();
                    }

                    // Each control is closed before removal so its annotations are shut down while
                    // it is still in the view.
                    mControlView.Remove(control);
                }
            }

            // Sets the inherited mPerformLayout flag after the control set changes.
            mPerformLayout = true;
        }
        #endregion
    }
}
