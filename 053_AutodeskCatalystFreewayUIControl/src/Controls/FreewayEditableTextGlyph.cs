using System;
using System.Windows.Forms;
using System.Drawing;

using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Model.Events;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls;
using Autodesk.Catalyst.Components.OverlayControls.SelectionModes;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Events;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Plugin;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Events;

using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls 
{
    public enum FreewayGlyphTextPlacement : int
    {
        Centered,
        LeftAligned,
        RightAligned
    }

    public enum GlyphPlacement : int
    {
        ePlaceOnTop,
        ePlaceOnBottom,
        ePlaceOnLeft,
        ePlaceOnRight
    }

    public enum GlyphPositionEnum : int
    {
        eLeftInCapsule,
        eCenterInCapsule,
        eRightInCapsule,
        eSingle,
        // the places of a command state's glyph around its anchor (the assembly commands)
        Middle,
        Upper,
        Under,
        TopPos2,
        BottomPos1,
        kGlyphLocationTopRight
    }

    /// <summary>
    /// -Summary-:
    /// This class represents an editable textbox.
    /// Editable textbox means having user ability to change the contents of the caption.
    /// This is done through a Textbox control-> which resides on the top most window.
    /// <Properities>:
    /// 1) Captiontext and caption location
    /// </summary>
    public class FreewayEditableTextGlyph : FreewayGlyphWithText 
    {
        public event FreewayGlyphEventContextHandler OnTextBoxValueChanged;
        public event FreewayGlyphEventContextHandler OnTextBoxValueChangeValidQuery;
        public event FreewayGlyphEventContextHandler OnEditableGlyphActivated;
        private TextField mTextForm = null;
        private string mOldText = String.Empty;
        private bool mCreateTextBox = true;

        /// <summary>
        /// The caption is always right-aligned; createTextBox only decides whether a click opens
        /// the edit box, since the box is built lazily on first click.
        /// </summary>
        public FreewayEditableTextGlyph(Application app, FreewayGlyphStruct glyphStruct, string captionText, bool createTextBox) :
            base(app, glyphStruct, captionText, FreewayGlyphTextPlacement.RightAligned)
        {

            mCreateTextBox = createTextBox;
        }
         

        public override void Hide ()
        {
           base.Hide();
            
            // The edit box is a separate top-level form, so hiding the glyph does not hide it and
            // it must be hidden here as well.
            if (mTextForm !=null)
                mTextForm.Hide();

        }

        public override void Show ()
        {
            base.Show();

            
            if (mTextForm != null)
            {
                // The box is repositioned before each show because the text position or the model
                // window may have moved since it was last placed.
                SetTextBoxLocation();
                mTextForm.Show();
            }
        }
        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            base.Draw(context);

            // Runs on every redraw so the floating box keeps following the caption as the view
            // changes.
            if (mTextForm != null)
            {
                SetTextBoxLocation();
                mTextForm.Show();
            }
        }

        /// <summary>
        /// Glyphs passive mode
        /// </summary>
        public void DisableGlyph()
        {
            CleanUpUIElements();
        }

        protected  virtual void CreateUIElementsOnGlyphClick()
        {
            //creating and showing a new name form - which is a pop up
            if (mCreateTextBox && mTextForm == null)
                CreateTextBoxForm();
        }
        protected virtual void CleanUpUIElements()
        {
            DeleteTextBoxForm();
        }


        /// <summary>
        /// -Summary-:
        /// main function that handles mouse clicks for glyph with text
        /// the editable textbox pop up upon glyph click is handled here
        /// </summary>
        /// <param name="context"></param>
        protected override void MouseEvents_OnMouseEventDown(MouseEventContext context)
        {
            
            // no processing unless the mouse is within the area dedicated for the glyph caption.
            if (IsShowing() && (ActiveItem != null))
                context.Handled = true;

            // Only the left button opens or closes the editor; other buttons are marked handled
            // above but otherwise ignored.
            if (context.MouseEventArgs.Button == MouseButtons.Left)
            {

                // check the position of the cursor if it is on the text or picturebox
                // and whether it is not yet active -to avoid reentrancy
                // if yes, do the needful and unhook tracking image from cursor
                if (IsShowing() && (ActiveItem != null) && mGlyphSelectionMode == false)
                {

                    // activate the right selection mode
                    Application.EventManager.SelectionEvents.PushSelectionMode(OverlayControlSelectionMode.Instance);
                    // Set before creating UI elements so a further click while active falls to the
                    // else branch instead of opening a second editor.
                    mGlyphSelectionMode = true;
                    FreewayGlyphEventContext contextEvent = new FreewayEditableGlyphEventContext(mApplication, mApplication.ActiveDocument, this, "", "", "");
                    FireEditableGlyphActivatedEvent(contextEvent);

                    CreateUIElementsOnGlyphClick();
                }
                else
                {
                    //because we want to handle when the user clicks on the stuff inside the glyph. and so its fine to delete the
                    // flyout glyhp at this point. It is going to be created in another glyph again
                    if (mTextForm != null)
                    {
                        // A click outside while the editor is active, or a second click, closes
                        // the box and discards any text not confirmed with Enter.
                        DeleteTextBoxForm();
                    }
                }
            }
        }

        private void FireEditableGlyphActivatedEvent(FreewayGlyphEventContext context)
        {
            if (OnEditableGlyphActivated != null)
                OnEditableGlyphActivated(context);
        }

        private void FireGlyphTextBoxValueChangedEvent(FreewayGlyphEventContext context)
        {
            if (OnTextBoxValueChanged != null)
                OnTextBoxValueChanged(context);
        }

        private void FireGlyphTextBoxValueChangeValidQueryEvent(FreewayGlyphEventContext context)
        {
            if (OnTextBoxValueChangeValidQuery != null)
                OnTextBoxValueChangeValidQuery(context);
        }

        private void SetTextBoxLocation()
        {
             // Convert the relative window location to an absolute screen location.
                FreewayDocument document = Application.ActiveDocument as FreewayDocument;
                // Text.Position is relative to the model window's client area; adding the client
                // rectangle's screen origin gives screen coordinates, for example (40, 12) in a
                // client starting at (300, 200) places the box at (340, 212).
                Point textBottom = new Point((int)Text.Position.x, (int)Text.Position.y);
                Rectangle windowsrect = document.MDIChild.ClientWindowRectangleToScreen(document.MDIChild.ClientWindowRectangle);
                mTextForm.Location = new Point(textBottom.X + windowsrect.X, textBottom.Y + windowsrect.Y);
        }
        /// <summary>
        /// -Summary-:
        /// this creates a UI ele on top of the model window
        /// you can edit the text of the string here
        /// </summary>
        private void CreateTextBoxForm()
        {
            FreewayDocument document = Application.ActiveDocument as FreewayDocument;
            Window w = document.DefaultModelWindow;
            IWin32Window parent = w.ClientWindow;

            if (parent == null)
                return;

            // Kept as a guard because CreateTextBoxForm can in principle be called when a box
            // already exists, in which case the existing form is reused.
            if (mTextForm == null)
               mTextForm = new TextField(Application, Text.ComputeSize().Width);

            SetTextBoxLocation();

            mTextForm.NameTextBox.Size = mTextForm.Size;
            // Stored captions hold doubled backslashes; they are collapsed here for editing and
            // doubled again when the user's text is sent out, so "a\\\\b" is shown as "a\\b".
            Text stext = new Text(GlobalStorageProvider.Instance, Text.Message.Replace("\\\\", "\\"));
            mTextForm.NameTextBox.Text = stext.Message;

            // Seeds the last-sent value so typing that leaves the text unchanged fires no events;
            // it holds the unescaped form while later comparisons use the escaped one.
            mOldText = stext.Message;
            mTextForm.Size = stext.ComputeSize();
            mTextForm.NameTextBox.BackColor = Color.DimGray;
            mTextForm.NameTextBox.ForeColor = Color.White;
            mTextForm.NameTextBox.Font = FontUtility.CreateFont(Text.Typeface, Text.FontSize - 2, GraphicsUnit.Pixel);
            
            // Show the dialog anchored on top of the parent
            mTextForm.Show(parent);
            mTextForm.mOnEditTextBoxKeyUpEvent += new TextField.TextFieldEditEventContextHandler(NewNameForm_TextFieldEditKeyUpEvent);
            // Focus goes back to the document window after the box is shown, so keyboard focus
            // does not stay in the pop-up.
            Document.MDIChild.Focus();
        }

        private void DeleteTextBoxForm()
        {
            if (mTextForm != null)
            {
                mTextForm.Close();
                mTextForm.Dispose();
                // Unsubscribing with a new delegate instance works because delegate removal
                // matches by target and method, not by reference.
                mTextForm.mOnEditTextBoxKeyUpEvent -= new TextField.TextFieldEditEventContextHandler(NewNameForm_TextFieldEditKeyUpEvent);

                mTextForm = null;
            }
        }

        /// <summary>
        /// -Summary-:
        /// register a call to handle all the events
        /// </summary>
        /// <param name="context"></param>
        private void NewNameForm_TextFieldEditKeyUpEvent(KeyboardEventContext context)
        {
            KeyEventArgs e = context.KeyEventArgs;
            HandleTextBoxFormEvents(e);
            // Both flags are set so the key press is consumed and does not also trigger viewport
            // shortcuts.
            e.Handled = true;
            context.Handled = true;
        }

        /// <summary>
        /// -Summary-:
        /// handle what to do with each key press: enter, esc and all other characters
        /// </summary>
        /// <param name="keyEventArgs"></param>
        private void HandleTextBoxFormEvents(KeyEventArgs keyEventArgs)
        {
            // It is possible that this event is called despite our NewNameForm being deleted
            // As a precaution, if the NewNameForm is no longer valid, exit this method
            if (mTextForm == null)
                return;

            // Enter on an empty box is not treated as confirm; it falls through to the typing
            // branch, which ignores empty text.
            if (keyEventArgs.KeyCode == Keys.Return && mTextForm.NameTextBox.Text != "") //enter -> delegate to owner.
            {
                string strn = mTextForm.NameTextBox.Text.Replace("\\", "\\\\");
                FreewayGlyphEventContext context = new FreewayEditableGlyphEventContext(mApplication, mApplication.ActiveDocument, this, "", "", strn);
                // Listeners set mIsValid on the context; an invalid name keeps the box open with a
                // red background and nothing is committed.
                FireGlyphTextBoxValueChangeValidQueryEvent(context);
                if (!((context as FreewayEditableGlyphEventContext).mIsValid))
                {
                    mTextForm.BackColor = Color.Red;
                    return;
                }
                else
                    DeleteTextBoxForm();
            }
            else if (keyEventArgs.KeyCode == Keys.Escape) //esc -> hide the form
            {
                if (mTextForm != null)
                {
                    DeleteTextBoxForm();
                }
            }
            else //notify renaming
            {
                string strn = mTextForm.NameTextBox.Text.Replace("\\", "\\\\");
                // Empty text is never validated or sent, so clearing the box leaves the last valid
                // name in place.
                if (strn == "")
                    return;
                if (strn != mOldText)
                {
                    // mOldText is updated before validation, so an invalid name is not re-checked
                    // until the text changes again.
                    mOldText = strn;
                    FreewayGlyphEventContext context = new FreewayEditableGlyphEventContext(mApplication, mApplication.ActiveDocument, this, "", "", strn);
                    FireGlyphTextBoxValueChangeValidQueryEvent(context);

                    if (!((context as FreewayEditableGlyphEventContext).mIsValid))
                    {
                        mTextForm.NameTextBox.ForeColor = Color.Red;
                    }
                    else
                    {
                        mTextForm.NameTextBox.ForeColor = Color.Black;
                    }

                    // Only names that pass validation reach OnTextBoxValueChanged, so listeners
                    // never see a name the query rejected.
                    if ((context as FreewayEditableGlyphEventContext).mIsValid)
                        FireGlyphTextBoxValueChangedEvent(context);
                    
                }

            }
        }
        
    }
}
