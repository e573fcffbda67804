using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.XPath;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// These names are written into the saved customization XML and looked up again when it is read
    /// back, so changing any value stops older saved files from matching. Names in the same element
    /// or attribute scope must stay distinct, or a lookup could pick up the wrong node.
    /// </summary>
    public sealed class UISettingConsts
    {
        #region "RibbonUI settings consts"
        /// 
        /// The customization file name
        /// 
        public const string CUSTOMIZATIONFILENAME = "RibbonCustomization.xml";

        /// 
        /// The string of the setting to store the RibbonUI customization data.
        /// 
        public const string SETTING_RIBBONUI = "InvRibbonUICustomization";

        /// 
        /// The string of the setting to store the RibbonStates (IsMinimized, etc.)
        /// 
        public const string SETTING_RIBBONSTATES = "RibbonStates";

        /// 
        /// The string of the tag belonging to the Ribbon element.
        /// 
        public const string SETTING_RIBBONNODE = "Ribbon";

        /// 
        /// The string of the attribute tag belonging to the Ribbon ID. (principle meaning)
        /// 
        public const string SETTING_RIBBONID = "RibbonID";

        /// 
        /// The string of the attribute tag belonging to the Ribbon Version.
        /// 
        public const string SETTING_INVVERSION = "InventorVersion";

        /// 
        /// The string of the attribute tag belonging to the Ribbon LangID.
        /// 
        public const string SETTING_INVLANGID = "InventorLangID";

        /// 
        /// The string of the attribute tag belonging to the OS version information.
        /// 
        public const string SETTING_OSVERSION = "OSVersion";

        /// 
        /// The string of the tag belonging to the QuickAccessToolBar element.
        /// 
        public const string SETTING_QATNODE = "QuickAccessToolBar";

        /// 
        /// The string of the tag for the attribute belonging to the RevID (generally used for testing).
        /// 
        public const string SETTING_REVID = "RevID";

        /// 
        /// The string of the tag belonging to the CustomPanels element.
        /// 
        public const string SETTING_CUSTOMPANELS = "InvCustomPanels";

        /// 
        /// The string fo the tag belonging to the CustomPanel element.
        /// 
        public const string SETTING_CUSTOMPANEL = "InvCustomPanel";

        /// 
        /// The string of the attribute belonging to the Large setting on a ribbon panel button.
        /// 
        public const string SETTING_CUSTOMPANEL_LARGEBUTTON = "Large";

        /// 
        /// The string of the attribute belonging to the Show Text setting on a ribbon panel button.
        /// 
        public const string SETTING_CUSTOMPANEL_SHOWTEXT = "Text";

        /// 
        /// The string of the tag belonging to a RibbonTab element.
        /// 
        public const string SETTING_RIBBONTAB = "RibbonTab";

        /// 
        /// The string of the attribute belonging to the tab ID of a ribbon tab, and also the tab ID being used by custom items.
        /// 
        public const string SETTING_TABID = "TabID";

        /// 
        /// The string of the tag used to store a ribbon item (generally a panel node) customization data.
        /// 
        public const string SETTING_CUSTOMITEM = "InvCustomItem";

        /// 
        /// The string of the attribute used to store the source tab ID of a custom ribbon item.
        /// 
        public const string SETTING_SOURCETABID = "SourceTabID";

        /// 
        /// The string of the attribute used to store the source panel ID of a custom ribbon panel.
        /// 
        public const string SETTING_SOURCEPANELID = "SourcePanelID";

        /// 
        /// The string used to store the quick access toolbar item id for a custom item that has been added to the QAT.
        /// 
        public const string SETTING_QATID = "QatID";

        /// 
        /// The string used to store the expanded flyouts node
        /// 
        public const string SETTING_EXPANDEDFLYOUTS = "InvExpandedFlyouts";

        /// 
        /// The string used to identify an expanded state node for a flyout
        /// 
        public const string SETTING_EXPANDEDFLYOUT = "InvExpandedFlyout";

        /// 
        /// The string used to store the quick access toolbar
        /// 
        public const string SETTING_QAT = "InvQATCustomization";

        /// 
        /// The string used to store the saved state of whether or not the state is above the ribbon
        /// 
        public const string SETTING_ABOVERIBBON = "IsAboveRibbon";

        /// 
        /// The string used to store the saved state of whether or not the menu bar is visible
        /// 
        public const string SETTING_MENUBARVISIBLE = "IsMenuBarVisible";

        /// 
        /// The string used as an attribute on the QAT for storing the QAT location
        /// 
        public const string SETTING_QATLOCATION = "Location";

        /// 
        /// The string used to store the slideouts node for storing slideout information
        /// 
        public const string SETTING_SLIDEOUTS = "InvSlideout";

        /// 
        /// The string used to denote a moved item (prior to 19.0 was moved to "more commands"
        /// 
        public const string SETTING_ENTRY_MOVEDITEM = "InvMovedItem";
        #endregion
    }

    /// <summary>
    /// Pairs a toolbar's saved location string with the XML stored under it, so both can be carried
    /// together between reading and applying saved toolbar state.
    /// </summary>
    internal sealed class QATStateInfo
    {
        private string mstrLocation;
        private string mstrInnerXml;

        /// <summary>
        /// Both values are stored exactly as given, with no check for null or empty, so callers
        /// reading them back must handle a missing location or missing XML themselves.
        /// </summary>
        public QATStateInfo(string strLoc, string strXml)
        {
            // The location is expected to be the text of the attribute named by
            // SETTING_QATLOCATION on the saved toolbar element.
            mstrLocation = strLoc;
            // This holds the toolbar element's inner XML as a raw string; it is not parsed here,
            // so malformed content surfaces only where it is later loaded.
            mstrInnerXml = strXml;
        }

        /// <summary>
        /// Settable so that a caller can replace the location after construction, for example when
        /// the toolbar is moved before the state is written again.
        /// </summary>
        public string QATLocation
        {
            get { return mstrLocation; }
            set { mstrLocation = value; }
        }
        /// <summary>
        /// Settable for the same reason as the location: the stored content can be replaced without
        /// building a new record.
        /// </summary>
        public string QATInnerXml
        {
            get { return mstrInnerXml; }
            set { mstrInnerXml = value; }
        }
    }
}
