/*
 * Ribbon combo box entry that adds one untyped Value slot to the base RibbonControl; whatever is
 * assigned is stored without checks.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonControlComboBoxItem : RibbonControl, IRibbonControlComboBoxItem
    {
        internal RibbonControlComboBoxItem(string uniqueIdentifier)
            :
            base(uniqueIdentifier)
        {
        }

        object mValue;
        public object Value
        {
            get { return mValue; }
            set { mValue = value; }
        }
    }
}
