/*
 * Acts as the central registry and factory for ribbon definitions. It keeps four separate
 * collections: page categories, pages, page groups and controls. Each Create method builds one
 * object from the caller's name, adds it to the matching collection and returns it for further
 * setup. The Delete methods only take an object out of its registry. Controls of every kind share
 * the single controls collection, so a lookup there sees buttons, menu items, separators and
 * breaks alike. An application menu and a quick access toolbar are built here but not added to any
 * collection.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Only code inside this assembly can create it, because the constructor is internal. All four
    /// collections are built in the constructor and never reassigned, so the getters below never
    /// return null.
    /// </summary>
    public class ControlDefinitions
    {
        #region Private Members
        /// <summary>
        /// These are the registries the Create methods fill. The getters hand out these same
        /// instances, so anything a caller adds or removes through them changes the registry
        /// itself.
        /// </summary>
        private RibbonPages mRibbonPages;
        private RibbonPageGroups mRibbonPageGroups;
        private RibbonControls mRibbonControls;
        private RibbonPageCategories mRibbonPageCategories;
        #endregion

        #region Internals

        internal ControlDefinitions()
        {
            mRibbonPages = new RibbonPages();
            mRibbonPageGroups = new RibbonPageGroups();
            mRibbonControls = new RibbonControls();
            mRibbonPageCategories = new RibbonPageCategories();
        }
        #endregion

        #region Page Categories
        public RibbonPageCategories RibbonPageCategories
        {
            get
            {
                return mRibbonPageCategories;
            }
        }

        /// <summary>
        /// The category is added to the registry before it is returned, so it already shows up in
        /// RibbonPageCategories when the call ends.
        /// </summary>
        public RibbonPageCategory CreateRibbonPageCategory(string uniqueRibbonPageCategoryName)
        {
            RibbonPageCategory ribbonPageCategory =
                new RibbonPageCategory(uniqueRibbonPageCategoryName);

            mRibbonPageCategories.Add(ribbonPageCategory);

            return ribbonPageCategory;
        }

        /// <summary>
        /// Only the categories registry changes here. No other collection in this class refers to
        /// categories.
        /// </summary>
        public void DeleteRibbonPageCategory(RibbonPageCategory ribbonPageCategory)
        {
            mRibbonPageCategories.Remove(ribbonPageCategory);
        }
        #endregion





        #region RibbonPage

        public RibbonPages RibbonPages
        {
            get
            {
                return mRibbonPages;
            }
        }

        /// <summary>
        /// Create a new RibbonPage.
        /// </summary>
        /// <param name="uniqueRibbonPageName"></param>
        /// <returns></returns>
        public RibbonPage CreateRibbonPage(string uniqueRibbonPageName)
        {
            RibbonPage ribbonPage =
                new RibbonPage(uniqueRibbonPageName);

            // The page is registered before it is returned, so it is visible through RibbonPages
            // as soon as the call ends.
            mRibbonPages.Add(ribbonPage);

            return ribbonPage;
        }

        /// <summary>
        /// Delete the page. Page groups and controls contained are not deleted.
        /// </summary>
        /// <param name="ribbonPage"></param>
        public void DeleteRibbonPage(RibbonPage ribbonPage)
        {
            mRibbonPages.Remove(ribbonPage);
        }
        #endregion

        #region RibbonPageGroup

        public RibbonPageGroups RibbonPageGroups
        {
            get
            {
                return mRibbonPageGroups;
            }
        }

        /// <summary>
        /// Groups are registered here on their own, apart from any page. A group's controls live in
        /// the group's own Controls collection, not in this class's controls registry.
        /// </summary>
        public RibbonPageGroup CreateRibbonPageGroup(string uniqueRibbonGroupName)
        {
            RibbonPageGroup ribbonPageGroup =
                new RibbonPageGroup(uniqueRibbonGroupName);

            mRibbonPageGroups.Add(ribbonPageGroup);

            return ribbonPageGroup;
        }
        /// <summary>
        /// Takes the group out of this registry only. The group's own Controls collection is left
        /// as it is.
        /// </summary>
        public void DeleteRibbonPageGroup(RibbonPageGroup ribbonPageGroup)
        {
            mRibbonPageGroups.Remove(ribbonPageGroup);
        }
        #endregion




        #region RibbonControls
        /// <summary>
        /// This one collection holds every kind of control created below, plus any spinner passed
        /// to AddRibbonControlSpinner.
        /// </summary>
        public RibbonControls RibbonControls
        {
            get
            {
                return mRibbonControls;
            }
        }
        #endregion



        #region Ribbon Control Support
        /// <summary>
        /// Every named CreateRibbonControl method follows the same three steps: construct the
        /// control with the caller's name, add it to the shared controls registry, and return it
        /// typed as its concrete class.
        /// </summary>
        public RibbonControlButton CreateRibbonControlButton(string uniqueRibbonControlName)
        {
            RibbonControlButton ribbonControlButton = new RibbonControlButton(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonControlButton);
            return ribbonControlButton;
        }

        /// <summary>
        /// A check box is a button subtype, and it lands in the same registry as plain buttons.
        /// </summary>
        public RibbonControlCheckBox CreateRibbonControlCheckBox(string uniqueRibbonControlName)
        {
            RibbonControlCheckBox ribbonControlCheckBox = new RibbonControlCheckBox(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonControlCheckBox);
            return ribbonControlCheckBox;
        }



        /// <summary>
        /// The slider's own constructor already sets its resize style to resize width.
        /// </summary>
        public RibbonControlSlider CreateRibbonControlSlider(string uniqueRibbonControlName)
        {
            RibbonControlSlider ribbonControlSlider = new RibbonControlSlider(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonControlSlider);
            return ribbonControlSlider;
        }

        public RibbonControlDropDownButton CreateRibbonControlDropDownButton(string uniqueRibbonControlName)
        {
            RibbonControlDropDownButton ribbonControlDropDownButton = new RibbonControlDropDownButton(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonControlDropDownButton);
            return ribbonControlDropDownButton;     
        }

        public RibbonControlGallery CreateRibbonControlGallery(string uniqueRibbonControlName)
        {
            RibbonControlGallery ribbonControlGallery = new RibbonControlGallery(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonControlGallery);
            return ribbonControlGallery;
        }


        /// <summary>
        /// Galleries, gallery groups and gallery items are all registered flat in the same
        /// collection. Nothing here links an item to its gallery or group.
        /// </summary>
        public RibbonControlGalleryGroup CreateRibbonControlGalleryGroup(string uniqueRibbonControlName)
        {
            RibbonControlGalleryGroup ribbonControlGalleryGroup = new RibbonControlGalleryGroup(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonControlGalleryGroup);
            return ribbonControlGalleryGroup;
        }

        public RibbonControlGalleryItem CreateRibbonControlGalleryItem(string uniqueRibbonControlName)
        {
            RibbonControlGalleryItem ribbonControlGalleryItem = new RibbonControlGalleryItem(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonControlGalleryItem);
            return ribbonControlGalleryItem;
        }

        public RibbonControlGroup CreateRibbonControlGroup(string uniqueRibbonControlName)
        {
            RibbonControlGroup ribbonControlGroup = new RibbonControlGroup(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonControlGroup);
            return ribbonControlGroup;
        }   

        public RibbonControlButtonGroup CreateRibbonControlButtionGroup(string uniqueRibbonControlName)
        {
            RibbonControlButtonGroup ribbonControlButtonGroup = new RibbonControlButtonGroup(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonControlButtonGroup);
            return ribbonControlButtonGroup;

        }


        public RibbonControlComboBox CreateRibbonControlComboBox(string uniqueRibbonControlName)
        {
            RibbonControlComboBox ribbonControlComboBox = new RibbonControlComboBox(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonControlComboBox);
            return ribbonControlComboBox;
        }

        /// <summary>
        /// Combo box items are registered as controls in their own right. Menu items and gallery
        /// items are handled the same way, independent of the container that will show them.
        /// </summary>
        public RibbonControlComboBoxItem CreateRibbonControlComboBoxItem(string uniqueRibbonControlName)
        {
            RibbonControlComboBoxItem ribbonControlComboBoxItem = new RibbonControlComboBoxItem(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonControlComboBoxItem);
            return ribbonControlComboBoxItem;
        }

        public RibbonControlSpinner CreateRibbonControlSpinner(string uniqueRibbonControlName)
        {
            RibbonControlSpinner ribbonControlSpinner = new RibbonControlSpinner(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonControlSpinner);
            return ribbonControlSpinner;
        }

        /// <summary>
        /// Registers a spinner the caller built elsewhere instead of creating a new one. It does
        /// not return anything.
        /// </summary>
        public void AddRibbonControlSpinner(RibbonControlSpinner spinner)
        {
            this.mRibbonControls.Add(spinner);
        }

        public RibbonControlRadioButtonGroup CreateRibbonControlRadioButtonGroup(string uniqueRibbonControlName)
        {
            RibbonControlRadioButtonGroup ribbonControlRadioButtonGroup = new RibbonControlRadioButtonGroup(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonControlRadioButtonGroup);
            return ribbonControlRadioButtonGroup;
        }

        /// <summary>
        /// This overload takes no name and uses the parameterless constructor. The overload below
        /// passes a caller-chosen name instead.
        /// </summary>
        public RibbonControlSeperator CreateRibbonControlSeparator()
        {
            RibbonControlSeperator ribbonControlSeparator = new RibbonControlSeperator();
            mRibbonControls.Add(ribbonControlSeparator);
            return ribbonControlSeparator;
        }

        public RibbonControlSeperator CreateRibbonControlSeparator(string uniqueRibbonControlName)
        {
            RibbonControlSeperator ribbonControlSeparator = new RibbonControlSeperator(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonControlSeparator);
            return ribbonControlSeparator;
        }
        public RibbonControlLabel CreateRibbonControlLable(string uniqueRibbonControlName)
        {
            RibbonControlLabel ribbonControlLabel = new RibbonControlLabel(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonControlLabel);
            return ribbonControlLabel;
        }

        /// <summary>
        /// Row breaks and page group breaks take no name, but they are still added to the controls
        /// registry like named controls.
        /// </summary>
        public RibbonControlRowBreak CreateRibbonControlRowBreak()
        {
            RibbonControlRowBreak ribbonControlRowBreak = new RibbonControlRowBreak();
            mRibbonControls.Add(ribbonControlRowBreak);
            return ribbonControlRowBreak;
        }

        public RibbonControlPageGroupBreak CreateRibbonControlPageGroupBreak()
        {
            RibbonControlPageGroupBreak tPBreak = new RibbonControlPageGroupBreak();
            mRibbonControls.Add(tPBreak);
            return tPBreak;
        }

        public RibbonControlSplitButton CreateRibbonControlSplitButton(string uniqueRibbonControlName)
        {
            RibbonControlSplitButton ribbonSplitButton = new RibbonControlSplitButton(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonSplitButton);
            return ribbonSplitButton;
        }

        public RibbonControlMenuButton CreateRibbonControlMenuButton(string uniqueRibbonControlName)
        {
            RibbonControlMenuButton ribbonMenuButton = new RibbonControlMenuButton(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonMenuButton);
            return ribbonMenuButton;
        }

        public RibbonControlMenuItem CreateRibbonControlMenuItem(string uniqueRibbonControlName)
        {
            RibbonControlMenuItem ribbonControlMenuItem = new RibbonControlMenuItem(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonControlMenuItem);
            return ribbonControlMenuItem;
        }

        public RibbonControlCheckListButton CreateRibbonControlCheckListButton(string uniqueRibbonControlName)
        {
            RibbonControlCheckListButton ribbonControlCheckListButton = new RibbonControlCheckListButton(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonControlCheckListButton);
            return ribbonControlCheckListButton;
        }
        public RibbonControlTextBox CreateRibbonControlTextBox(string uniqueRibbonControlName)
        {
            RibbonControlTextBox ribbonTextBox = new RibbonControlTextBox(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonTextBox);
            return ribbonTextBox;
        }

        /// <summary>
        /// A page sub-group is created through this control factory and stored in the controls
        /// registry, not in RibbonPageGroups.
        /// </summary>
        public RibbonPageSubGroup CreateRibbonPageSubGroup(string uniqueRibbonControlName)
        {
            RibbonPageSubGroup ribbonRibbonPageSubGroup = new RibbonPageSubGroup(uniqueRibbonControlName);
            mRibbonControls.Add(ribbonRibbonPageSubGroup);
            return ribbonRibbonPageSubGroup;
        }

        /// <summary>
        /// Removes a control of any kind from the shared registry. The Controls collections inside
        /// page groups are separate and are not touched here.
        /// </summary>
        public void DeleteRibbonControl(RibbonControl ribbonControl)
        {
            mRibbonControls.Remove(ribbonControl);
        }

        /// <summary>
        /// This overload picks the concrete list button from a style. MenuButton gives a
        /// RibbonControlMenuButton. ChecklistButton, CheckListOnly and DropDownButtonText give a
        /// RibbonControlCheckListButton. Any other style keeps the split button built first. For
        /// example, CheckListOnly with id "x" returns a check list button named "x".
        /// </summary>
        public RibbonControlListButton CreateRibbonControlSplitButton(string id, RibbonListButtonStyle type)
        {
            // This split button is the default for styles the switch does not name. When a case
            // matches, it is replaced and is never registered.
            RibbonControlListButton ribbonSplitButton = new RibbonControlSplitButton(id);

            switch (type)
            {
                case RibbonListButtonStyle.MenuButton:
                    ribbonSplitButton = new RibbonControlMenuButton(id);
                    break;
                case RibbonListButtonStyle.ChecklistButton:
                case RibbonListButtonStyle.CheckListOnly:
                case RibbonListButtonStyle.DropDownButtonText:
                    ribbonSplitButton = new RibbonControlCheckListButton(id);
                    break;
            }
            // Only the object chosen after the switch is added to the registry.
            mRibbonControls.Add(ribbonSplitButton);
            return ribbonSplitButton;
        }

        /// <summary>
        /// The menu is returned without being added to any collection held here, so the caller's
        /// reference is the only one this class hands out.
        /// </summary>
        public ApplicationMenu CreateApplicationMenu(string uniqueIdentifier)
        {
            ApplicationMenu applicationMenu = new ApplicationMenu(uniqueIdentifier);
            return applicationMenu;
        }

        /// <summary>
        /// Application menu items, unlike the application menu itself, are added to the shared
        /// controls registry.
        /// </summary>
        public ApplicationMenuDocuemntItem CreateApplicationMenuDocuemntItem(string uniqueIdentifier)
        {
            ApplicationMenuDocuemntItem applicationMenuDocumentItem = new ApplicationMenuDocuemntItem(uniqueIdentifier);
            mRibbonControls.Add(applicationMenuDocumentItem);
            return applicationMenuDocumentItem;
        }

        public ApplicationMenuItem CreateApplicationMenuItem(string uniqueIdentifier)
        {
            ApplicationMenuItem applicationMenuItem = new ApplicationMenuItem(uniqueIdentifier);
            mRibbonControls.Add(applicationMenuItem);
            return applicationMenuItem;
        }

        /// <summary>
        /// Like CreateApplicationMenu, the toolbar is not added to any collection held here.
        /// </summary>
        public QuickAccessToolBar CreateQuickAccessToolBar(string uniqueIdentifier)
        {
            QuickAccessToolBar quickAccessToolBar = new QuickAccessToolBar(uniqueIdentifier);
            return quickAccessToolBar;
        }
        #endregion
    }
}
