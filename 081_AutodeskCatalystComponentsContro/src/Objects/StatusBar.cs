/*
 * Status bar control whose Text is stored by the support object behind Support, which must
 * implement ISupportForStatusBar. Without that object, reading Text gives an empty string and
 * writing it is silently ignored, so nothing is cached locally.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class StatusBar : Control, IStatusBar
    {
        public StatusBar(string uniqueIdentifier)
            : base(uniqueIdentifier)
        {
        }

        public override string Text
        {
            get
            {
                ISupportForStatusBar supportStatusBar = Support as ISupportForStatusBar;
                if (null != supportStatusBar)
                {
                    return supportStatusBar.Text;
                }

                // Returns an empty string rather than null, so callers can use the text without a
                // null check.
                return string.Empty;
            }
            set
            {
                ISupportForStatusBar supportStatusBar = Support as ISupportForStatusBar;
                if (null != supportStatusBar)
                {
                    supportStatusBar.Text = value;
                }
            }
        }
    }
}
