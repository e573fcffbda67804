using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Represents the base class knowing how to display helpful information (such as help) for the user about an item.
    /// </summary>
    public abstract class ToolTip : IToolTip
    {
        #region Private Members
        /// <summary>
        /// Delay in milliseconds used by Show() when no delay is given.
        /// </summary>
        private static int DefaultMilliseconds = 1000;
        #endregion

        #region Public Members
        /// <summary>
        /// Global switch that suppresses Show for every tooltip. Close and SetToolTip still go
        /// through.
        /// </summary>
        public static bool IsDisableTooltip = false;
        #endregion

        public ToolTip()
        {

        }

        #region Public Properties

        /// <summary>
        /// <see cref="ToolTip" /> support provided by the control support of the application's MDI parent.
        /// </summary>
        public ISupportForToolTip Support
        {
            // The support is looked up again on every access through the application's MDI parent.
            // It is null whenever any link in that chain is missing, and each caller then does
            // nothing.
            get
            {
                var application = Singletons.Application;
                var clientApplication = application != null ? application.ClientApplication : null;
                if (clientApplication != null && clientApplication.MDIParent != null &&
                    clientApplication.MDIParent.ControlSupport != null)
                {
                    return clientApplication.MDIParent.ControlSupport.SupportForToolTip;
                }
                return null;
            }
        }

        #endregion

        #region Public eMethods

        /// <summary>
        /// Show the tooltip.
        /// </summary>
        /// <see cref="ToolTip.DefaultMilliseconds" />
        public virtual void Show()
        {
            if (!IsDisableTooltip)
            {
                var apolloToolTip = Support;
                if (apolloToolTip != null)
                {
                    apolloToolTip.Show(this, DefaultMilliseconds);
                }
            }
        }

        /// <summary>
        /// Show the tooltip which shows after the specified milliseconds delay
        /// </summary>
        /// <param name="millisecondsDelay">Show the tooltip after the millisecondsDelay </param>
        public virtual void Show(int millisecondsDelay)
        {
            if (!IsDisableTooltip)
            {
                var apolloToolTip = Support;
                if (apolloToolTip != null)
                {
                    apolloToolTip.Show(this, millisecondsDelay);
                }
            }
        }

        /// <summary>
        /// Close tooltip
        /// </summary>
        public virtual void Close()
        {
            var apolloToolTip = Support;
            if (apolloToolTip != null)
            {
                apolloToolTip.Close();
            }
        }

        /// <summary>
        /// Set the target a default tooltip
        /// </summary>
        /// <param name="target">Target to be tooltiped</param>
        public virtual void SetToolTip(object target)
        {
            var apolloToolTip = Support;
            if (apolloToolTip != null)
            {
                // A null content tells the support layer to use its default tooltip.
                apolloToolTip.SetToolTip(target, null);
            }
        }

        /// <summary>
        /// Set the target a tooltip with specified content
        /// </summary>
        /// <param name="target">Target to be tooltiped</param>
        /// <param name="content">Content of the tooltip</param>
        public virtual void SetToolTip(object target, object content)
        {
            var apolloToolTip = Support;
            if (apolloToolTip != null)
            {
                apolloToolTip.SetToolTip(target, content);
            }
        }
        #endregion

    }
}
