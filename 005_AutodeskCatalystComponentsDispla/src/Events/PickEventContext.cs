/*
 * Holds the PickList given at construction and exposes it through a read-only property.
 */
using Autodesk.Catalyst.Components.Display.Common;

namespace Autodesk.Catalyst.Components.Display.Events
{
    public class PickEventContext
    {
        private PickList mPickList;

        public PickEventContext( PickList picklist )
        {
            mPickList = picklist;
        }

        public PickList PickList => mPickList;
    }
}
