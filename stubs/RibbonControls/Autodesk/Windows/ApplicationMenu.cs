// Stand-in for the ribbon library: the application menu: its content, fixed buttons, document lists and search.
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Autodesk.Windows
{
    public class ApplicationMenu
    {
        readonly Collection<object> m_searchableContents = new Collection<object>();

        public ApplicationMenu()
        {
            OptionsButton = new RibbonButton();
            ExitButton = new RibbonButton();
            RecentDocumentsButton = new RibbonCommandItem();
            OpenDocumentsButton = new RibbonCommandItem();
        }

        public MenuContent MenuContent { get; set; }
        public ICommand CommandHandler { get; set; }
        public RibbonButton OptionsButton { get; private set; }
        public RibbonButton ExitButton { get; private set; }
        public RibbonCommandItem RecentDocumentsButton { get; private set; }
        public RibbonCommandItem OpenDocumentsButton { get; private set; }
        public DocumentListType DocumentListType { get; set; }
        public DocumentGroupByItems DocumentGroupByItems { get; set; }
        public RibbonImageSize DocumentItemImageSize { get; set; }
        public bool IsDocumentGroupByButtonVisible { get; set; }
        public bool IsDocumentViewButtonVisible { get; set; }
        public bool IsSearchEnabled { get; set; }
        public string KeyTip { get; set; }

        /// <summary>
        /// The sources the menu's search looks into.
        /// </summary>
        public Collection<object> SearchableContents { get { return m_searchableContents; } }

        public event EventHandler Opening;
        public event EventHandler Closing;
    }
}
