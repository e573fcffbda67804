/*
 * Combines an edit box with a private combo box that supplies a drop-down list of suggestions. The
 * control's width is cut by 20 pixels to leave room for a drop-down button, which is drawn just
 * right of the edit area. A click on the button toggles the list, and a click in the text starts
 * editing and collapses it. Choosing an entry raises the combo box's text change, which copies
 * that text into the edit box, starts editing and redraws the document.
 */
namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    using Autodesk.Catalyst.Components.Display.Geometry;
    using Autodesk.Catalyst.Components.Framework.Events;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Model.Objects;
    using Autodesk.Catalyst.Freeway.UI.Controls.Common.Plugin;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    
    public class FwEditControlWithDropDown : FwEditControl, ICompositeDialogElement
    {
        FwComboBox mComboBox = null;

        public FwEditControlWithDropDown(Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
            // The combo box shares the heads-up display but is not added as a separate control;
            // this control draws and toggles it.
            mComboBox = new FwComboBox(headsUpDisplay);
            mComboBox.OnTextChanged += new EventHandler(ComboBox_OnTextChanged);
        }

        public void AddSearchString(string str)
        {
            // The list window is bound to the display's window before each string is added.
            mComboBox.ComboBoxWindow.Window = this.HeadsUpDisplay.Window;
            mComboBox.Add(str);
        }

        public void Reset()
        {
            // Texts are copied out first so the items collection is not changed while it is being
            // enumerated; each copied text is then removed.
            var itemsStr = new List<string>();
            foreach (ComboBoxItem item in mComboBox.Items)
            {
                itemsStr.Add(item.Text);
            }

            foreach (var str in itemsStr)
            {
                mComboBox.Remove(str);
            }
        }

        void ComboBox_OnTextChanged(object sender, EventArgs e)
        {
            Text = mComboBox.Text;
            BeginEdit();
            this.HeadsUpDisplay.Document.Draw();        
        }

        /// <summary>
        /// Draws only for model heads-up contexts; other contexts draw nothing.
        /// </summary>
        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            ModelHeadsUpDisplayDrawContext modelHudDrawContext = context as ModelHeadsUpDisplayDrawContext;
            if (null != modelHudDrawContext)
            {
                base.Draw(context);
                ImageSprite imageSprite = new ImageSprite(GlobalStorageProvider.Instance, Statics.EditControlDropDown);
                // The button image sits at Right - 1, just past the reduced edit width.
                imageSprite.Extents = new Rectangle(new Point(Extents.Right - 1, Extents.Y), imageSprite.Extents.Size);
                modelHudDrawContext.Draw(imageSprite);

                if (this.ExpandedState == true)
                {
                    mComboBox.ComboBoxWindow.Window = this.HeadsUpDisplay.Window;
                    mComboBox.ComboBoxWindow.Draw(context);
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
                // Setting a width of 230 stores 210 and passes the same reduced rectangle to the
                // combo box; the check compares against the stored, reduced value.
                if (base.Extents != value)
                {
                    base.Extents = new Rectangle(value.Location, new Size(value.Size.Width - 20, value.Size.Height));

                    if (null != mComboBox)
                    {
                        mComboBox.Extents = Extents;
                    }
                }
            }
        }

        internal bool ExpandedState
        {
            get
            {
                // The expanded state lives in the combo box, not in this control.
                return mComboBox.ExpandedState;
            }
            set
            {
                mComboBox.ExpandedState = value;
            }
        }
        
        public override void OnMouseEventClick(MouseEventContext context)
        {     

            if (HeadsUpDisplay == null)
            {
                return;
            }

            if (HeadsUpDisplay.Document == null)
            {
                return;
            }

            if (!Enabled)
            {
                return;
            }

            // With stored Extents at X 0 and width 210, the hot area spans 230 pixels; clicks with
            // X beyond 210 hit the button, and the rest hit the text.
            Rectangle dropDownHotArea = new Rectangle(Extents.Location, new Size(Extents.Size.Width + 20, Extents.Size.Height));

            if (dropDownHotArea.Contains(context.MouseEventArgs.Location))
            {
                if (context.MouseEventArgs.Location.X > Extents.Right)
                {     
                    // click on drop down button
                    ExpandedState = !ExpandedState;
                    HeadsUpDisplay.Document.Draw();        
                }
                else 
                {
                    // In String Edit Mode?
                    if (Editing == false)
                    {
                        // Opening it?
                        ExpandedState = false;
                        BeginEdit();    
                    }    
                }
            } 

        }

        /// <summary>
        /// Collapses the list when the dialog closes; an already collapsed list is left alone.
        /// </summary>
        public void PerformClosing()
        {
            // collapse list
            if (ExpandedState == true)
            {
                ExpandedState = false;
            }  
        }


        public void PerformLayout()
        {
    
        }

        /// <summary>
        /// Compares by reference with the internal combo box, not with this control.
        /// </summary>
        public bool IsEqual(IDialogElement control)
        {
            return mComboBox == control;
        }
    }
}
