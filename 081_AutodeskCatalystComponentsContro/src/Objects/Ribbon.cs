/*
 * Exposes ribbon state by forwarding each query and setting to the ribbon support object. That
 * object is reached through Singletons.Application's client application, MDI parent and control
 * support. When any link of that chain is null, getters fall back to null, 0, false or
 * HidePanelBar, and setters and actions do nothing, so the class can be used before the host UI
 * exists. Pages and page categories are held locally, while selection, sizes and flags live in the
 * support object. PushSelectedPage and PopSelectedPage work as a pair on a stack of earlier
 * selections, so a temporary page switch can be undone.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class Ribbon
    {
        /// <summary>
        /// Used only by the Application property; the support lookups below go through
        /// Singletons.Application instead.
        /// </summary>
        IApplication mApplication;        
        RibbonPages mPages;
        RibbonPageCategories mPageCategories;
        /// <summary>
        /// Used as a stack: the last element is the most recently saved selection.
        /// </summary>
        LinkedList<RibbonPage> mSelectedPageStack;

        public Ribbon(IApplication application)
        {            
            mApplication = application;            
            mPages = new RibbonPages(true);
            mPageCategories = new RibbonPageCategories(true);
            mSelectedPageStack = new LinkedList<RibbonPage>();
        }

        public IApplication Application
        {
            get { return mApplication; }
        }

        public RibbonPages Pages
        {
            get { return mPages; }
        }

        public RibbonPageCategories PageCategories
        {
            get { return mPageCategories; }
        }

        /// <summary>
        /// The support's selection is cast with as, so a selected page that is not a RibbonPage
        /// also yields null.
        /// </summary>
        public RibbonPage SelectedPage
        {
            get
            {
                IApplication app = Singletons.Application;
                if ((app == null) || (app.ClientApplication == null) || (app.ClientApplication.MDIParent == null) || (app.ClientApplication.MDIParent.ControlSupport == null))
                {
                    return null;
                }
                return app.ClientApplication.MDIParent.ControlSupport.SupportForRibbon.SelectedPage as RibbonPage;
            }            
        }

        public void SelectPage(RibbonPage ribbonPage)
        {
            IApplication app = Singletons.Application;
            if ((app == null) || (app.ClientApplication == null) || (app.ClientApplication.MDIParent == null) || (app.ClientApplication.MDIParent.ControlSupport == null))
            {
                return;
            }
            app.ClientApplication.MDIParent.ControlSupport.SupportForRibbon.SelectPage(ribbonPage);
        }

        public double Width
        {
            get
            {
                IApplication app = Singletons.Application;
                if ((app == null) || (app.ClientApplication == null) || (app.ClientApplication.MDIParent == null) || (app.ClientApplication.MDIParent.ControlSupport == null))
                {
                    return 0;
                }
                return app.ClientApplication.MDIParent.ControlSupport.SupportForRibbon.Width;
            }
        }

        public double Height
        {
            get
            {
                IApplication app = Singletons.Application;
                if ((app == null) || (app.ClientApplication == null) || (app.ClientApplication.MDIParent == null) || (app.ClientApplication.MDIParent.ControlSupport == null))
                {
                    return 0;
                }
                return app.ClientApplication.MDIParent.ControlSupport.SupportForRibbon.Height;
            }
        }

        /// <summary>
        /// Uses GetSupport, which applies the same null-chain check that the other members write
        /// out inline.
        /// </summary>
        public double ActiveTabWidth
        {
            get
            {
                ISupportForRibbon supportRibbon = GetSupport();
                if (supportRibbon != null)
                {
                    return supportRibbon.ActiveTabWidth;
                }
                return 0;
            }
        }

        public double ActiveTabHeight
        {
            get
            {
                ISupportForRibbon supportRibbon = GetSupport();
                if (supportRibbon != null)
                {
                    return supportRibbon.ActiveTabHeight;
                }
                return 0;
            }
        }

        /// <summary>
        /// Both accessors repeat the chain check. A value set before the support exists is dropped,
        /// and a read at that time returns false.
        /// </summary>
        public bool IsTruncated
        {
            get
            {
                IApplication app = Singletons.Application;
                if ((app == null) || (app.ClientApplication == null) || (app.ClientApplication.MDIParent == null) || (app.ClientApplication.MDIParent.ControlSupport == null))
                {
                    return false;
                }
                return app.ClientApplication.MDIParent.ControlSupport.SupportForRibbon.IsTruncated;
            }
            set
            {
                IApplication app = Singletons.Application;
                if ((app == null) || (app.ClientApplication == null) || (app.ClientApplication.MDIParent == null) || (app.ClientApplication.MDIParent.ControlSupport == null))
                {
                    return;
                }
                app.ClientApplication.MDIParent.ControlSupport.SupportForRibbon.IsTruncated = value;
            }
        }

        public double ActiveTabMaxWidth
        {
            get
            {
                IApplication app = Singletons.Application;
                if ((app == null) || (app.ClientApplication == null) || (app.ClientApplication.MDIParent == null) || (app.ClientApplication.MDIParent.ControlSupport == null))
                {
                    return 0;
                }
                return app.ClientApplication.MDIParent.ControlSupport.SupportForRibbon.ActiveTabMaxWidth;
            }
            set
            {
                IApplication app = Singletons.Application;
                if ((app == null) || (app.ClientApplication == null) || (app.ClientApplication.MDIParent == null) || (app.ClientApplication.MDIParent.ControlSupport == null))
                {
                    return;
                }
                app.ClientApplication.MDIParent.ControlSupport.SupportForRibbon.ActiveTabMaxWidth = value;
            }
        }

        public bool IsTransparent
        {
            get
            {
                IApplication app = Singletons.Application;
                if ((app == null) || (app.ClientApplication == null) || (app.ClientApplication.MDIParent == null) || (app.ClientApplication.MDIParent.ControlSupport == null))
                {
                    return false;
                }
                return app.ClientApplication.MDIParent.ControlSupport.SupportForRibbon.IsTransparent;
            }
            set
            {
                IApplication app = Singletons.Application;
                if ((app == null) || (app.ClientApplication == null) || (app.ClientApplication.MDIParent == null) || (app.ClientApplication.MDIParent.ControlSupport == null))
                {
                    return;
                }
                app.ClientApplication.MDIParent.ControlSupport.SupportForRibbon.IsTransparent = value;
            }                    
        }

        /// <summary>
        /// Records the current selection before switching. If no support exists, SelectedPage is
        /// null, and that null is pushed and later handed back to SelectPage on pop.
        /// </summary>
        public void PushSelectedPage(RibbonPage page) {
            mSelectedPageStack.AddLast(SelectedPage);

            SelectPage(page);
        }

        /// <summary>
        /// Restores pages in last-in, first-out order. With A selected, pushing B then C leaves [A,
        /// B] and shows C; one pop shows B and leaves [A]. An empty stack makes this a no-op.
        /// </summary>
        public void PopSelectedPage() {
            if (mSelectedPageStack.Count > 0) {
                // The page is selected before its entry is removed; the removal then drops the
                // page that was just restored.
                SelectPage(mSelectedPageStack.Last.Value);
                mSelectedPageStack.RemoveLast();
            }
        }

        public void SaveState() {
            ISupportForRibbon supportRibbon = GetSupport();
            if (supportRibbon != null) {
                supportRibbon.SaveState();
            }
        }

        public void LoadState() {
            ISupportForRibbon supportRibbon = GetSupport();
            if (supportRibbon != null) {
                supportRibbon.LoadState();
            }
        }
        
        /// <summary>
        /// The support stores the mode as a byte, so the enum is cast in both directions. Without
        /// support, the getter reports HidePanelBar and the setter is dropped.
        /// </summary>
        public RibbonAutoHideMode AutoHideMode {
            get {
                ISupportForRibbon supportRibbon = GetSupport();
                if (supportRibbon != null) {
                    return (RibbonAutoHideMode)supportRibbon.AutoHideMode;
                }
                return RibbonAutoHideMode.HidePanelBar;
            }
            set {
                ISupportForRibbon supportRibbon = GetSupport();
                if (supportRibbon != null) {
                    supportRibbon.AutoHideMode = (byte)value;
                }
            }
        }

        /// <summary>
        /// Returns null when any link in the chain is missing, so callers test one value instead of
        /// four.
        /// </summary>
        private ISupportForRibbon GetSupport() {
            IApplication app = Singletons.Application;
            if ((app == null) || (app.ClientApplication == null) || (app.ClientApplication.MDIParent == null) || (app.ClientApplication.MDIParent.ControlSupport == null)) {
                return null;
            }
            return app.ClientApplication.MDIParent.ControlSupport.SupportForRibbon;
        }
    }
}
