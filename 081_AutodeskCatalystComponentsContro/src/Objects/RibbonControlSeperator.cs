/*
 * Separator control carrying a style value. The parameterless constructor gives it an empty
 * identifier and the other takes one; both are internal to this assembly.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonControlSeperator: RibbonControl, IRibbonControlSeparator

    {

        /// <summary>
        /// Holds the enum's zero value until set.
        /// </summary>
        private RibbonControlSeparatorStyle  sepStyle;

        internal RibbonControlSeperator()
            : base("")
        {

        }

        internal RibbonControlSeperator(string uniqueIdentifier)
            : base(uniqueIdentifier)
        {

        }

        public RibbonControlSeparatorStyle SeparatorStyle
        {

            get
            {
                return sepStyle;
            }

            set
            {
                sepStyle = value;
            }

        }

    }
}
