/*
 * Ordered collection of ribbon pages that, when built with notification on, mirrors each
 * successful add and remove into the ribbon support object and can select a remembered home page.
 * The support object is looked up through the application singleton on every use, so it is found
 * once the client application and its MDI parent exist.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// special collection for ribbon pages so that we can notify the parent item of changes
    /// to our contents
    /// </summary>
    public class RibbonPages : OrderedControls<RibbonPage>
    {
        private bool mNotifySupport;
        private RibbonPage mHomePage;

        internal RibbonPages()
        {
            
        }

        /// <summary>
        /// Only this constructor can turn notification on; the parameterless one leaves it false,
        /// so that collection never reaches support.
        /// </summary>
        internal RibbonPages(bool notifySupport)
        {
            mNotifySupport = notifySupport;
        }

        private ISupportForRibbon SupportForRibbon
        {
            // Null when notification is off or any link from the application down to
            // ControlSupport is null.
            get
            {
                ISupportForRibbon sp = null;
                if (mNotifySupport)
                {
                    IApplication iApp = Singletons.Application;
                    if (iApp != null && iApp.ClientApplication != null && iApp.ClientApplication.MDIParent != null
                        && iApp.ClientApplication.MDIParent.ControlSupport != null)
                    {
                        sp = iApp.ClientApplication.MDIParent.ControlSupport.SupportForRibbon;
                    }

                }
                 

                return sp;
            }
        }

        public override bool Add(RibbonPage ribbonPage)
        {
            bool added = base.Add(ribbonPage);
            ISupportForRibbon supportForRibbon = this.SupportForRibbon;
            if (added && supportForRibbon != null)
            {
                // The index is read after base.Add, so support receives the page's position in the
                // collection.
                supportForRibbon.AddPage(this.IndexOf(ribbonPage), ribbonPage);
            }

            // A page with Order 65536 becomes the home page even when base.Add returned false; a
            // later such page replaces it.
            if(ribbonPage != null && ribbonPage.Order == 65536u)
            {
                mHomePage = ribbonPage;
            }

            return added;
        }
        public override bool Remove(RibbonPage ribbonPage)
        {
            bool removed = base.Remove(ribbonPage);
            ISupportForRibbon supportForRibbon = this.SupportForRibbon;
            if (removed && supportForRibbon != null)
            {
                supportForRibbon.RemovePage(ribbonPage);
            }
            return removed;
        }
        /// <summary>
        /// True only when a home page is recorded and support is reachable, that is, when
        /// SelectPage was called.
        /// </summary>
        public bool SetHomePage()
        {
            bool homepageSet = false;
            ISupportForRibbon supportForRibbon = this.SupportForRibbon;
            if (mHomePage != null && supportForRibbon != null)
            {
                supportForRibbon.SelectPage(mHomePage);
                homepageSet = true;
            }

            return homepageSet;
        }
        public RibbonPage HomePage
        {
            get { return mHomePage; }
        }
    }
}
