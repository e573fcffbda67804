/*
 * Event manager for status-bar updates, following the same pattern as the progress-bar manager. A
 * custom event routes add and remove through the base listener counting, and a fire method invokes
 * listeners only when some are attached and the manager is Enabled.
 */
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Controls.Events
{
    public class StatusBarEvents : Autodesk.Catalyst.Components.Interfaces.Framework.Events.Events
    {
        public event StatusBarEventContextHandler OnStatusBarUpdated
        {
            add
            {
                this.mOnStatusBarUpdated = (StatusBarEventContextHandler)base.IncrementListeners(this.mOnStatusBarUpdated, value);
            }
            remove
            {
                this.mOnStatusBarUpdated = (StatusBarEventContextHandler)base.DecrementListeners(this.mOnStatusBarUpdated, value);
            }
        }

        public StatusBarEvents(IApplication app) : base(app)
        {
        }

        /// <summary>
        /// A call made while disabled or with no listeners does nothing, so that update is lost
        /// rather than delivered later.
        /// </summary>
        public void FireStatusBarUpdated(StatusBarEventContext context)
        {
            if (this.mOnStatusBarUpdated != null && base.Enabled)
            {
                this.mOnStatusBarUpdated(context);
            }
        }

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }

        public override string UniqueIdentifier
        {
            get
            {
                return "Catalyst-Events-StatusBar";
            }
        }

        private StatusBarEventContextHandler mOnStatusBarUpdated;
    }
}
