// Stand-in for the ribbon library: the old and the proposed value of a property; a handler may change NewValue.
using System;

namespace Autodesk.Windows
{
    public class RibbonPropertyChangingEventArgs : EventArgs
    {
        public RibbonPropertyChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }
}
