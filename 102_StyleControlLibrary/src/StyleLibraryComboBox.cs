using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

namespace StyleControlLibrary
{
    // ----------------------------- StyleLibraryComboBox -----------------------------

    // Represent a control that displays the file-based Style Library combo box. 
    // This control can take the place of any standard combobox control.
    public class StyleLibraryComboBox : System.Windows.Forms.ComboBox
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shared by every instance; once set, later calls to InitStyleLibraryComboBoxes skip
        /// reloading and just return true.
        /// </summary>
        private static bool initialized;
        private bool enableReadOnlyItems;
        private int mruSelectedIndex;
        private bool keyboardSelection;
        private bool resettingSelection;
        /// <summary>
        /// Every live combo box registers here and is removed in Dispose. Entry 0 is the template
        /// whose Items the others copy.
        /// </summary>
        private static System.Collections.ArrayList theComboBoxList = new System.Collections.ArrayList();
        /// <summary>
        /// Set after the first user library is added, so the separator before user entries goes
        /// into each list only once.
        /// </summary>
        private static bool addedUserLibrary = false;
        private static StyleLibraryComboBoxItem theAddedUserLibrary = null;

        public StyleLibraryComboBox()
        {
            DrawItem += new System.Windows.Forms.DrawItemEventHandler(StyleLibraryComboBox_DrawItem);
            SelectedIndexChanged += new System.EventHandler(StyleLibraryComboBox_SelectedIndexChanged);
            LostFocus += new System.EventHandler(StyleLibraryComboBox_LostFocus);
            this.enableReadOnlyItems = false;
            this.mruSelectedIndex = 0;
            this.keyboardSelection = false;
            this.resettingSelection = false;

            // Turns on visual styles for the whole application each time a combo box is
            // constructed.
            Application.EnableVisualStyles();

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Insert code required on object creation below this point.
            theComboBoxList.Add(this);
            // The control was added to theComboBoxList just above, so index 0 exists. When this is
            // the first instance, the template is this control itself.
            System.Windows.Forms.ComboBox.ObjectCollection templateItems = 
                (System.Windows.Forms.ComboBox.ObjectCollection)(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(theComboBoxList[0], null, "Items", new object[] { }, null, null, null));
            
            // Copies the template only if it is already populated. Boxes built before
            // InitStyleLibraryComboBoxes stay empty until that call fills them.
            if (templateItems.Count > 0)
            {
                Init(ref templateItems);
            }
        }

        // this routine is called from InitStyleLibraryComboBoxes() after the list of stlyle libraries 
        // is updated.  During form load the records in the style lirbary map may or may not be ready, 
        // so we put off initializing the list of libraries to InitStyleLibraryComboBoxes() which is 
        // called at a point when we're sure the records are initialized.  InitStyleLibraryComboBoxes() 
        // also reloads the list of libraries.  Until it is called, _theComboBoxList will be empty
        private void Init(ref System.Windows.Forms.ComboBox.ObjectCollection templateItems)  
        {
            // Copies only into an empty list. When the template is this control's own Items,
            // nothing is added twice.
            if (Items.Count == 0)
            {
                foreach (object item in templateItems)
                {
                    Items.Add(item);
                }
            }

            // Owner drawing is needed so separators and read-only libraries can be drawn
            // differently. DropDownList stops free text that would bypass the selectability
            // checks.
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            if (Items.Count > 0)
            {
                // Selects entry 0 without checking whether it is selectable, because
                // ReadOnlyItemsEnabled is still at its previous value here.
                this.SelectedIndex = 0;
            }

            // Set after the first selection so the greyed-out, non-selectable rule only applies
            // from now on.
            ReadOnlyItemsEnabled = true;
        }

        // -----------------------------------------------
        //   some static Properties and Methods
        // -----------------------------------------------

        // This method must be called to successfully initialized / load the list of Style Libraries
        // in the StyleLibraryComboBox.  It MUST be called on the UI thread AFTER 
        // Autodesk.JalbeMex.StyleManager.StyleManager.StyleLibraryNameMap has been initialized
        //  [also see InitStyleLibraryComboBoxes()]

        // The call to this method must occur within a form that has a toolbox file selection comboxbox.

        // Prior to this being called, all toolbox file comboxboxes would be empty, 
        // and have essentially the same infrastructure as a simple combobox.  
        // After this is called, all toolbox file comboboxes will have the list of 
        // Style Libraries in it ready to use.  If it fails, the reason is either that
        // _theComboBoxList is empty (the control hasn't loaded) or we're trying to 
        // load it and it is empty.

        // To aide in the readability of the Style Libraries, additional data (specified in StyleLibraryComboBoxItem) is attached 
        // to each item, so that when the list is displayed, it can be more readable.
        //
        public static bool InitStyleLibraryComboBoxes()
        {

            if (!initialized)
            {
                // With no combo box constructed yet there is nowhere to load the library list, so
                // the call fails and initialized stays false.
                if (theComboBoxList.Count > 0)
                {
                    StyleLibraryComboBox c = (StyleLibraryComboBox)theComboBoxList[0];
                    // Only the template box is filled. Every map entry is added as a UserLibrary
                    // item, whatever kind of library it is.
                    foreach (Autodesk.JalbeMex.StyleManager.StyleLibraryNameMapItem item in Autodesk.JalbeMex.StyleManager.StyleManager.StyleLibraryNameMap)
                    {
                        StyleLibraryComboBoxItem.StyleLibraryComboBoxItemTypeEnum itemType = StyleLibraryComboBoxItem.StyleLibraryComboBoxItemTypeEnum.UserLibrary;
                        string itemPath = item.StyleLibraryPath;
                        string itemName = item.Name;
                        c.Items.Add(new StyleLibraryComboBoxItem(ref itemType, ref itemPath, ref itemName));
                    }
                }
                else
                {
                    // Returns false with nothing changed. A later call can retry once a combo box
                    // exists.
                    return false;
                }

                // need to force a load after the call to Autodesk.JalbeMex.StyleManager.StyleManager.StyleLibraryNameMap

                if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectNotEqual(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(theComboBoxList[0], null, "Items", new object[] { }, null, null, null), null, "Count", new object[] { }, null, null, null), 0, false))
                {
                    // Every box, including the template, goes through Init. Init copies the
                    // template only into boxes that are still empty and sets owner-draw, the first
                    // selection and read-only handling on all of them.
                    foreach (StyleLibraryComboBox item in theComboBoxList)
                    {
                        StyleLibraryComboBox obj = item;
                        object tempval = theComboBoxList[0];
                        var items = (System.Windows.Forms.ComboBox.ObjectCollection)(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(tempval, null, "Items", new object[] { }, null, null, null));
                        obj.Init(ref items);
                        Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSetComplex(tempval, null, "Items", new object[] { items }, null, null, true, true);
                    }
                }
                else
                {
                    // An empty library map leaves initialized false, so the next call loads the
                    // map into the template again.
                    return false;
                }
            }

            // Also reached when already initialized, so repeated calls are cheap and return true.
            initialized = true;
            return true;
        }

        // --------------------------------------

        // Override Dispose to clean up the component list..

        protected override void Dispose(bool disposing)
        {
            // Removed before disposal so static helpers never reach a disposed control. If this
            // was entry 0, the next box becomes the template.
            theComboBoxList.Remove(this);

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        // --------------------------------------
        protected void StyleLibraryComboBox_DrawItem(System.Object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            if (e.Index >= 0)
            {
                // Guards against stale draw requests after the list has shrunk, as the note below
                // explains.
                if (e.Index > Items.Count - 1)
                {
                    return;  //'NOTE: on shrinking a combobox list it's possible to attempt to draw one
                }          //'     which no longer exists resulting in exceptions.  Put the onus
                          //'     on continuing to draw list items which are beyond the list
                          //'     range back to the control which is issueing the drawn call.
                if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectEqual(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(Items[e.Index], null, "itemType", new object[] { }, null, null, null), StyleLibraryComboBoxItem.StyleLibraryComboBoxItemTypeEnum.Separator, false))
                {
                    // Draws the separator as a horizontal line through the vertical middle of the
                    // item; for example Y=20 and Height=15 give y=28.
                    var y = (int)Math.Round((e.Bounds.Y + e.Bounds.Height / 2.0));
                    e.Graphics.DrawLine(SystemPens.GrayText, e.Bounds.X, y, e.Bounds.X + e.Bounds.Width, y);
                }
                else
                {
                    // True only when the item is read-only and ReadOnlyItemsEnabled is on. Such
                    // items get grey text with no highlight background or focus rectangle, so they
                    // never look selected.
                    if (Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(!Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(Items[e.Index], null, "ReadOnlyStyleLibrary", new object[] { }, null, null, null)) || !Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(!enableReadOnlyItems) ? false : true))
                    {
                        var drawBrush = new SolidBrush(SystemColors.GrayText);
                        e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, drawBrush, new System.Drawing.RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
                        drawBrush = null;
                    }
                    else
                    {
                        e.DrawBackground();
                        SolidBrush drawBrush;
                        // A disabled control draws its text in grey even for selectable items.
                        if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
                        {
                            drawBrush = new SolidBrush(SystemColors.GrayText);
                        }
                        else
                        {
                            drawBrush = new SolidBrush(e.ForeColor);
                        }

                        e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, drawBrush, new System.Drawing.RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
                        //allow focus rect
                        drawBrush = null;
                        e.DrawFocusRectangle();
                    }
                }
            }
        }

        private void StyleLibraryComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //if the resettingSelection flag is set then it means that the SelectedIndex
            //has been changed by this StyleLibraryComboBox.  There is no need to handle
            //the index validation again, since it's already handled.
            //without this flag the code would run in an infinite loop
            if (this.resettingSelection)
            {
                return;
            }

            //notify whether selection was there or not by the return value of IsSelectable
            StyleLibraryComboBox c = this;
            // IsSelectable never changes the index, so writing it back has no effect. When the
            // index is unchanged, setting it again does not raise this event.
            int temp_index = this.SelectedIndex;
            bool isValidIndex = c.IsSelectable(ref temp_index);
            this.SelectedIndex = temp_index;
            if (isValidIndex)
            {
                this.mruSelectedIndex = this.SelectedIndex;
            }
            else
            {
                // Stops the assignments below from re-entering this handler until the flag is
                // cleared.
                this.resettingSelection = true;
                int index = this.SelectedIndex;
                //this handles some special cases when the keyboard selected index goes outside of
                //allowed values.  It keeps going in the proper direction until it is inside of
                //an allowed value.  This is for the direction selected by the arrow/page up/down/home/end
                //keys
                if (this.keyboardSelection)
                {
                    // Keyboard moves keep going in the direction of travel, compared with the last
                    // valid index. For example, from 2 pressing Down lands on separator 3, and the
                    // loop walks to 4, 5 and so on until it finds a selectable entry or reaches
                    // the end.
                    if (this.SelectedIndex < this.mruSelectedIndex)
                    {
                        // Stops at index 0 even if 0 is not selectable. The check below then falls
                        // back to the last valid index.
                        while (((this.IsSelectable(ref index) == false) && (index > 0)))
                        {
                            --(index);
                        }
                    }
                    else if (this.SelectedIndex > this.mruSelectedIndex)
                    {
                        while (((this.IsSelectable(ref index) == false) && (index < (this.Items.Count - 1))))
                        {
                            ++(index);
                        }
                    }
                }

                //if we pass the keyboard case, then we have the index in a valid position
                //from the above case.  If we are not in the keyboard case, then that
                //the change may have come from the mouse.  We can assume that a new
                //valid index is being requested and update the SelectedIndex to that
                //value.
                if (this.IsSelectable(ref index))
                {
                    this.SelectedIndex = index;
                }
                else //... we can't find a valid index in the range
                {
                    // No selectable entry lies in that direction, so the last valid choice is
                    // kept.
                    this.SelectedIndex = this.mruSelectedIndex;
                }
                this.resettingSelection = false;

                //notify UI
                this.mruSelectedIndex = this.SelectedIndex;
            }
        }

        private void StyleLibraryComboBox_LostFocus(System.Object sender, System.EventArgs e)
        {
            //if the user tabs off of the toolbox set control, the selected index
            //must be reset to point to valid places only.  In this case it's ok to
            //do it because tabbing to this control again will automatically have it
            //set properly
            this.resettingSelection = true;
            // Restores the last valid selection, because a read-only or separator index can still
            // be showing when focus leaves.
            this.SelectedIndex = this.mruSelectedIndex;
            this.resettingSelection = false;
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Marks that a SelectedIndexChanged raised while the key is held comes from the
            // keyboard, so skipping follows the arrow direction.
            this.keyboardSelection = true;
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            this.keyboardSelection = false;
            base.OnKeyUp(e);
        }

        // ------------------------------------------
        // API properties

        public bool ReadOnlyItemsEnabled
        {
            get { return this.enableReadOnlyItems; }
            set { this.enableReadOnlyItems = value; }
        }

        /// <summary>
        /// The item found or created by the latest AddUserLibrary call. That is the existing entry
        /// when the path was a duplicate, and null before any call.
        /// </summary>
        public static StyleLibraryComboBoxItem LastAddedUserLibrary
        {
            get { return theAddedUserLibrary; }
        }

        // -------------------------------------------

        // this returns whether an index is selectable
        private bool IsSelectable(ref int index)
        {
            bool returnVal = true;
            // Items are read by late binding. Every item must expose itemType and
            // ReadOnlyStyleLibrary, or the call throws.
            if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectEqual(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(Items[index], null, "itemType", new object[] { }, null, null, null), StyleLibraryComboBoxItem.StyleLibraryComboBoxItemTypeEnum.Separator, false))
            {
                returnVal = false;
            }
            else if (Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(!Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(Items[index], null, "ReadOnlyStyleLibrary", new object[] { }, null, null, null)) || !Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(!enableReadOnlyItems) ? false : true))
            {
                returnVal = false;
            }
            return returnVal;
        }

        // ------------------------------------------------------

        //callers are responsible for trying to add the library only once.  The code will 
        //stop adding another Custom Libaries entry if one is already there.  To get a reference
        //to the newly added item, use the LastAddedUserLibrary property.

        public static void AddUserLibrary(string libraryPath)
        {

            //make sure its case insensitive and lack of trailing slash for path comparisons so we don't get duplicates as much
            libraryPath = libraryPath.TrimEnd(new char[] { System.IO.Path.DirectorySeparatorChar }).ToLower();

            //check for duplicates - -if dup, make sure its selected and don't add any more
            foreach (StyleLibraryComboBoxItem style_item in (System.Collections.IEnumerable)(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(theComboBoxList[0], null, "Items", new object[] { }, null, null, null)))
            {
                // Separators have an empty path and are skipped, so they never match.
                if (style_item.ItemType != StyleLibraryComboBoxItem.StyleLibraryComboBoxItemTypeEnum.Separator)
                {
                    // Binary comparison, so it only matches reliably against paths that were
                    // stored already normalized.
                    if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(style_item.ItemPath, libraryPath, false) == 0)
                    {
                        theAddedUserLibrary = style_item;
                        return;
                    }
                }
            }

            // Items are built through ref parameters, so the arguments must be variables rather
            // than literals.
            StyleLibraryComboBoxItem.StyleLibraryComboBoxItemTypeEnum itemType;
            string emptyPath;
            string emptyName;

            //add the separator first
            if (!addedUserLibrary)
            {
                itemType = StyleLibraryComboBoxItem.StyleLibraryComboBoxItemTypeEnum.Separator;
                emptyPath = "";
                emptyName = "";
                // The separator is briefly stored in theAddedUserLibrary and is replaced below by
                // the new library item.
                theAddedUserLibrary = new StyleLibraryComboBoxItem(ref itemType, ref emptyPath, ref emptyName);
                foreach (StyleLibraryComboBox associatedComboBoxItem in theComboBoxList)
                {
                    // The same item instance is added to every registered box, so all lists stay
                    // in step.
                    associatedComboBoxItem.Items.Add(theAddedUserLibrary);
                }
                addedUserLibrary = true;
            }


            //add the library path
            itemType = StyleLibraryComboBoxItem.StyleLibraryComboBoxItemTypeEnum.UserLibrary;
            emptyName = "";
            theAddedUserLibrary = new StyleLibraryComboBoxItem(ref itemType, ref libraryPath, ref emptyName);
            foreach (StyleLibraryComboBox associatedComboBoxItem in theComboBoxList)
            {
                associatedComboBoxItem.Items.Add(theAddedUserLibrary);
            }
        }
    }

    // ----------------------------- StyleLibraryComboBoxItem -----------------------------

    public class StyleLibraryComboBoxItem
    {
        public enum StyleLibraryComboBoxItemTypeEnum
        {
            DefaultLibrary,
            ProjectLibrary,
            UserLibrary,
            Separator
        }

        /// <summary>
        /// Items are built through ref parameters, so callers must pass variables. The read-only
        /// state is worked out once, here, from the file system and project settings, and is not
        /// refreshed later.
        /// </summary>
        public StyleLibraryComboBoxItem(ref StyleLibraryComboBoxItemTypeEnum type, [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.DefaultParameterValue("")] ref string path, [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.DefaultParameterValue("")] ref string name)
        {
            readOnlyItem = false;
            this.type = type;
            this.path = path;
            this.name = name;

            // For project libraries, path is treated as the project file, and its style management
            // setting can make the item read-only.
            if (type == StyleLibraryComboBoxItemTypeEnum.ProjectLibrary)
            {
                if (StyleLibraryCommon.GetStyleManagementStatus(ref path) == StyleLibraryCommon.StyleManagementStatusEnum.ManagementReadOnly)
                {
                    readOnlyItem = true;
                }
            }

            // A missing folder or a folder without style files (None) is also read-only, because
            // anything other than AllWritable counts. This includes separators, whose path is
            // empty.
            if (StyleLibraryCommon.GetStyleLibraryFilesStatus(ref path) != StyleLibraryCommon.StyleLibraryFilesStatusEnum.AllWritable)
            {
                readOnlyItem = true;
            }


            string balloonFilePath = System.IO.Path.Combine(path, "Balloon.xml");
            // Opening the file for writing catches write blocks that the read-only attribute does
            // not show. The file is only opened and closed, never changed.
            if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(path, string.Empty, false) != 0 && System.IO.File.Exists(balloonFilePath))
            {
                try
                {
                    System.IO.File.OpenWrite(balloonFilePath).Close();
                }
                catch (System.Exception ex)
                {
                    Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                    System.Exception e0 = ex;
                    readOnlyItem = true;
                    Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                }
            }
        }

        public StyleLibraryComboBoxItemTypeEnum ItemType
        {
            get { return type; }
        }

        public string ItemPath
        {
            get { return path; }
        }

        public string ItemName
        {
            get { return name; }
        }

        public bool ReadOnlyStyleLibrary
        {
            get { return readOnlyItem; }
        }

        // Returns the StyleLibraryComboBoxItem
        public override string ToString()
        {

            string temp = string.Empty;

            switch (this.ItemType)
            {
                case StyleLibraryComboBoxItemTypeEnum.DefaultLibrary:
                    //first the name
                    temp = name;
                    break;
                case StyleLibraryComboBoxItemTypeEnum.ProjectLibrary:
                    temp = name;
                    break;
                // User libraries show their path, which has been lower-cased when added through
                // AddUserLibrary.
                case StyleLibraryComboBoxItemTypeEnum.UserLibrary:
                    temp = path;
                    break;
                case StyleLibraryComboBoxItemTypeEnum.Separator:
                    // Only a fallback; separators are drawn as a line and never show this text.
                    temp = "-";
                    break;
            }
            return temp;
        }

        private StyleLibraryComboBoxItemTypeEnum type;
        private string path;
        private string name;
        private bool readOnlyItem;
    }
}
