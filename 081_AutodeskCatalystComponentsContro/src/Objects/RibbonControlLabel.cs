/*
 * Ribbon label whose Text setter passes the new text to the rendered label through the support
 * object and then stores it in the base control.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.Components.Controls.Objects
{   
    public class RibbonControlLabel : RibbonControl, IRibbonControlLabel
    {        
        internal RibbonControlLabel(string uniqueIdentifier)
            :
            base(uniqueIdentifier)
        {
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                ISupportForRibbonControlLabel supportLabel = Support as ISupportForRibbonControlLabel;

                // The text is forwarded only once at least one underlying control exists and the
                // support handles labels; otherwise it is just stored.
                if (UnderlyingControls.Count >= 1 && supportLabel != null)
                {
                    supportLabel.SetLabelText(this, value);
                }

                base.Text = value;
            }
        }        
    }
}
