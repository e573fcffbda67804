/*
 * Extends the in-place edit control with an Enabled flag that starts true. The class only stores
 * this value; derived controls such as FwEditControl check it to ignore mouse clicks.
 */
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    public class FreewayInPlaceEditControl : InPlaceEditControl
    {
        bool mbEnabled = true;

        public FreewayInPlaceEditControl(Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        { }

        public virtual bool Enabled
        {
            get
            {
                return mbEnabled;
            }
            set
            {
                mbEnabled = value;
            }
        }
    }
}
