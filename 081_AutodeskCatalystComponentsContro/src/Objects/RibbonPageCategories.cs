/*
 * Ordered collection of ribbon page categories that can mirror additions and removals to the
 * ribbon's support layer. Only instances made with notifySupport true do so; the public
 * constructor leaves it false, so those collections never notify. The support object is looked up
 * fresh through the application singleton on each add or remove, and any missing link yields null
 * and skips the notification.
 */
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonPageCategories : OrderedControls<RibbonPageCategory>
    {
        private bool mNotifySupport;

        public RibbonPageCategories()
        {

        }

        internal RibbonPageCategories(bool notifySupport)
        {
            mNotifySupport = notifySupport;
        }

        private ISupportForRibbon SupportForRibbon
        {
            get
            {
                ISupportForRibbon SupportForRibbon=null;

                if (mNotifySupport == true)
                {   
                    IApplication Application = Singletons.Application;

                    if (Application != null)
                    {
                        // Each link is checked before the next is read, so a missing client
                        // application, MDI parent or control support gives null rather than an
                        // exception.
                        if ((Application.ClientApplication != null) && (Application.ClientApplication.MDIParent!=null) && (Application.ClientApplication.MDIParent.ControlSupport != null))
                        {
                            SupportForRibbon = Application.ClientApplication.MDIParent.ControlSupport.SupportForRibbon;
                        }
                    }
                }

                return SupportForRibbon;
            }
        }

        public override bool Add(RibbonPageCategory ribbonPageCategory)
        {
            bool IsSuccessful = base.Add(ribbonPageCategory);

            ISupportForRibbon Support = SupportForRibbon;

            if ((IsSuccessful == true) && (Support != null))
            {
                // Support is told only after a successful base add, and receives the index the
                // category now holds in the collection.
                Support.AddPageCategory(IndexOf(ribbonPageCategory), ribbonPageCategory);
            }

            return IsSuccessful;
        }

        public override bool Remove(RibbonPageCategory ribbonPageCategory)
        {
            bool IsSuccessful = base.Remove(ribbonPageCategory);

            ISupportForRibbon Support = SupportForRibbon;

            if ((IsSuccessful == true) && (Support != null))
            {
                // When the base reports failure, nothing is sent to support.
                Support.RemovePageCategory(ribbonPageCategory);
            }

            return IsSuccessful;
        }
    }
}
