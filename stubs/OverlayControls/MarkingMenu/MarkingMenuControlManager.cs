// Stand-in for the framework's overlay controls: builds the application's marking menus from the
// structure configuration and shows them when the marking-menu events ask, after asking whether a
// menu is permitted there.
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Events;

namespace Autodesk.Catalyst.Components.OverlayControls.MarkingMenu
{
    public class MarkingMenuControlManager
    {
        protected Application mApplication;
        protected string mMenuStructConfig;
        protected MarkingMenuBuilder mBuilder;
        protected Dictionary<string, CircularMarkingMenu> mMenus;
        private Dictionary<string, string> mMenuDictionary = new Dictionary<string, string>();

        public MarkingMenuControlManager(Application application, string menuStructConfig)
        {
            mApplication = application;
            mMenuStructConfig = menuStructConfig;
        }

        /// <summary>The menus of the configuration: identifier to menu type.</summary>
        public Dictionary<string, string> MenuDictionary
        {
            get { return mMenuDictionary; }
        }

        /// <summary>The menus built, by identifier.</summary>
        public Dictionary<string, CircularMarkingMenu> Menus
        {
            get { return mMenus; }
        }

        public virtual void InitializeBuilder()
        {
            mBuilder = new MarkingMenuBuilder(mApplication, mMenuStructConfig);
        }

        /// <summary>Builds the menus and listens to the marking-menu events.</summary>
        public void CreateControls()
        {
            InitializeBuilder();
            mMenuDictionary = mBuilder.ReadMenuTypes();
            mMenus = mBuilder.BuildMenus();

            AirMenuEvents events = mApplication.EventManager[AirMenuEvents.EventsUniqueIdentifier] as AirMenuEvents;
            if (events == null)
            {
                events = new AirMenuEvents(mApplication);
                mApplication.EventManager.Add(events);
            }
            events.OnQueryMarkingMenuPermitted += menuEvents_OnQueryMarkingMenuPermitted;
            events.OnInvokeMarkingMenu += menuEvents_OnInvokeMarkingMenu;
        }

        public void RemoveControls()
        {
            AirMenuEvents events = mApplication.EventManager[AirMenuEvents.EventsUniqueIdentifier] as AirMenuEvents;
            if (events != null)
            {
                events.OnQueryMarkingMenuPermitted -= menuEvents_OnQueryMarkingMenuPermitted;
                events.OnInvokeMarkingMenu -= menuEvents_OnInvokeMarkingMenu;
            }
            if (mMenus != null)
                mMenus.Clear();
            mMenuDictionary.Clear();
        }

        public virtual void menuEvents_OnQueryMarkingMenuPermitted(MarkingMenuQueryContext context)
        {
        }

        public virtual void menuEvents_OnInvokeMarkingMenu(Document document, Point location, Window sender)
        {
            CircularMarkingMenu menu = GetCurrentMenu();
            if (menu != null)
            {
                menu.OnPreShow();
                menu.Show(location, sender);
                menu.OnPostShow();
            }
        }

        public virtual CircularMarkingMenu GetCurrentMenu()
        {
            return null;
        }
    }
}
